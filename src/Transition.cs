using UnityEngine;
using UnityEngine.SceneManagement;

public class Transition : MonoBehaviour
{
    public string whatScene = "1stfloorhouse";

    /// <summary>
    /// Compares the tag with "Player" directly, so the player object must carry exactly that tag.
    /// </summary>
    void OnTriggerEnter2D (Collider2D collision)
    {
        //once the player runs into the object with this script (preferable a box or a trigger)
        if(collision.tag == "Player")
        {
            SceneManager.LoadScene(whatScene); 
            //it switches towards the scene in whatScene, by default the first floor of the house
        }
    }
}
