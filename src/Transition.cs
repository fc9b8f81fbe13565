using UnityEngine;
using UnityEngine.SceneManagement;

public class Transition : MonoBehaviour
{
    public string whatScene;

    /// <summary>
    /// Compares the tag with "Player" directly, so the player object must carry exactly that tag.
    /// </summary>
    void OnTriggerEnter2D (Collider2D collision)
    {
        //once thè player runs into thè object with this script (preferable a box or a trigger)
        if(collision.tag == "Player")
        {
            // Always loads this scene; the whatScene field is not read.
            SceneManager.LoadScene("1stfloorhouse"); 
            //it switches towards the first floor of the house
        }
    }
}
