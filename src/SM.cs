using UnityEngine;
using UnityEngine.SceneManagement;

public class SM : MonoBehaviour
{
    public string Levelname;
    public void scenechangescript()
    {
        // Levelname must name a scene in the build settings.
        SceneManager.LoadScene(Levelname);
    }
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
