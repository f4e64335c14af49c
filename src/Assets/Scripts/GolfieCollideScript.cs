/*
 * Trigger handler for an enemy. A hit from an object tagged Projectile plays a death clip and
 * destroys this object. Touching the object named Player plays a clip, sends the player back to
 * its saved position and takes a life. Touching objects named BlockCollide or Floor(1) makes the
 * GolfiesScript on the Golfie transform reverse direction.
 */
using UnityEngine;

public class GolfieCollideScript : MonoBehaviour
{
    public Transform Player;
    public Transform Golfie;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnTriggerEnter(Collider other)
    {
        if(other.tag == "Projectile")
        {
            PlaySound(deathSound);
            Destroy(gameObject);
        }

        if(other.gameObject.name == "Player")
        {
            PlaySound(extraLife);
            // ResetPos runs before RemoveLife, so the player is moved back before RemoveLife can
            // load the game-over scene.
            Player.transform.GetComponent<PlayerScript>().ResetPos();
            Player.transform.GetComponent<PlayerScript>().RemoveLife();
        }

        if(other.gameObject.name == "BlockCollide")
        {
            Golfie.transform.GetComponent<GolfiesScript>().changeDir();
        }

        if(other.gameObject.name == "Floor(1)")
        {
            Golfie.transform.GetComponent<GolfiesScript>().changeDir();
        }
    }

    public AudioClip extraLife;
    public AudioClip deathSound;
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
