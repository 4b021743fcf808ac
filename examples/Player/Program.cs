/*
 * Runs the game in a console against the stubbed engine. Main has Scenes.Build make level 0, runs
 * a first frame for Awake and Start, then splits each input line into words for Run, which turns a
 * click, key press or wait into frames. An exception from a command is printed and the loop goes
 * on. After every line Show prints the current panel's visible tree, and adds the level and its
 * spawned cars only when that line's frames loaded another level.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>
/// Does the host's part: builds level 0, then takes the player's input from standard input, a line
/// each, runs the frames and prints what is shown.
/// </summary>
public class Program
{
    const float FrameLength = 0.02f;

    static void Main()
    {
        // Must be set before LoadLevel, which calls it to build the scene.
        Engine.SceneBuilder = Scenes.Build;
        Engine.LoadLevel(0);
        Engine.RunFrame(FrameLength);
        // No level has index -1, so the first print always includes the level header.
        Show(-1);
        string line;
        while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
        {
            // Taken before the command, since a load asked for during its frames finishes at the
            // end of that frame.
            int level = Application.loadedLevel;
            try
            {
                Run(line.Split(' ', StringSplitOptions.RemoveEmptyEntries));
            }
            catch (Exception e)
            {
                // As Unity's console would, and the run goes on.
                Console.WriteLine("Error: " + (e.InnerException ?? e));
            }
            Show(level);
        }
    }

    /// <summary>
    /// click OBJECT METHOD [NUMBER], key KEYCODE, or wait SECONDS.
    /// </summary>
    static void Run(string[] words)
    {
        switch (words[0])
        {
            case "click":
                GameObject target = GameObject.Find(words[1]);
                object[] arguments = words.Skip(3).Select(word => (object)int.Parse(word)).ToArray();
                // GetMethod without binding flags sees only public methods; if no behaviour on the
                // object has one of that name, First throws and Main prints the error.
                MonoBehaviour receiver = target.GetComponents<MonoBehaviour>().First(behaviour => behaviour.GetType().GetMethod(words[2]) != null);
                receiver.GetType().GetMethod(words[2]).Invoke(receiver, arguments);
                Engine.RunFrame(FrameLength);
                break;
            case "key":
                // The key is held for exactly one frame, so GetKeyDown reports it once and the
                // next frame sees it released.
                Engine.HeldKeys.Add(Enum.Parse<KeyCode>(words[1]));
                Engine.RunFrame(FrameLength);
                Engine.HeldKeys.Clear();
                break;
            case "wait":
                // Seconds become whole frames by rounding: wait 0.1 gives 5 frames, and a wait
                // under 0.01 seconds rounds to 0 and runs none.
                for (int frame = 0; frame < Math.Round(double.Parse(words[1], CultureInfo.InvariantCulture) / FrameLength); frame++)
                {
                    Engine.RunFrame(FrameLength);
                }
                break;
            default:
                throw new ArgumentException("Unknown input: " + string.Join(" ", words));
        }
    }

    /// <summary>
    /// After a level load, the level and its car; then the state and what its panel shows.
    /// </summary>
    static void Show(int levelBefore)
    {
        if (Application.loadedLevel != levelBefore)
        {
            Console.WriteLine("level " + Application.loadedLevel);
            LevelLoader levelLoader = Object.FindObjectOfType<LevelLoader>();
            // A level without a LevelLoader, such as level 0, lists no cars.
            foreach (GameObject car in levelLoader == null ? new GameObject[0] : levelLoader.Cars)
            {
                // Spawned cars carry the prefab's name plus "(Clone)", as Instantiate names them;
                // a car that was never spawned prints nothing.
                GameObject spawned = GameObject.Find(car.name + "(Clone)");
                if (spawned != null)
                {
                    Console.WriteLine("car " + spawned.name + " at " + spawned.transform.position);
                }
            }
        }
        GameManager gameManager = Object.FindObjectOfType<GameManager>();
        GameObject panel = gameManager.Panels[(int)gameManager.CurrentState];
        Console.WriteLine("state " + gameManager.CurrentState + ": " + panel.name);
        ShowChildren(panel.transform, "  ");
    }

    static void ShowChildren(Transform parent, string indent)
    {
        foreach (Transform child in parent)
        {
            // An inactive child is skipped along with everything below it.
            if (child.gameObject.activeSelf)
            {
                Text text = child.GetComponent<Text>();
                Image image = child.GetComponent<Image>();
                Console.WriteLine(indent + child.gameObject.name + (text != null ? ": " + text.text : "")
                    + (image != null ? ": " + image.sprite.name : ""));
                ShowChildren(child, indent + "  ");
            }
        }
    }
}
