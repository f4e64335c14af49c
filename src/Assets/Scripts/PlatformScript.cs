/*
 * Makes a one-way platform by toggling its collider every frame. It is solid only while the player
 * stands more than 1.8 units above its origin. Pressing Down or S switches it off for 0.4 seconds
 * so the player can drop through.
 */
using UnityEngine;

public class PlatformScript : MonoBehaviour
{
    public Transform Player;
    private Collider platformCollider;
    private bool downClick;
    private float timer;
    // Start is called before the first frame update
    void Start()
    {
        platformCollider = GetComponent<Collider>();
    }

    // Update is called once per frame
    void Update()
    {

        if (downClick == true)
        {
            timer += Time.deltaTime;
        }

        // The timer only counts while a drop is pending; after 0.4 seconds the height rule below
        // takes control again.
        if (timer >= .4f)
        {
            downClick = false;
            timer = 0;
            print("time off");
        }

        if (Input.GetKeyDown(KeyCode.DownArrow) || Input.GetKeyDown(KeyCode.S))
        {

            downClick = true;
            platformCollider.enabled = false;


        }

        if (Input.GetKeyDown(KeyCode.Space)){
            platformCollider.enabled = false;
        }

        if (downClick == false)
        {

            if (Player.transform.position.y >= transform.position.y + 1.8)
            {
                platformCollider.enabled = true;
                print("on");
            }
            else
            {

                platformCollider.enabled = false;

            }

        }

        // This check runs last, so at exactly 1.8 units above, the collider ends up off even
        // though the earlier check turned it on.
        if (Player.transform.position.y <= transform.position.y + 1.8)
        {
            platformCollider.enabled = false;
            print("off");
        }
    }
}
