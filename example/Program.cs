/*
 * Drives the game from a console: start points the engine at Scenes.build and opens MainMenu, and
 * Main then reads one line at a time, hands it to run and prints screen after each. run turns the
 * line into a touch, a key, frames or a call on the running mission type, and each action is
 * followed by frames so the scripts react before the screen is read. The engine's log is shared:
 * commands and errors add to it, and screen prints and empties it.
 */
using System;
using System.Text;
using UnityEngine;

/// <summary>
/// The player's side of the host: typed commands become a touch, a key, time passing or the events
/// that the absent game world would send to the running mission type.
/// </summary>
public static class Commands
{
    public const string help = "commands: tap NAME, drag NAME DX DY, back, wait SECONDS, enemies N, kill, enter, quit";

    public static void start()
    {
        Engine.sceneBuilder = Scenes.build;
        Engine.quitRequested = false;
        Engine.openScene("MainMenu");
        // One second of frames lets the menu's scripts set up before the first screen is printed.
        frames(1f);
    }

    // Runs one command and about a second of frames after it; false once the game should stop.
    public static bool run(string line)
    {
        // Extra spaces are dropped; a blank line leaves words empty and returns at once, with no
        // frames.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return true;
        switch (words[0])
        {
            // Cases are tried in order: tap, drag and wait with a wrong word count fall to default
            // and print help, while enemies, kill or enter whose guard fails reaches the bare
            // cases below.
            case "tap" when words.Length == 2:
                touch(words[1], 0f, 0f);
                break;
            case "drag" when words.Length == 4:
                // "drag X 30 0" moves 2 pixels a frame over 15 frames; a word that is not a number
                // throws, and Main logs the error.
                touch(words[1], float.Parse(words[2]), float.Parse(words[3]));
                break;
            case "back":
                Engine.pressKey(KeyCode.Escape);
                break;
            case "wait" when words.Length == 2:
                frames(float.Parse(words[1]));
                break;
            case "enemies" when words.Length == 2 && mission() != null:
                mission().incrementKillsNeededCount(int.Parse(words[1]));
                break;
            case "kill" when mission() != null:
                mission().addKill();
                break;
            case "enter" when mission() != null:
                mission().enterPositionEvent();
                break;
            case "enemies":
            case "kill":
            case "enter":
                // Returns before the closing frames, so a refused event lets no time pass.
                Engine.log.Add("no mission type runs here");
                return true;
            case "quit":
                return false;
            default:
                Engine.log.Add(help);
                return true;
        }
        // Runs after every handled action, wait included, so "wait 2" passes about three seconds.
        frames(1f);
        return !Engine.quitRequested;
    }

    // What the screen shows: each visible object, indented under its parent, with its text and
    // texture, then the log of the step.
    public static string screen()
    {
        StringBuilder output = new StringBuilder("== " + Engine.sceneName + "\n");
        foreach (GameObject gameObject in Engine.objects)
        {
            if (gameObject.transform.parent == null) print(gameObject, "", output);
        }
        foreach (string line in Engine.log) output.Append("> " + line + "\n");
        Engine.log.Clear();
        return output.ToString();
    }

    /// <summary>
    /// Writes one object, then its children two spaces deeper in the order of Engine.objects; an
    /// inactive object returns at once, so its whole branch is left out.
    /// </summary>
    static void print(GameObject gameObject, string indent, StringBuilder output)
    {
        if (!gameObject.activeSelf) return;
        output.Append(indent + gameObject.name);
        TextMesh label = gameObject.GetComponent<TextMesh>();
        // Line breaks in a label are written as a backslash and n, so each object stays on one
        // output line.
        if (label != null) output.Append(": \"" + label.text.Replace("\n", "\\n") + "\"");
        Renderer renderer = gameObject.GetComponent<Renderer>();
        if (renderer != null && renderer.material.mainTexture != null) output.Append(" [" + renderer.material.mainTexture.name + "]");
        output.Append("\n");
        foreach (GameObject child in Engine.objects)
        {
            if (child.transform.parent == gameObject.transform) print(child, indent + "  ", output);
        }
    }

    // A touch on the named visible object, moved by dx, dy screen pixels over 15 frames, then lifted.
    static void touch(string name, float dx, float dy)
    {
        // The first active object with the name wins; names used on several pages, such as
        // NoMoneyButton, match only where their page is shown.
        GameObject target = Engine.objects.Find(g => g.name == name && g.activeInHierarchy);
        Camera camera = Engine.objects.Find(g => g.GetComponent<Camera>() != null).GetComponent<Camera>();
        if (target == null)
        {
            Engine.log.Add("nothing visible is named " + name);
            return;
        }
        Engine.touchDown(target, camera.WorldToScreenPoint(target.transform.position));
        Engine.frame();
        // A tap runs no move frames: down, one frame, up, one frame.
        int steps = dx == 0f && dy == 0f ? 0 : 15;
        for (int i = 0; i < steps; i++)
        {
            Engine.touchMove(new Vector3(dx / steps, dy / steps, 0f));
            Engine.frame();
        }
        Engine.touchUp();
        Engine.frame();
    }

    static void frames(float seconds)
    {
        // With a frame step of 0.25, one second runs four frames; zero or negative seconds run
        // none, and a quit request stops the loop early.
        for (float time = 0f; time < seconds && !Engine.quitRequested; time += Engine.frameStep)
        {
            Engine.frame();
        }
    }

    static AbstractType mission()
    {
        // Null in the menu and also in a mission whose goal got no type from
        // GameManager.startGame, so the guards in run cover both.
        return Engine.sceneName == "MainMenu" ? null : GameManager.instance.missionType;
    }
}

public static class Program
{
    static void Main()
    {
        Commands.start();
        Console.Write(Commands.screen());
        Console.WriteLine(Commands.help);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            // Starts true so a command that throws still prints its screen and keeps the loop
            // going.
            bool goOn = true;
            try
            {
                goOn = Commands.run(line);
            }
            catch (Exception e)
            {
                Engine.log.Add("error: " + e);
            }
            Console.Write(Commands.screen());
            // Checked after printing, so quit still shows the final screen.
            if (!goOn) break;
        }
    }
}
