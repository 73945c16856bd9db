// The start: does the engine editor's part. It builds each scene's objects, runs frames and takes
// the player's commands, one a line: click NAME, escape, wait SECONDS, chase.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using SWS;

public static class Game
{
    /// <summary>
    /// Game time added by each frame. A "wait" command turns seconds into frames with this, so
    /// "wait 5" runs 50 frames.
    /// </summary>
    const float FrameSeconds = 0.1f;
    // The scene's texts and buttons, each with the screen it stands on and what a click calls.
    static List<(GameObject item, GameObject screen, Action click)> ui;
    /// <summary>
    /// Set only while MainGame is built and null in every other scene, so "chase" does nothing
    /// outside a level.
    /// </summary>
    static ScriptManager manager;

    /// <summary>
    /// Prints the opening screen, then one screen line for each input line until input ends.
    /// </summary>
    public static void Main()
    {
        Console.WriteLine(Start());
        for (string line; (line = Console.ReadLine()) != null;) Console.WriteLine(Run(line));
    }

    // Makes the objects kept across scenes once, then opens the main menu.
    public static string Start()
    {
        // Kept objects survive scene loads, so a second Start would add a second set without this
        // check.
        if (GameObject.Find("SoundManager") == null)
        {
            Keep("SoundManager").AddComponent<AudioSource>();
            Keep("MusicManager").AddComponent<AudioSource>();
            Keep("AdsInappManager").AddComponent<AdsInappManager>();
            Keep("CrossPromotion").AddComponent<CrossPromotion>();
        }
        // Assigning rather than adding replaces any earlier handler, so calling Start again does
        // not run Build twice for one load.
        SceneManager.sceneLoaded = Build;
        SceneManager.LoadScene("MainMenu");
        // The empty command matches no verb, so this only runs frames until the pending MainMenu
        // load is applied and built.
        return Run("");
    }

    // Runs one command and at least one frame, then frames until no scene load is pending; returns
    // what the screen shows.
    public static string Run(string command)
    {
        var words = command.Split(' ');
        int frames = 1;
        // Takes the first visible element with that name. If there is none, FirstOrDefault gives a
        // default tuple whose click is null, and nothing happens.
        if (words[0] == "click") ui.FirstOrDefault(e => e.item.name == words[1] && Visible(e)).click?.Invoke();
        // Lasts one frame only, because Engine.Frame clears the key after the Update calls.
        if (words[0] == "escape") Input.pressed = KeyCode.Escape;
        // The result is truncated: "wait 0.05" gives 0 frames, yet the loop below still runs one.
        if (words[0] == "wait") frames = (int)(float.Parse(words[1]) / FrameSeconds);
        if (words[0] == "chase" && manager != null && manager.Cars.Count > 0)
        {
            // Puts the bike on the first listed car, within that car's catching distance, so its
            // BustedLogic removes it from Cars.
            manager.bike.transform.position = manager.Cars[0].transform.position;
            frames = 2;
        }
        int frame = 0;
        // The do-while runs at least one frame. It keeps going while a load is pending, so the
        // result shows the new scene after Build.
        do Engine.Frame(FrameSeconds); while (++frame < frames || SceneManager.pending != null);
        // Shows a Text's text, otherwise the element's name, in the order the elements were
        // registered. Example: "LevelSelect | Level1 | Level2 | Level3Locked | …".
        var shown = ui.Where(Visible).Select(e => e.item.GetComponent<Text>()?.text ?? e.item.name);
        return string.Join(" | ", shown.Prepend(SceneManager.GetActiveScene().name));
    }

    static bool Visible((GameObject item, GameObject screen, Action click) e)
    {
        // An element on a screen shows only when both it and that screen are active.
        return e.item.activeSelf && (e.screen == null || e.screen.activeSelf);
    }

    /// <summary>
    /// Marking the object as kept makes SceneManager.Apply skip it when it clears a scene.
    /// </summary>
    static GameObject Keep(string name)
    {
        var obj = new GameObject(name);
        GameObject.DontDestroyOnLoad(obj);
        return obj;
    }

    /// <summary>
    /// Registering the element in ui is what lets Run click and display it.
    /// </summary>
    static GameObject UI(string name, Action click = null, GameObject screen = null)
    {
        var obj = new GameObject(name);
        ui.Add((obj, screen, click));
        return obj;
    }

    static T Script<T>(string name) where T : Component, new()
    {
        return new GameObject(name).AddComponent<T>();
    }

    // A square path, each path away from the others and from the bike at the origin.
    static PathManager Path(int number)
    {
        var path = Script<PathManager>("path" + number);
        path.waypoints = new[] { (0, 0), (40, 0), (40, 40), (0, 40) }
            .Select(p => new Transform { position = new Vector3(100 * number + p.Item1, 0, p.Item2) }).ToArray();
        return path;
    }

    static void Build(Scene scene)
    {
        // Build runs after the old scene's objects were removed. Resetting ui and manager keeps
        // Run from reaching the previous scene's elements.
        ui = new List<(GameObject, GameObject, Action)>();
        manager = null;
        if (scene.name == "MainMenu")
        {
            var menu = Script<MainMenuUIManager>("MainMenuUIManager");
            var popups = Script<PopUpManager>("PopupManager");
            popups.applicationQuitPopup = UI("QuitPopup");
            popups.applicationQuitPopup.SetActive(false);
            UI("Play", menu.StartGame);
            UI("MoreGames", menu.MoreGames);
            UI("RateUs", menu.RateUs);
            UI("Privacy", menu.PrivacyButtonPressed);
        }
        else if (scene.name == "LevelSelect")
        {
            var select = Script<MainMenuScriptManager>("MainMenuScriptManager");
            UI("Level1", () => select.LevelSelect(1));
            // Nine slots cover levels 2 to 10. Level 1 has no locked text.
            select.btnPlay = new GameObject[9];
            select.lockedText = new GameObject[9];
            for (int i = 0; i < 9; i++)
            {
                // The lambda captures a fresh copy on each pass. Capturing i would give every
                // button i's final value, so each would call LevelSelect(11).
                int level = i + 2;
                select.btnPlay[i] = UI("Level" + level, () => select.LevelSelect(level));
                select.lockedText[i] = UI("Level" + level + "Locked");
            }
            UI("Back", select.BackToMain);
        }
        else if (scene.name == "Loading")
        {
            Script<Loading>("Loading");
        }
        else if (scene.name == "MainGame")
        {
            var game = manager = Script<ScriptManager>("ScriptManager");
            game.path1 = Path(1);
            game.path2 = Path(2);
            game.path3 = Path(3);
            game.path4 = Path(4);
            game.timerText = UI("Timer").AddComponent<Text>();
            game.bustedCarsText = UI("Busted").AddComponent<Text>();
            UI("Pause", () => game.TooglePauseScreen(true));
            // Resume, Replay and Menu name this screen, so they show only while it is active.
            game.pausedScreen = UI("Paused");
            UI("Resume", () => game.TooglePauseScreen(false), game.pausedScreen);
            UI("Replay", game.ReplayGame, game.pausedScreen);
            UI("Menu", game.MainMenu, game.pausedScreen);
            game.bike = new GameObject("Bike");
            game.thiefCar = new GameObject("ThiefCar");
            game.thiefCar.AddComponent<splineMove>();
            game.thiefCar.AddComponent<BustedLogic>();
            // Inactive, so Engine.Frame never runs this object's own splineMove or BustedLogic.
            game.thiefCar.SetActive(false);
        }
        else
        {
            // Any other scene name, such as levelComplete or LevelFailed, builds the result
            // screen.
            var result = Script<LevelResult>("LevelResult");
            // Kept on LevelResult so that it can hide the Next button after the last level.
            result.nextBtn = UI("Next", result.NextLevel);
            UI("Replay", result.Replay);
            UI("MoreGames", result.MoreGames);
            UI("Menu", result.MainMenu);
        }
    }
}
