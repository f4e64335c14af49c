/*
 * Moves a shot along its local y axis at projectileSpeed units per second and destroys it when it
 * touches anything not named Player.
 */
using UnityEngine;

public class ProjectileScript : MonoBehaviour
{

    public float projectileSpeed = 20.0f;
    public Transform golfie;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        float translatePosition = Time.deltaTime * projectileSpeed;
        transform.Translate(0, translatePosition, 0);
    }
    /// <summary>
    /// The player calls this on the prefab before Instantiate, so the sign chosen here decides
    /// which way each new shot travels.
    /// </summary>
    public void Direction(bool moveRight)
    {
        if(moveRight == true)
        {
            projectileSpeed = 20f;
        }
        else
        {
            projectileSpeed = -20f;
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name != "Player")
        {
            Destroy(gameObject);
        }
    }
}
