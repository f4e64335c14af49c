using UnityEngine;

public class GameOverMusic : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
         // Runs each frame so the track restarts when it ends. PlaySound never cuts it off midway.
         PlaySound(titleSound);
    }
    public AudioClip titleSound;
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
