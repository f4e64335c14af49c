using UnityEngine;
using UnityEngine.SceneManagement;

public class StartButtonScript : MonoBehaviour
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
    /// Button handler. Loads the scene at build index 1.
    /// </summary>
    public void StartButton(){
        SceneManager.LoadScene(1);
    }
}
