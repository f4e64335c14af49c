/*
 * Keeps the camera trailing the player. On Start it snaps to a point 3.07 units above the player.
 * Each frame it eases x and y toward that point with SmoothDamp, leaves z unchanged, and keeps the
 * title clip playing on this object's AudioSource.
 */
using UnityEngine;

public class CameraScript : MonoBehaviour
{
    public Transform player;
    // Start is called before the first frame update
    void Start()
    {
        transform.position = new Vector3(player.transform.position.x, player.transform.position.y + 3.07f, transform.position.z);
    }
    public float smoothTime = 0.6f;
    public float xVelocity = 0;
    public float yVelocity = 0;
    // Update is called once per frame
    void Update()
    {
        PlaySound(titleSound);
        // xVelocity and yVelocity are passed by ref so SmoothDamp can carry each axis's current
        // speed from one frame to the next.
        float newXPosition = Mathf.SmoothDamp(transform.position.x, player.transform.position.x, ref xVelocity, smoothTime);
        float newYPosition = Mathf.SmoothDamp(transform.position.y, player.transform.position.y + 3.07f, ref yVelocity, smoothTime);
        transform.position = new Vector3(newXPosition, newYPosition, transform.position.z);

    }
    public AudioClip titleSound;
    void PlaySound(AudioClip soundName)
    {
        AudioSource audioSource = GetComponent<AudioSource>();
        // The clip restarts only when the source is idle or holds a different clip, so calling
        // this every frame loops the clip without restarting it each frame.
        if (!(audioSource.isPlaying && audioSource.clip == soundName))
        {
            audioSource.clip = soundName;
            audioSource.Play();
        }
    }
}
