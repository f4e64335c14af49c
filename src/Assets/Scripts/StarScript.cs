using UnityEngine;

public class StarScript : MonoBehaviour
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
        // Matched by object name, not tag. The star removes itself after it is counted.
        if(other.gameObject.name == "Player")
        {
            Player.GetComponent<PlayerScript>().CollectStar();
            Destroy(gameObject);
        }
    }
}
