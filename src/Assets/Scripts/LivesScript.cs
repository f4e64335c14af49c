using UnityEngine;

public class LivesScript : MonoBehaviour
{
    public Animator anim;
    /// <summary>
    /// Static, so it outlives scene loads and is shared by every instance. Reset puts it back to 3.
    /// </summary>
    static int lifeCount = 3;

    // Start is called before the first frame update
    void Start()
    {
        anim = GetComponent<Animator>();
        anim.SetFloat("Lives", lifeCount);
    }

    // Update is called once per frame
    void Update()
    {
        anim.SetFloat("Lives", lifeCount);
    }

    public void CheckLife(){
        lifeCount--;    
    }

    public void Reset(){
        lifeCount = 3;
    }
}
