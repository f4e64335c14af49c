/*
 * Hazard trigger: when the object named Player enters, it plays a clip, moves the player back to
 * its saved position through ResetPos, and then takes a life with RemoveLife.
 */
using UnityEngine;

public class SpikesScript : MonoBehaviour
{
    public Transform Player;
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
        // The match is by object name, so only an object named exactly Player sets it off.
        if(other.gameObject.name == "Player")
        {
            PlaySound(extraLife);
            Player.transform.GetComponent<PlayerScript>().ResetPos();
            Player.transform.GetComponent<PlayerScript>().RemoveLife();
        }
    }
    public AudioClip extraLife;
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
