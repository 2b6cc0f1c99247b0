/*
 * Tracks the player's health. TakeDamage subtracts the damage, updates the slider and plays the
 * hurt sound, and calls Death once health reaches zero or below. Update shows flashColour on the
 * damage image in the frame after a hit and then fades it toward clear. Death disables movement
 * and shooting, plays the death clip and the Die trigger, and reports a loss to the
 * GameOverManager on HUDCanvas.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerHealth : MonoBehaviour {

    public int startingHealth = 100;
    public int currentHealth;
    public Slider healthSlider;
    public Image damageImage;
    public AudioClip deathClip;
    public float flashSpeed = 5f;
    public Color flashColour = new Color(1f, 0f, 0f, 0.1f);

    private GameOverManager gameOverManager;
    Animator anim;
    AudioSource playerAudio;
    PlayerMovement playerMovement;
    PlayerShooting playerShooting;
    bool isDead;
    bool damaged;

    void Awake () {
        anim = GetComponent<Animator>();
        playerAudio = GetComponent<AudioSource>();
        playerMovement = GetComponent<PlayerMovement>();
        playerShooting = GetComponentInChildren<PlayerShooting>();
        currentHealth = startingHealth;
        // Needs an object named HUDCanvas with a GameOverManager in the scene when Awake runs.
        gameOverManager = GameObject.Find("HUDCanvas").GetComponent<GameOverManager>();

    }


    void Update () {

        if (damaged)
        {
            damageImage.color = flashColour;
        }
        else
        {
            damageImage.color = Color.Lerp(damageImage.color, Color.clear, flashSpeed * Time.deltaTime);
        }

        // Cleared every frame, so each hit sets the flash colour once and fading resumes on the
        // next frame.
        damaged = false;

    }

    public void TakeDamage(int amount)
    {
        damaged = true;
        currentHealth -= amount;
        healthSlider.value = currentHealth;

        playerAudio.Play();

        // Health can keep dropping below zero; isDead stops Death from running again on later
        // hits.
        if (currentHealth <= 0 && !isDead)
        {
            Death();
        }
    }

    void Death()
    {
        isDead = true;

        playerShooting.DisableEffects();

        anim.SetTrigger("Die");

        playerAudio.clip = deathClip;
        playerAudio.Play();

        playerMovement.enabled = false;
        playerShooting.enabled = false;
        gameOverManager.gameOver(false);
    }

    public void RestartLevel()
    {
        Application.LoadLevel(Application.loadedLevel);
    }
}
