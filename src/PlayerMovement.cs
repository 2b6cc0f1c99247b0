/*
 * On each physics step, reads the Horizontal and Vertical axes, moves the rigidbody by speed in
 * that direction, and sets the animator's IsWalking flag whenever either axis is nonzero.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

public class PlayerMovement : MonoBehaviour
{
    public float speed = 6f;
    Vector3 movement;
    Animator anim;


    Rigidbody playerRigidbody;
    void Awake()
    {
        anim = GetComponent<Animator>();
        playerRigidbody = GetComponent<Rigidbody>();
    }
    void FixedUpdate()
    {

        float h = CrossPlatformInputManager.GetAxis("Horizontal");
        float v = CrossPlatformInputManager.GetAxis("Vertical");

        Move(h, v);
        Animating(h, v);

    }

    void Move(float h, float v)
    {
        movement.Set(h, 0f, v);
        // Normalizing keeps diagonal input from moving faster than straight input, e.g. (1, 0, 1)
        // becomes about (0.71, 0, 0.71) before scaling; zero input stays zero.
        movement = movement.normalized * speed * Time.deltaTime;

        playerRigidbody.MovePosition(transform.position + movement);
    }

    void Animating(float h, float v)
    {
        bool walking = h != 0f || v != 0f;
        anim.SetBool("IsWalking", walking);
    }
}
