/*
 * Drives the gun every frame. The Fire1 and Fire2 axes aim the rigidbody of the object named
 * Player. When both are nonzero, a shot fires once timeBetweenBullets has passed, the game isn't
 * paused and ammunition remains. Shoot plays sound, light and particles, then casts a ray along
 * the gun's forward axis against the Shootable layer. It damages any EnemyHealth it hits and draws
 * the line to the hit point or to full range. DisableEffects switches line and light off again;
 * PlayerHealth also calls it on death.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;
using UnityEngine.UI;

public class PlayerShooting : MonoBehaviour
{
    public int damagePerShot = 20;
    public float timeBetweenBullets = 0.15f;
    public float range = 100f;
    Rigidbody playerRigidbody;

    public Text ammoText;

    float timer;
    Ray shootRay;
    RaycastHit shootHit;
    int shootableMask;
    ParticleSystem gunParticles;
    LineRenderer gunLine;
    AudioSource gunAudio;
    Light gunLight;
    float effectsDisplayTime = 0.2f;

    public int ammunition = 300;

    void Awake()
    {
        playerRigidbody = GameObject.Find("Player").GetComponent<Rigidbody>();



        shootableMask = LayerMask.GetMask("Shootable");
        gunParticles = GetComponent<ParticleSystem>();
        gunLine = GetComponent<LineRenderer>();
        gunAudio = GetComponent<AudioSource>();
        gunLight = GetComponent<Light>();
    }


    void Update()
    {
        float h = CrossPlatformInputManager.GetAxis("Fire1");
        float v = CrossPlatformInputManager.GetAxis("Fire2");

        // Turning builds its direction as (h, 0, v), so Fire1 becomes x and Fire2 becomes z.
        Turning(v, h);


        timer += Time.deltaTime;

        if (CrossPlatformInputManager.GetAxis("Fire1") != 0 && CrossPlatformInputManager.GetAxis("Fire2") != 0 &&
            timer >= timeBetweenBullets && Time.timeScale != 0 && ammunition > 0)
        {
            // Ammunition drops before Shoot, so the ammo text shows the count left after this
            // shot.
            ammunition--;
            Shoot();
        }

        // Effects stay visible for timeBetweenBullets × effectsDisplayTime after a shot, with the
        // defaults 0.15 × 0.2 = 0.03 s.
        if (timer >= timeBetweenBullets * effectsDisplayTime)
        {
            DisableEffects();
        }
    }

    void Turning(float v, float h)
    {
        Vector3 playerMove = new Vector3(h, 0.0f, v);
        // Both axes must be nonzero, so purely horizontal or vertical input doesn't rotate, and
        // LookRotation never gets a zero vector.
        if (playerMove.x != 0 && playerMove.z != 0)
        {
            Quaternion rotation = Quaternion.LookRotation(playerMove);
            playerRigidbody.MoveRotation(rotation);
        }
    }

    public void DisableEffects()
    {
        gunLine.enabled = false;
        gunLight.enabled = false;
    }

    void Shoot()
    {
        ammoText.text = "Gun: " + ammunition;

        // Resetting the timer restarts both the fire-rate wait and the effects display time.
        timer = 0f;

        gunAudio.Play();

        gunLight.enabled = true;

        gunParticles.Stop();
        gunParticles.Play();

        gunLine.enabled = true;
        gunLine.SetPosition(0, transform.position);

        shootRay.origin = transform.position;
        shootRay.direction = transform.forward;

        if (Physics.Raycast(shootRay, out shootHit, range, shootableMask))
        {
            EnemyHealth enemyHealth = shootHit.collider.GetComponent<EnemyHealth>();
            if (enemyHealth != null)
            {
                enemyHealth.TakeDamage(damagePerShot, shootHit.point);
            }
            gunLine.SetPosition(1, shootHit.point);
        }
        else
        {
            gunLine.SetPosition(1, shootRay.origin + shootRay.direction * range);
        }
    }
}
