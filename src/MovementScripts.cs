using UnityEngine;

public class MovementScripts : MonoBehaviour
{
    // bools for inverting the control and randomizing the prompts
    public bool ControlInversion = true;
    public bool ButtonScramble = false;

    // for seeing if the player entered the correct button seqence before responding
    public bool Correct_Input = false;

    // character's movement speed
    private float MovementSpeed; 

    // movement inputs
    private float h_Input; 
    private float v_Input; 

    // rigidbody component for the player
    private Rigidbody2D body;

    // the prompt inputs from controller
    private bool A_Input;
    private bool B_Input;
    private bool X_Input;
    private bool Y_Input;

    // prompt value (eg. If prompt is A, value is 0)
    public int Prompt_Input;

    // for disabling player movement if needed (eg. responding to character's text)
    public bool CanMove = true; 

    // Start is called before the first frame update
    void Start()
    {
        ButtonScramble = false;
        MovementSpeed = 4; // speed is 4
        body = gameObject.GetComponent<Rigidbody2D>(); // gets the player's Rigidbody
    }

    // Update is called once per frame
    void Update()
    {
        h_Input = Input.GetAxis("Horizontal"); //for horizontal movement
        v_Input = Input.GetAxis("Vertical"); //for vertical movement

        // GetButtonDown is true only on the frame the button goes down, so holding it does not
        // count again; a press is kept until the next physics step reads it.
        A_Input |= Input.GetButtonDown("GP_A"); // sets A_Input to true if A is pressed (Semi Automatic)
        B_Input |= Input.GetButtonDown("GP_B"); // sets B_Input to true if B is pressed (Semi Automatic)
        X_Input |= Input.GetButtonDown("GP_X"); // sets X_Input to true if X is pressed (Semi Automatic)
        Y_Input |= Input.GetButtonDown("GP_Y"); // sets Y_Input to true if Y is pressed (Semi Automatic)

        if(CanMove == true)
        {
            if (ControlInversion==true)
            {
                InvertedMovement();
            }
            else
            {
                NormalMovement();
            }
        }
        
    }

    private void NormalMovement()
    {
        // Force is added every frame instead of setting velocity, so speed builds up and depends
        // on the body's drag and mass.
        body.AddForce(new Vector2(h_Input * MovementSpeed, v_Input * MovementSpeed));
    }
    
    private void InvertedMovement()
    {
        // Negating both axes makes up move down and left move right.
        body.AddForce(new Vector2(-h_Input * MovementSpeed, -v_Input * MovementSpeed));
    }

    // if player enters the prompt UI (Activates when player steps into a character's textbox range)
    private void OnTriggerEnter2D(Collider2D collision)
    {
        A_Input = B_Input = X_Input = Y_Input = false; // a press before the prompt does not answer it

        // Every trigger the player enters must carry a Data component, since GetComponent is used
        // without a null check.
        if(collision.GetComponent<Data>().MustRespond == true)
        {
            CanMove =  false; // disables player if the character wants a response
        }
        
        if(ButtonScramble == true)
        {
            // With ButtonScramble set the prompt is always A (0), even though Start always sets it
            // false.
            Prompt_Input = 0; // sets prompt value to 0
        }
        else
        {
            // The upper bound of Random.Range for ints is exclusive, so this yields 0, 1, 2 or 3,
            // matching the four prompt cases.
            Prompt_Input = Random.Range(0, 4); // randoms the prompt value from 0 to 3
        }

        collision.gameObject.GetComponent<Data>().Show_Button_Icon(); //displays the character's prompt
        Debug.Log(collision.gameObject.name); // console log player collision

    }

    // when player stays in the prompt UI, the button inputs are checked 
    private void OnTriggerStay2D(Collider2D collision)
    {
        // The button flags are kept by Update until this physics step reads them, then cleared.
        switch (Prompt_Input)
        {
            case 0: //this is for A
                if (A_Input == true)
                {
                    Correct_Input = true;
                    CanMove = true; //if player pressed A, enables the player
                    collision.gameObject.GetComponent<Data>().Hide_Button_Icon(); //hides the prompt
                }
                else
                {
                    // Any frame without the right button resets this, so it only holds true on the
                    // frame of the press.
                    Correct_Input = false; //otherwise, correct input is set to false
                }
                break;
            case 1: //this is for B
                if (B_Input == true)
                {
                    Correct_Input = true;
                    CanMove = true;
                    collision.gameObject.GetComponent<Data>().Hide_Button_Icon(); //hides the prompt
                }
                else
                {
                    Correct_Input = false; //otherwise, correct input is set to false
                }
                break;
            case 2: //this is for X
                if (X_Input == true)
                {
                    Correct_Input = true;
                    CanMove = true;
                    collision.gameObject.GetComponent<Data>().Hide_Button_Icon(); //hides the prompt
                }
                else
                {
                    Correct_Input = false; //otherwise, correct input is set to false
                }
                break;
            case 3: //this is for Y
                if (Y_Input == true)
                {
                    Correct_Input = true;
                    CanMove = true;
                    collision.gameObject.GetComponent<Data>().Hide_Button_Icon(); //hides the prompt
                }
                else
                {
                    Correct_Input = false; //otherwise, correct input is set to false
                }
                break;
        }

        if(Correct_Input == true)
        {
            // The trigger object also needs an SM component with a level name, or this throws once
            // the right button is pressed.
            collision.GetComponent<SM>().scenechangescript();
            //Loads the next scene once player inputs correct button prompt
        }
        A_Input = B_Input = X_Input = Y_Input = false;

    }

    // hide prompt UI if player exits prompt
    private void OnTriggerExit2D(Collider2D collision)
    {
        collision.gameObject.GetComponent<Data>().Hide_Button_Icon(); //hides the prompt
    }



}
