/*
 * Drives the player character each frame. It applies the windmill push, handles falling off the
 * level or leaving its sides, and runs the power-up countdown. It reads input only while grounded,
 * builds speed while one direction is held, and handles double jump, glide and shooting. It then
 * moves the CharacterController by velocity plus a decaying knockback. The public methods let
 * other objects set the respawn point, respawn the player, take lives, count stars and add
 * knockback.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class PlayerScript : MonoBehaviour
{

    Vector3 velocity = Vector3.zero;
    /// <summary>
    /// Knockback from AddImpact; it is added in each Move and decays toward zero at the end of
    /// Update.
    /// </summary>
    Vector3 impact = Vector3.zero;
    float gravity = 20.0f;
    CharacterController controller;
    float incrSpeed = 1.0f;
    bool moveRight = true;
    public float jumpSpeed = 12.0f;
    public float flySpeed = 12.0f;
    bool inAir;
    public Animator anim;
    float time;
    float animTime;
    float shootAnimTime = 0.5f;
    bool animTimer;
    /// <summary>
    /// Respawn point used by ResetPos: the start position until SavePos replaces it.
    /// </summary>
    Vector3 savePosition;
    float mass = 3.0f;
    bool glide = false;
    int jumpCount = 0;
    public Transform windmill;
    bool powerUp = false;
    public float starCount;
    float timer;
    public Transform Lives;
    float countDown = 10f;
    /// <summary>
    /// Kept in step with the static count in LivesScript by RemoveLife.
    /// </summary>
    float lives = 3f;
    public Text StarNumber;
    // Start is called before the first frame update
    void Start()
    {
        anim = GetComponent<Animator>();
        controller = GetComponent<CharacterController>();
        savePosition = transform.position;
    }
    void Update()
    {
        if (windmill.gameObject.GetComponent<windmillScipt>().blowing == true)
        {
            // Inside x 87 to 98.75 the push subtracts gravity/3 (about 6.67) from velocity.x each
            // frame. When grounded, velocity is rebuilt below with the zeroed incrSpeed, so the
            // push moves the player only while airborne.
            if (transform.position.x >= 87 && transform.position.x <= 98.75)
            {
                incrSpeed = 0;
                print("blow from update");
                velocity.x -= gravity / 3f;
            }
        }

        if (transform.position.y <= -25.0f)
        {
            ResetPos();
            RemoveLife();
        }

        // The nudged point also becomes the new respawn point, so the player is held just inside
        // the edge.
        if (transform.position.x <= -20f)
        {
            SavePos(new Vector3(transform.position.x + .01f, transform.position.y, transform.position.z));
            ResetPos();
        }
        if (transform.position.x >= 152.50f)
        {
            SavePos(new Vector3(transform.position.x - .01f, transform.position.y, transform.position.z));
            ResetPos();
        }
        // This check comes before the decrement, so the power-up ends on the frame after countDown
        // reaches zero.
        if (countDown <= 0)
        {
            powerUp = false;
        }
        if (powerUp == true)
        {
            countDown -= Time.deltaTime;
        }
        // Input is read only on the ground; in the air, only gravity, jumps and glide change
        // velocity.
        if (controller.isGrounded == true)
        {
            velocity = new Vector3(Input.GetAxis("Horizontal") * incrSpeed, Input.GetAxis("Jump") * jumpSpeed, 0);
            inAir = false;
            anim.SetBool("InAir", false);
            glide = false;
            jumpCount = 0;
        }

        // Holding one direction adds 0.04 per frame. For example, 25 frames held raises incrSpeed
        // from 1 to 2, while a turn or standing still resets it to 1.
        if (velocity.x > 0)
        {
            if (moveRight == true)
            {
                incrSpeed += 0.04f;
            }
            else
            {
                incrSpeed = 1;
            }
            moveRight = true;
            transform.localScale = new Vector3(5, 5, 1);
        }
        else if (velocity.x < 0)
        {
            if (moveRight == true)
            {
                incrSpeed = 1;
            }
            else
            {
                incrSpeed += 0.04f;
            }
            moveRight = false;
            transform.localScale = new Vector3(-5, 5, 1);
        }
        else
        {
            incrSpeed = 1;
        }
        // jumpCount counts Space presses since last grounded. The first press jumps, the second
        // enables glide and a third disables it. With the power-up, every press sets jump speed.
        if (Input.GetKeyDown(KeyCode.Space))
        {
            PlaySound(jumpSound);
            inAir = true;
            anim.SetBool("InAir", true);
            jumpCount++;
            if (jumpCount <= 1 || powerUp)
            {
                velocity.y = jumpSpeed;
                print("jump count 1");
            }
            if (jumpCount == 2)
            {
                glide = true;
                print("jump count 2");
            }
            if (jumpCount > 2)
            {
                glide = false;
            }
        }

        if (Input.GetKey(KeyCode.Space) && glide == true)
        {
            if (moveRight == true)
            {
                // Adds about 19.9 per second upward against the 20 of gravity subtracted below,
                // leaving a net fall acceleration near 0.1.
                velocity.y += gravity / 1.005f * Time.deltaTime;
                velocity.x += 0.1f;
            }
            else if (moveRight == false)
            {
                velocity.y += gravity / 1.005f * Time.deltaTime;
                velocity.x -= 0.1f;
            }
        }

        if (Input.GetKeyDown(KeyCode.X))
        {
            PlaySound(shootSound);
            // The speed sign is set on the prefab before Instantiate, so the new projectile
            // inherits it.
            projectilePrefab.GetComponent<ProjectileScript>().Direction(moveRight);
            Instantiate(projectilePrefab, transform.position, projectilePrefab.rotation);
            anim.SetBool("Shooting", true);
            animTimer = true;
        }
        if (animTimer == true)
        {
            animTime += Time.deltaTime;
        }
        if (animTime >= shootAnimTime)
        {
            animTime = 0f;
            animTimer = false;
            anim.SetBool("Shooting", false);
        }

        velocity.y -= gravity * Time.deltaTime;
        controller.Move((velocity + impact) * Time.deltaTime);

        anim.SetFloat("Speed", velocity.x);

        // With t = 5 × deltaTime, at 60 fps about 8% of the remaining knockback is removed each
        // frame.
        impact = Vector3.Lerp(impact, Vector3.zero, 5 * Time.deltaTime);

    }


    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name == "PowerUp")
        {
            PlaySound(powerUpSound);
            powerUp = true;
            countDown = 10f;
        }
    }



    public void SavePos(Vector3 position)
    {
        savePosition = position;
    }
    public void ResetPos()
    {
        // Disabling the controller around the move lets the direct position write take effect.
        controller.enabled = false;
        transform.position = savePosition;
        controller.enabled = true;
        incrSpeed = 0.0f;
    }
    /// <summary>
    /// Clears stars and takes one life from both counters. When lives reaches zero, it loads scene
    /// 4 and restores both counts to 3; the LivesScript count is static, so the reset carries into
    /// later scenes.
    /// </summary>
    public void RemoveLife()
    {
        starCount = 0;
        StarNumber.text = starCount.ToString();
        lives -= 1;
        print(lives);
        Lives.GetComponent<LivesScript>().CheckLife();
        if (lives == 0)
        {
            SceneManager.LoadScene(4);
            lives = 3;
            Lives.GetComponent<LivesScript>().Reset();
        }
    }
    public void CollectStar()
    {
        print("star collected");
        starCount += 1f;
        print(starCount);
        StarNumber.text = starCount.ToString();
    }

    /// <summary>
    /// The direction is normalized and its x is forced non-negative, so knockback never points
    /// toward -x. For example, dir (-3,4,0) with force 6 gives (0.6,0.8,0) × 6/3 = (1.2,1.6,0).
    /// </summary>
    public void AddImpact(Vector3 dir, float force)
    {
        dir.Normalize();
        if (dir.x < 0)
        {
            dir.x = -dir.x;
        }

        impact += dir.normalized * force / mass;
    }


    public AudioClip jumpSound;
    public AudioClip shootSound;
    public AudioClip powerUpSound;
    public Transform projectilePrefab;
    /// <summary>
    /// All clips share one AudioSource, so a new clip cuts off the one playing.
    /// </summary>
    void PlaySound(AudioClip soundName)
    {
        AudioSource audioSource = GetComponent<AudioSource>();
        if (!(audioSource.isPlaying && audioSource.clip == soundName))
        {
            audioSource.clip = soundName;
            audioSource.Play();
        }
    }
}
