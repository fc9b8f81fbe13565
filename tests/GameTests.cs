/*
 * Plays the house that Host.Build makes through xUnit, one fresh scene per test, and checks scene
 * names, positions, velocity, prompt icons and the player's movement flags. Tests drive the
 * scripts either with Host.Hold, which runs one input line of 25 frames, or with direct
 * SendMessage calls. MovePlayerTo is how a test enters or leaves a trigger. Moving to the shopper,
 * far from both triggers, is the way out. Input and scene state are static, so the steps within a
 * test run in order and build on each other.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// the engine's stand-in keeps static state
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays the house that the example host builds, through the real scripts.
public class GameTests
{
    private readonly House house;

    public GameTests()
    {
        // Build adds its objects to the active scene's list, so clearing it first keeps an earlier
        // test's objects from getting Start and Update.
        SceneManager.GetActiveScene().objects.Clear();
        house = Host.Build();
    }

    private void MovePlayerTo(GameObject place)
    {
        house.player.GetComponent<Transform>().position = place.GetComponent<Transform>().position;
        // Zeroing velocity keeps leftover motion from carrying the player back out of the place
        // during the frames that follow.
        house.player.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
        // One full line of frames lets physics report the overlap and the scripts react before the
        // caller asserts.
        Host.Hold(0, 0, null);
    }

    private MovementScripts Movement => house.player.GetComponent<MovementScripts>();

    [Fact]
    public void Credits_open_and_close()
    {
        GameObject credits = house.menu.GetComponent<DortevexMenuScripts>().credits;
        house.menu.SendMessage("CreditsOpen");
        Assert.True(credits.activeSelf);
        house.menu.SendMessage("CreditsClose");
        Assert.False(credits.activeSelf);
    }

    [Fact]
    public void Start_game_loads_the_second_floor()
    {
        house.menu.SendMessage("StartGame");
        Assert.Equal("2ndfloorhouse", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void Exit_game_quits()
    {
        bool quit = false;
        Action onQuit = () => quit = true;
        Application.quitting += onQuit;
        house.menu.SendMessage("ExitGame");
        Application.quitting -= onQuit;
        Assert.True(quit);
    }

    [Fact]
    public void Walking_goes_against_the_stick()
    {
        // With inversion left as built, the stick at (1, 1) is expected to move the player toward
        // negative x and y.
        Host.Hold(1, 1, null);
        Vector3 position = house.player.GetComponent<Transform>().position;
        Assert.True(position.x < 0 && position.y < 0);
    }

    [Fact]
    public void Walking_goes_with_the_stick_without_inversion_and_not_at_all_while_stopped()
    {
        Movement.CanMove = false;
        Host.Hold(1, 0, null);
        Assert.Equal(0, house.player.GetComponent<Rigidbody2D>().velocity.x);

        Movement.CanMove = true;
        Movement.ControlInversion = false;
        Host.Hold(1, 0, null);
        Assert.True(house.player.GetComponent<Transform>().position.x > 0);
    }

    [Fact]
    public void Entering_a_character_shows_one_prompt_and_stops_the_player_until_leaving()
    {
        Assert.All(Host.Icons(house.character), icon => Assert.False(icon.activeSelf));

        MovePlayerTo(house.character);
        Assert.False(Movement.CanMove);
        // Exactly one of the four icons may be active, and its index must equal Prompt_Input, in
        // Host.Icons' A, B, X, Y order.
        Assert.Equal(new[] { Movement.Prompt_Input }, Enumerable.Range(0, 4).Where(i => Host.Icons(house.character)[i].activeSelf));

        // The shopper is at (100, -10), far outside the character's 2 by 2 box at (-3, 0), so this
        // move leaves the trigger.
        MovePlayerTo(house.shopper);
        Assert.All(Host.Icons(house.character), icon => Assert.False(icon.activeSelf));
    }

    [Fact]
    public void Button_scramble_always_prompts_A()
    {
        Movement.ButtonScramble = true;
        for (int entry = 0; entry < 8; entry++)
        {
            MovePlayerTo(house.character);
            Assert.Equal(0, Movement.Prompt_Input);
            Assert.True(house.character.GetComponent<Data>().A_Icon.activeSelf);
            MovePlayerTo(house.shopper);
        }
    }

    [Fact]
    public void Answering_the_prompt_frees_the_player_and_loads_the_level_and_other_buttons_do_nothing()
    {
        MovePlayerTo(house.character);
        string[] buttons = { "GP_A", "GP_B", "GP_X", "GP_Y" };
        int prompt = Movement.Prompt_Input;

        // (prompt + 1) % 4 always picks a wrong button: for prompt 3 (GP_Y) it wraps to 0 (GP_A).
        Host.Hold(0, 0, buttons[(prompt + 1) % buttons.Length]);
        Assert.False(Movement.CanMove);
        Assert.True(Host.Icons(house.character)[prompt].activeSelf);
        // The scene is still the "menu" that Build loaded, because a wrong button loads nothing.
        Assert.Equal("menu", SceneManager.GetActiveScene().name);

        Host.Hold(0, 0, buttons[prompt]);
        Assert.True(Movement.CanMove);
        Assert.All(Host.Icons(house.character), icon => Assert.False(icon.activeSelf));
        Assert.Equal("kitchen", SceneManager.GetActiveScene().name);

        // two frames to one physics step, the press on the first, still answer
        MovePlayerTo(house.shopper);
        MovePlayerTo(house.character);
        Input.buttonsDown.Add(buttons[Movement.Prompt_Input]);
        house.player.SendMessage("Update");
        Input.buttonsDown.Clear();
        house.player.SendMessage("Update");
        Physics2D.Simulate(0.02f);
        Assert.True(Movement.CanMove);

        // a press made before the prompt shows does not answer it
        Movement.ButtonScramble = true;
        MovePlayerTo(house.shopper);
        // With scramble on, the prompt will be A, so this GP_A press is made before the player
        // reaches the trigger.
        Host.Hold(0, 0, "GP_A");
        MovePlayerTo(house.character);
        Assert.False(Movement.CanMove);
    }

    [Fact]
    public void Stairs_load_the_first_floor_for_the_player_only()
    {
        // An untagged player is expected not to set off the stairs, so the scene stays "menu".
        house.player.tag = "Untagged";
        MovePlayerTo(house.stairs);
        Assert.Equal("menu", SceneManager.GetActiveScene().name);

        MovePlayerTo(house.shopper);
        house.player.tag = "Player";
        MovePlayerTo(house.stairs);
        Assert.Equal("1stfloorhouse", SceneManager.GetActiveScene().name);
        Assert.True(Movement.CanMove);
    }

    [Fact]
    public void Shopper_walks_back_and_forth_between_its_bounds()
    {
        Transform shopper = house.shopper.GetComponent<Transform>();
        // The shopper starts at x 100 with bounds 80 and 120. After one line it is expected at
        // 117, facing left (scale -1). After three lines it is expected at 91, facing right.
        Host.Hold(0, 0, null);
        Assert.Equal(-1, shopper.localScale.x);
        Assert.Equal(117, shopper.position.x, 0.01);

        Host.Hold(0, 0, null);
        Host.Hold(0, 0, null);
        Assert.Equal(1, shopper.localScale.x);
        Assert.Equal(91, shopper.position.x, 0.01);
    }
}
