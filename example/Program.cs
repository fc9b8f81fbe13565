// Plays the Unity host for the game's scripts: builds the objects that the game's scenes would hold,
// feeds them the gamepad typed on standard input frame by frame, and prints a status line after each
// input line.
//   H V [GP_A|GP_B|GP_X|GP_Y]   holds the stick at H, V for 25 frames, the button down on the first
//   click NAME                  presses the menu's button NAME
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

public record House(GameObject menu, GameObject player, GameObject character, GameObject stairs, GameObject shopper);

public static class Host
{
    public const int FramesPerLine = 25;

    // the objects with the fields that the Unity inspector would set, each sent "Start" once
    public static House Build()
    {
        SceneManager.LoadScene("menu");
        GameObject menu = new GameObject("Menu");
        GameObject credits = new GameObject("Credits");
        credits.SetActive(false);
        menu.AddComponent<DortevexMenuScripts>().credits = credits;

        GameObject player = Place("Player", 0, 0);
        player.tag = "Player";
        player.AddComponent<Rigidbody2D>().drag = 2;
        player.AddComponent<Collider2D>();
        player.AddComponent<MovementScripts>();

        GameObject character = Trigger("Character", -3, 0, 2, 2, player, "kitchen");
        character.GetComponent<Data>().MustRespond = true;
        GameObject stairs = Trigger("Stairs", -3, 3, 2, 1, player, "1stfloorhouse");
        stairs.AddComponent<Transition>();

        GameObject shopper = Place("Shopper", 100, -10);
        shopper.AddComponent<Rigidbody2D>();
        aiShopping walk = shopper.AddComponent<aiShopping>();
        walk.maxLeft = Place("MaxLeft", 80, -10).GetComponent<Transform>();
        walk.maxRight = Place("MaxRight", 120, -10).GetComponent<Transform>();

        foreach (GameObject o in SceneManager.GetActiveScene().objects.ToList())
        {
            o.SendMessage("Start");
        }
        return new House(menu, player, character, stairs, shopper);
    }

    private static GameObject Place(string name, float x, float y)
    {
        GameObject o = new GameObject(name);
        o.GetComponent<Transform>().position = new Vector3(x, y, 0);
        return o;
    }

    // a trigger the player's script can read: a prompt with its four icons, and the level it leads to
    private static GameObject Trigger(string name, float x, float y, float width, float height, GameObject player, string level)
    {
        GameObject o = Place(name, x, y);
        Collider2D box = o.AddComponent<Collider2D>();
        box.size = new Vector2(width, height);
        box.isTrigger = true;
        Data data = o.AddComponent<Data>();
        data.Player = player;
        data.A_Icon = new GameObject(name + " A");
        data.B_Icon = new GameObject(name + " B");
        data.X_Icon = new GameObject(name + " X");
        data.Y_Icon = new GameObject(name + " Y");
        o.AddComponent<SM>().Levelname = level;
        return o;
    }

    // holds the stick for a line's frames, the button down on the first: each frame every active
    // object gets Update and FixedUpdate, then physics steps
    public static void Hold(float h, float v, string button)
    {
        Input.axes["Horizontal"] = h;
        Input.axes["Vertical"] = v;
        if (button != null)
        {
            Input.buttonsDown.Add(button);
        }
        for (int frame = 0; frame < FramesPerLine; frame++)
        {
            foreach (GameObject o in SceneManager.GetActiveScene().objects.Where(o => o.activeSelf).ToList())
            {
                o.SendMessage("Update");
                o.SendMessage("FixedUpdate");
            }
            Physics2D.Simulate(0.02f);
            Input.buttonsDown.Clear();
        }
    }

    // the prompt icons of a character, in the order of Prompt_Input
    public static GameObject[] Icons(GameObject character)
    {
        Data data = character.GetComponent<Data>();
        return new[] { data.A_Icon, data.B_Icon, data.X_Icon, data.Y_Icon };
    }

    public static string Status(House house)
    {
        Vector3 player = house.player.GetComponent<Transform>().position;
        Transform shopper = house.shopper.GetComponent<Transform>();
        string showing = string.Join(",", new[] { house.character, house.stairs }.SelectMany(Icons).Where(i => i.activeSelf).Select(i => i.name));
        return FormattableString.Invariant(
            $"scene={SceneManager.GetActiveScene().name} credits={(house.menu.GetComponent<DortevexMenuScripts>().credits.activeSelf ? "open" : "closed")} player=({player.x:0.00}, {player.y:0.00}) canMove={house.player.GetComponent<MovementScripts>().CanMove} prompt=[{showing}] shopper x={shopper.position.x:0.0} facing={(shopper.localScale.x > 0 ? "right" : "left")}");
    }

    public static void Main()
    {
        bool quit = false;
        Application.quitting += () => quit = true;
        House house = Build();
        string line;
        while (!quit && (line = Console.ReadLine()) != null)
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
            {
                continue;
            }
            if (words[0] == "click")
            {
                house.menu.SendMessage(words[1]);
            }
            else
            {
                Hold(float.Parse(words[0], CultureInfo.InvariantCulture), float.Parse(words[1], CultureInfo.InvariantCulture), words.Length > 2 ? words[2] : null);
            }
            Console.WriteLine(Status(house));
        }
    }
}
