/*
 * Runs a repeating gust cycle. After a random wait of 0.5 to 2 seconds, blowing turns true, the
 * renderer turns red and the blow clip plays. After 2 seconds of blowing, both timers reset, the
 * colour returns to black and a new wait is drawn. PlayerScript reads blowing to push the player
 * back.
 */
using UnityEngine;

public class windmillScipt : MonoBehaviour
{
    float blowingTime = 2f;
    public bool blowing;
    public float randomTime;
    float time;
    float timer;
    // Start is called before the first frame update
    void Start()
    {
        randomTime = Random.Range(.5f, 2f);
        blowing = false;
    }

    // Update is called once per frame
    void Update()
    {
        time += Time.deltaTime;

        // time keeps growing while blowing, so this stays true until the reset below clears it.
        if (time >= randomTime)
        {
            blowing = true;
        }

        if (blowing == true)
        {
            print("blow");

            timer += Time.deltaTime;
            GetComponent<Renderer>().material.color = Color.red;
            PlaySound(blowSound);
        }

        if (timer >= blowingTime)
        {
            blowing = false;
            print("blow off");
            timer = 0;
            time = 0;
            GetComponent<Renderer>().material.color = Color.black;
            randomTime = Random.Range(.5f, 2f);
        }
    }

    public AudioClip blowSound;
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
