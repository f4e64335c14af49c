using UnityEngine;
using UnityEngine.SceneManagement;

public class HowToPlayButtonScript : MonoBehaviour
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
    /// Button handler. Loads the scene at build index 2.
    /// </summary>
    public void HowToPlayButton(){
        SceneManager.LoadScene(2);
    }
}
