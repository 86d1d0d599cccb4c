// Test helpers: a fresh game in the host's scenes, driven by the host's own commands.
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class play
{
    // The scripts' statics as they are at launch.
    static readonly (FieldInfo field, object value)[] launch = typeof(data).Assembly.GetTypes()
        .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
        .Where(f => !f.IsLiteral && !f.IsInitOnly).Select(f => (f, f.GetValue(null))).ToArray();

    // The reward scene reads the time page: the replacement answers on a free loopback port, reached as a proxy.
    static play()
    {
        string proxy = "http://127.0.0.1:" + time_page.start(0);
        Environment.SetEnvironmentVariable("HTTP_PROXY", proxy);
        Environment.SetEnvironmentVariable("http_proxy", proxy);
        scenes.setup();
        Console.SetError(TextWriter.Null);
    }

    // The scripts' statics as at launch, an empty engine and a fixed random seed.
    public static void fresh(int seed = 1)
    {
        foreach (var (field, value) in launch) field.SetValue(null, value);
        engine.reset();
        UnityEngine.Random.InitState(seed);
    }

    public static void run(string commands)
    {
        foreach (var command in commands.Split(';')) host.command(command.Trim());
    }

    public static string text(string name) => GameObject.Find(name).GetComponent<Text>().text;
    public static GameObject head => GameObject.FindGameObjectWithTag("mother");
    public static GameObject[] tagged(string tag) => engine.objects.Where(o => o.tag == tag).ToArray();

    // The whole pickups with this tag: food and pills carry the tag on a child of the prefab's root.
    public static GameObject[] pickups(string tag) => tagged(tag).Select(o => o.transform.parent?.gameObject ?? o).ToArray();

    // From the splash to the level select, as a player who has done the tutorial.
    public static void menu(int seed = 1)
    {
        fresh(seed);
        PlayerPrefs.SetInt("tutorial_finished", 1);
        PlayerPrefs.SetInt("skin_selected", 1);
        PlayerPrefs.SetInt("skin_001_unlock", 1);
        engine.load(0);
        run("wait 2.1; tap to_start");
    }

    // A level chosen at its stop in the level select, started through the loading scene.
    public static void level(int n, int seed = 1)
    {
        menu(seed);
        PlayerPrefs.SetInt("lv2_unlock", 1);
        PlayerPrefs.SetInt("lv3_unlock", 1);
        if (n > 1) run($"drag 540 200 540 {200 + 700 * (n - 1)}; wait 0.1");
        run($"tap lv{n}_play; wait 0.05");
    }

    // Runs the level past the countdown.
    public static void level_going(int n, int seed = 1)
    {
        level(n, seed);
        run("wait 4.2");
    }

    public static void near(Vector3 expected, Vector3 actual) => Assert.True((expected - actual).magnitude < 0.01f, $"{expected} != {actual}");

    // Takes the pickups with these tags off the cube, so that the head meets none by chance.
    public static void clear(params string[] tags)
    {
        foreach (var o in tags.SelectMany(pickups)) UnityEngine.Object.Destroy(o);
    }

    // Puts an object where the head will be on the next frames.
    public static void in_the_way(GameObject o, float ahead = 0.5f) =>
        o.transform.position = head.transform.TransformPoint(0, 0, ahead);
}
