// The host: does Unity's part for the game. It builds the scenes, runs the frames at a fixed 60 a
// second and passes the player's commands in from standard input, one a line.
using UnityEngine;
using UnityEngine.UI;

public static class host
{
    static bool real_time;
    static string shown_scene;

    static void Main()
    {
        scenes.setup();
        PlayerPrefs.load("player_prefs.txt");
        engine.load(0);
        real_time = true;
        frame();
        show();
        for (string line; (line = Console.ReadLine()) != null;)
        {
            command(line);
            show();
            PlayerPrefs.Save();
        }
    }

    // tap NAME, key a|d, swipe left|right, drag X1 Y1 X2 Y2, wait SECONDS; each runs at least one frame.
    public static void command(string line)
    {
        var word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (word.FirstOrDefault())
        {
            case "tap":
                var target = GameObject.Find(word[1])?.GetComponent<Button>();
                if (target == null) Console.WriteLine("no button " + word[1]);
                else target.onClick.Invoke();
                frame();
                break;
            case "key":
                Input.key = word[1];
                frame();
                Input.key = null;
                break;
            case "swipe":
                float side = word[1] == "left" ? -1 : 1;
                touch(TouchPhase.Began, 540 - 200 * side, 960);
                touch(TouchPhase.Ended, 540 + 200 * side, 960);
                break;
            case "drag":
                var p = word.Skip(1).Select(float.Parse).ToArray();
                touch(TouchPhase.Began, p[0], p[1]);
                for (int i = 1; i <= 10; i++) touch(TouchPhase.Moved, p[0] + (p[2] - p[0]) * i / 10, p[1] + (p[3] - p[1]) * i / 10);
                touch(TouchPhase.Ended, p[2], p[3]);
                break;
            case "wait":
                for (int i = (int)Math.Round(float.Parse(word[1]) * 60); i > 0; i--) frame();
                break;
            default:
                Console.WriteLine("commands: tap NAME, key a|d, swipe left|right, drag X1 Y1 X2 Y2, wait SECONDS");
                break;
        }
    }

    static void touch(TouchPhase phase, float x, float y)
    {
        Input.touches.Add(new Touch { phase = phase, position = new Vector2(x, y) });
        frame();
        Input.touches.Clear();
    }

    // After a scene load the new scene runs its first frame before the player can act on it.
    static void frame()
    {
        for (int loads = -1; loads != engine.loads;)
        {
            loads = engine.loads;
            engine.step();
            if (real_time) Thread.Sleep((int)(engine.frame_time * 1000));
        }
    }

    // The scene's name when it changed, every active Text, and each sound that started.
    static void show()
    {
        if (Application.loadedLevelName != shown_scene) Console.WriteLine("scene: " + (shown_scene = Application.loadedLevelName));
        foreach (var o in engine.objects.Where(o => o.activeInHierarchy))
            if (o.GetComponent<Text>() is Text t) Console.WriteLine(o.name + ": " + t.text);
        foreach (var sound in engine.sounds) Console.WriteLine("sound: " + sound);
        engine.sounds.Clear();
    }
}
