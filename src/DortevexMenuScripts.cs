using UnityEngine;
using UnityEngine.SceneManagement;


/// <summary>
/// Each public method is meant to be wired to a UI button; the class holds no state beyond the
/// credits panel.
/// </summary>
public class DortevexMenuScripts : MonoBehaviour
{

    public GameObject credits;
    
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void CreditsClose()
    {
        credits.SetActive(false); //Closes Credits Tab
    }

    public void CreditsOpen()
    {
        credits.SetActive(true); //Opens Credits Tab
    }

    public void ExitGame()
    {
        Application.Quit(); //Closes the game (Will not work in editor as no process to terminate)
    }

    public void StartGame()
    {
        // The name must match a scene in the build settings, or loading fails at runtime.
        SceneManager.LoadScene("2ndfloorhouse"); //First scene of the game
    }

}
