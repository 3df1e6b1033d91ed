// Does the engine's part: loads each scene's objects with the game's scripts and plays a frame for each line typed.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
    public static string scene;
    public static GameObject button, character, visuals, bee, camera;

    /// <summary>
    /// Clears the registered objects before building the scene, because each new GameObject adds
    /// itself to PlayerLoop.objects; only Level 1 goes past the early return, and the other scenes
    /// get one scripted object or none.
    /// </summary>
    public static void Load(string name)
    {
        scene = name;
        // Cleared so that the request which led here does not make Frame load this scene again.
        SceneManager.sceneToLoad = null;
        PlayerLoop.objects.Clear();
        if (name == "Title Screen") (button = new GameObject()).AddComponent<StartButton>();
        if (name == "Win") new GameObject().AddComponent<EndScreenLogic>();
        if (name == "Lose") new GameObject().AddComponent<DeathScreenLogic>();
        if (name != "Level 1") return;
        character = Box(13.6f, 0, "Player");
        visuals = new GameObject();
        character.AddComponent<Character_Logic>().Visuals = visuals;
        (bee = Box(13.6f, 100, "Bee")).AddComponent<Bee_Logic>();
        Box(5, 300, "Spike");
        Box(13.6f, 1500, "Hive").AddComponent<Beehive_Logic>();
        camera = new GameObject();
        camera.transform.position = new Vector3(0, 30, -50);
        camera.AddComponent<Camera_Script>().Character = character.transform;
    }

    /// <summary>
    /// Every box has half-size 5 on each axis, so two boxes overlap when their centres are under 10
    /// apart on all three; the spike at height 5 touches a character at 13.6, since 8.6 is under
    /// 10.
    /// </summary>
    static GameObject Box(float y, float z, string tag)
    {
        var box = new GameObject { collider = new Collider { tag = tag, extents = Vector3.one * 5 } };
        box.transform.position = new Vector3(0, y, z);
        return box;
    }

    // plays one frame of 1/60 s with the keys the line names
    public static string Frame(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // A line naming both directions cancels out: "left right" gives 1 - 1 = 0.
        float Axis(string minus, string plus) => (words.Contains(plus) ? 1 : 0) - (words.Contains(minus) ? 1 : 0);
        Input.axes["Horizontal"] = Axis("left", "right");
        Input.axes["Vertical"] = Axis("down", "up");
        foreach (var word in words)
            if (Enum.TryParse(word, true, out KeyCode key)) Input.keysDown.Add(key);
        PlayerLoop.Frame(1 / 60f);
        var shown = scene == "Title Screen" ? $"{scene}: start button scale {button.transform.localScale.x:0.###}"
            : scene != "Level 1" ? scene
            : $"{scene}: character {character.transform.position} tilt {character.transform.eulerAngles.x:0.#}"
              + $" visuals {(visuals.activeInHierarchy ? "on" : "off")}, bee {bee.transform.position}, camera {camera.transform.position}";
        // The report is built before switching, so it shows the scene the frame was played in; the
        // next line then plays the new one.
        if (SceneManager.sceneToLoad != null) Load(SceneManager.sceneToLoad);
        return shown;
    }

    static void Main()
    {
        Load("Title Screen");
        for (string line; !Application.hasQuit && (line = Console.ReadLine()) != null;)
            Console.WriteLine(Frame(line));
        if (Application.hasQuit) Console.WriteLine("quit");
    }
}
