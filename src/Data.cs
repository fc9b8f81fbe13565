using UnityEngine;

public class Data : MonoBehaviour
{
    public string PromptText;

    public GameObject A_Icon;
    public GameObject B_Icon;
    public GameObject X_Icon;
    public GameObject Y_Icon;

    public GameObject Player;
    public GameObject Canvas;

    //for disabling the player if player has to respond to a character
    public bool MustRespond = false;

    // make sure that all the button prompt UI are not active
    void Start()
    {
        A_Icon.SetActive(false);
        B_Icon.SetActive(false);
        X_Icon.SetActive(false);
        Y_Icon.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
    }

    // if player entered the character's text box range, the prompt UI appears
    public void Show_Button_Icon()
    {
        // Only values 0 to 3 show an icon; any other Prompt_Input leaves every icon hidden.
        switch (Player.GetComponent<MovementScripts>().Prompt_Input)
        {
            case 0:
                A_Icon.SetActive(true); //sets the A_Prompt UI to active
                break;

            case 1:
                B_Icon.SetActive(true); //sets the B_Prompt UI to active
                break;

            case 2:
                X_Icon.SetActive(true); //sets the X_Prompt UI to active
                break;

            case 3:
                Y_Icon.SetActive(true); //sets the Y_Prompt UI to active
                break;
        }
    }

    // hide the prompt UI if player exits the character's text box range
    public void Hide_Button_Icon()
    {
        A_Icon.SetActive(false);
        B_Icon.SetActive(false);
        X_Icon.SetActive(false);
        Y_Icon.SetActive(false);
    }
}
