using UnityEngine;

public class shardScript : MonoBehaviour
{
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
        // Plays on each Player entry unless the win clip is still playing. Nothing else happens
        // here.
        if (other.gameObject.name == "Player")
        {
            PlaySound(winSound);
        }
    }
    public AudioClip winSound;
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
