using UnityEngine;
using UnityEngine.SceneManagement;

public class BackButtonScript : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Button handler. Loads the scene at build index 0.
    /// </summary>
    public void BackButton(){
        PlaySound(buttonSound);
        SceneManager.LoadScene(0);
    }

    public AudioClip buttonSound;
    /// <summary>
    /// Starts the clip unless that same clip is already playing.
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
