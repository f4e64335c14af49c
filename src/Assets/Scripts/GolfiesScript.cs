/*
 * Walks an enemy back and forth with a CharacterController. While grounded, its velocity is
 * rebuilt as a horizontal speed of incrSpeed, and gravity is added every frame. changeDir, which
 * is called from outside, flips both the sign of that speed and the x scale so the sprite faces
 * the new way. A projectile trigger plays a death clip and destroys the enemy.
 */
using UnityEngine;

public class GolfiesScript : MonoBehaviour
{
    Vector3 velocity = Vector3.zero;
    float gravity = 20.0f;
    CharacterController controller;
    bool moveRight = true;
    float incrSpeed = 1.0f;
    public AudioClip deathSound;
    public Animator anim;

    // Start is called before the first frame update
    void Start()
    {
        controller = GetComponent<CharacterController>();
    }

    // Update is called once per frame
    void Update()
    {
        if(controller.isGrounded == true)
        {
            // Rebuilding the whole vector also clears the fall speed gathered by gravity. A
            // direction change made while airborne only takes effect after landing.
            velocity = new Vector3(incrSpeed, 0, 0);
        }
        velocity.y -= gravity * Time.deltaTime;
        controller.Move(velocity * Time.deltaTime);
    }
    void PlaySound(AudioClip soundName)
    {
        AudioSource audioSource = GetComponent<AudioSource>();
        if (!(audioSource.isPlaying && audioSource.clip == soundName))
        {
            audioSource.clip = soundName;
            audioSource.Play();
        }
    }
    void OnTriggerEnter(Collider other)
    {
        if(other.tag == "Projectile")
        {
            PlaySound(deathSound);
            Destroy(gameObject);
        }
    }
    public void changeDir()
    {
        // A speed of zero matches neither branch, so the direction would stay unchanged.
        if(incrSpeed >0)
        {
            transform.localScale = new Vector3(-0.3f, 0.3f, 0.6f);
            incrSpeed = -incrSpeed;
        }
        else if(incrSpeed <0)
        {
            transform.localScale = new Vector3(0.3f, 0.3f, 0.6f);
            incrSpeed = -incrSpeed;
        }
    }
}
