// The host's scenes and prefabs: what Unity's editor would hold. Each scene has only the objects
// that its scripts look up or need, with the scripts attached where they expect each other.
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine.Video;

/// <summary>
/// Builds every scene and prefab in code. setup hands engine.scenes thirteen named builders, whose
/// list position is the build index. It then makes the prefabs once and files them with Resources
/// under fixed paths. Each builder creates objects through make and adds colliders, Text and Button
/// components through small helpers. It wires buttons straight to methods of scripts made in the
/// same builder. Prefab buttons call scripts on their own root, so copies made by Instantiate call
/// their own copies.
/// </summary>
public static class scenes
{
    // Build order: loading.cs and dead_ui.cs load levels by index.
    public static void setup()
    {
        // A builder's position in this list is its build index. splash is 0, the scene the host
        // loads first, and lv1 to lv3 sit at 1 to 3, so level n has index n. Inserting an entry
        // shifts every later index.
        engine.scenes = [("splash", splash), ("lv1", () => level(1)), ("lv2", () => level(2)), ("lv3", () => level(3)),
            ("tutorial", tutorial_scene), ("start", start_scene), ("select_project", select_project), ("loading", loading_scene),
            ("skin_list", skin_list), ("gacha", gacha_scene), ("get", get_scene), ("setting", setting_scene), ("reward", reward_scene)];
        prefabs();
    }

    /// <summary>
    /// The position is applied before the parent is set, and the parent setter keeps world
    /// position, so position is in world space even for a child.
    /// </summary>
    static GameObject make(string name, Vector3 position = default, GameObject parent = null)
    {
        var o = new GameObject(name);
        o.transform.position = position;
        if (parent != null) o.transform.parent = parent.transform;
        return o;
    }

    /// <summary>
    /// Returns the GameObject rather than the collider, so callers can go on to add scripts or set
    /// the layer.
    /// </summary>
    static GameObject box(GameObject o, Vector3 size, string tag = "Untagged", Vector3 center = default)
    {
        var c = o.AddComponent<Collider>();
        (c.size, c.center, o.tag) = (size, center, tag);
        return o;
    }

    static Text text(string name, string value = "", GameObject parent = null)
    {
        var t = make(name, default, parent).AddComponent<Text>();
        t.text = value;
        return t;
    }

    static Button button(string name, UnityAction click, GameObject parent = null)
    {
        var b = make(name, default, parent).AddComponent<Button>();
        if (click != null) b.onClick.AddListener(click);
        return b;
    }

    /// <summary>
    /// Camera.main looks the camera up by the MainCamera tag, so a scene's camera must carry that
    /// tag to be found.
    /// </summary>
    static GameObject main_camera(Vector3 position, float field_of_view)
    {
        var o = make("Main Camera", position);
        o.tag = "MainCamera";
        o.AddComponent<Camera>().fieldOfView = field_of_view;
        return o;
    }

    static void home_button()
    {
        var o = make("home");
        o.AddComponent<Button>().onClick.AddListener(o.AddComponent<home_button>().home);
    }

    static void splash()
    {
        var o = make("icon");
        o.AddComponent<icon>();
        o.AddComponent<data>();
        o.AddComponent<set_frame>();
        foreach (var name in new[] { "bgm", "sound_effect" })
        {
            var audio = make(name);
            audio.AddComponent<AudioSource>();
            audio.AddComponent<dont_destroy>();
        }
        main_camera(new Vector3(0, 0, -10), 60).AddComponent<camera_adjust>();
    }

    // Walls on layer 8, half a unit beyond each face plane: y and z at ±5.5, x from x_min to x_max.
    static void walls(float x_min, float x_max)
    {
        // Example for level 3, walls(-20, 5.5): middle is -7.25 and length 27.5. The four long
        // slabs run from x -21 to 6.5, reaching the centres of the end walls at x -21 and 6.5.
        float middle = (x_min + x_max) / 2, length = x_max - x_min + 2;
        foreach (var (position, size) in new[] {
            (new Vector3(x_max + 1, 0, 0), new Vector3(1, 13, 13)), (new Vector3(x_min - 1, 0, 0), new Vector3(1, 13, 13)),
            (new Vector3(middle, 6.5f, 0), new Vector3(length, 1, 13)), (new Vector3(middle, -6.5f, 0), new Vector3(length, 1, 13)),
            (new Vector3(middle, 0, 6.5f), new Vector3(length, 13, 1)), (new Vector3(middle, 0, -6.5f), new Vector3(length, 13, 1)) })
            box(make("wall", position), size, "wall").layer = 8;
    }

    // The game's camera and the pause button, shared by the levels and the tutorial.
    static void play_view(game_control control)
    {
        var cam = main_camera(new Vector3(0, 20, -15), 50);
        cam.AddComponent<camera>();
        cam.AddComponent<screen>();
        var pause = button("pause_button", control.pause);
        pause.gameObject.AddComponent<Text>().text = "II";
    }

    static void level(int n)
    {
        var o = make("game_control");
        var game = o.AddComponent<game_control>();
        o.AddComponent<score_text>();
        if (n == 1) o.AddComponent<create_food>();
        else if (n == 2) o.AddComponent<create_lv2>();
        else o.AddComponent<create_lv3>();
        o.AddComponent<create_coin>();
        var buttons = o.AddComponent<control>();
        text("score", "X0");
        text("ready_text").gameObject.AddComponent<ready>();
        button("left", buttons.left);
        button("right", buttons.right);
        play_view(game);
        var lamp = make("light");
        lamp.AddComponent<Light>().color = new Color(1, 0.95f, 0.8f);
        lamp.AddComponent<light>();
        // The arena's x range widens with the level: 11 units for level 1, 19.8 for level 2, and
        // -20 to 5.5 for level 3, which extends only to the left.
        if (n == 1) walls(-5.5f, 5.5f);
        else if (n == 2) walls(-9.9f, 9.9f);
        else walls(-20, 5.5f);
        // barrier and camera_pill both sit at y 5.5, inside the ceiling's inner face at y 6;
        // camera_pill keeps the default Untagged tag.
        box(make("barrier", new Vector3(3, 5.5f, 0)), Vector3.one, "barrier");
        box(make("camera_pill", new Vector3(-3, 5.5f, 0)), new Vector3(0.8f, 0.8f, 0.8f)).AddComponent<pill_change_camera>();
    }

    // tutorial.Start selects skin 1 before game_control loads the skin's head.
    static void tutorial_scene()
    {
        var o = make("game_control");
        var guide = o.AddComponent<tutorial>();
        var game = o.AddComponent<game_control>();
        o.AddComponent<create_food>();
        var buttons = o.AddComponent<control>();
        text("tutorial");
        make("hand", new Vector3(1, 0, 0));
        make("arrow");
        button("t_left", buttons.t_left);
        button("t_right", buttons.t_right);
        var end = make("end");
        // ok is a child of end and gets no listener here, so any copy of end made by Instantiate
        // carries it along.
        button("ok", null, end);
        guide.end = engine.prefab(end);
        play_view(game);
        walls(-5.5f, 5.5f);
    }

    static void start_scene() => button("to_start", make("start").AddComponent<start>().to_start);

    // The panel starts at y -700 and follows a vertical drag, as a Unity scroll view would.
    static void select_project()
    {
        var menu = make("meun").AddComponent<meun>();
        for (int i = 1; i <= 3; i++) text("score_" + i);
        foreach (var name in new[] { "lv2_lock", "lv3_lock" }) make(name).AddComponent<Image>().color = new Color(1, 1, 1, 0);
        foreach (var name in new[] { "lv2_video", "lv3_video" })
        {
            var o = make(name);
            var player = o.AddComponent<video>();
            player.videoplayer = o.AddComponent<VideoPlayer>();
            player.rawimage = o.AddComponent<RawImage>();
        }
        for (int i = 0; i < 3; i++) make(i.ToString()).AddComponent<SpriteRenderer>().color = new Color(1, 1, 1, i == 0 ? 1 : 0);
        button("lv1_play", menu.lv1);
        button("lv2_play", menu.lv2);
        button("lv3_play", menu.lv3);
        button("skin", menu.skin);
        button("gacha", menu.gatcha);
        button("setting", menu.setting);
        button("reward", menu.reward);
        menu.panel = make("panel", new Vector3(0, -700, 0));
        // ScrollRect shifts panel by the change in touch y between its updates. Touches moving
        // from y 1500 to y 500 take the panel from y -700 to -1700.
        make("scroll_view").AddComponent<ScrollRect>().content = menu.panel.transform;
    }

    static void loading_scene() => make("loading").AddComponent<loading>();

    static void skin_list()
    {
        var chooser = make("skin").AddComponent<skin>();
        UnityAction[] picks = [chooser.select_001, chooser.select_002, chooser.select_003, chooser.select_004, chooser.select_005,
            chooser.select_006, chooser.select_007, chooser.select_008, chooser.select_009];
        // "00" + i names the buttons Button_001 to Button_009, and picks[i - 1] gives Button_001
        // select_001; this naming holds only up to nine.
        for (int i = 1; i <= 9; i++) button("Button_00" + i, picks[i - 1]).gameObject.AddComponent<Image>();
        button("home", chooser.home);
    }

    // The bar stands in front of the camera, under screen point (540, 960).
    static void gacha_scene()
    {
        var o = make("gacha");
        var machine = o.AddComponent<gacha>();
        machine.an = o.AddComponent<Animator>();
        var pointer = make("arrow", new Vector3(0, 4, 12));
        pointer.AddComponent<arrow>();
        // arrow_0 and arrow_1 sit half a unit left and right of the pointer, at x -0.5 and 0.5,
        // with transparent materials.
        for (int i = 0; i < 2; i++) make("arrow_" + i, pointer.transform.position + new Vector3(i - 0.5f, 0, 0), pointer).AddComponent<Renderer>().material.color = new Color(1, 1, 1, 0);
        // With the camera at the origin, ScreenPointToRay at (540, 960) gives direction (0, 0, 1),
        // which enters this 2 by 2 by 1 box at z 9.5.
        box(make("bar", new Vector3(0, 0, 10)), new Vector3(2, 2, 1), "bar");
        main_camera(Vector3.zero, 60);
        button("insert_coin", machine.insert_coin);
        button("back", machine.back);
    }

    static void get_scene() => button("back", make("get").AddComponent<get>().back);

    static void setting_scene()
    {
        var settings = make("setting").AddComponent<setting>();
        button("bgm_button", settings.bgm).gameObject.AddComponent<Image>();
        button("sound_button", settings.sound).gameObject.AddComponent<Image>();
        button("donate", settings.donate);
        button("facebook", settings.facebook);
        home_button();
    }

    static void reward_scene()
    {
        var reward = make("reward").AddComponent<every_day_reward>();
        reward.next_reward_time = text("next_reward_time");
        // The reward button is built with no listener and handed to engine.prefab as a template.
        reward.reward_button = engine.prefab(button("reward_button", null).gameObject);
        home_button();
    }

    // Food and pills: a root with a child that has the script, a collider and the tag.
    static void pickup<T>(string path, string tag) where T : Component, new()
    {
        // The root takes the path's second part, so "food/food" gives a root named food. The child
        // is named and tagged after tag, so pill_inverse's child is "pill". A path without a slash
        // throws here.
        var root = make(path.Split('/')[1]);
        box(make(tag, default, root), new Vector3(0.8f, 0.8f, 0.8f), tag).AddComponent<T>();
        Resources.add(path, root);
    }

    static void prefabs()
    {
        pickup<food>("food/food", "food");
        pickup<pill_speed_up>("pill/pill_speedup", "pill_speedup");
        pickup<pill_inverse>("pill/pill_inverse", "pill");
        foreach (var path in new[] { "food/break_food", "pill/break_pill_speedup", "pill/break_pill_inverse" })
        {
            var burst = make(path.Split('/')[1]);
            burst.AddComponent<self_destroy>();
            Resources.add(path, burst);
        }
        var coin = box(make("coin"), new Vector3(0.8f, 0.8f, 0.8f), "coin");
        coin.AddComponent<the_coin>();
        coin.AddComponent<rota>();
        Resources.add("coin/coin", coin);
        // The head's collider sits ahead of it, so the segment just dropped behind it doesn't touch it.
        for (int i = 1; i <= 9; i++)
        {
            // For i = 3 the skin is "003", giving the paths skin_list/003/003_mother and
            // skin_list/003/003_son.
            string skin = "00" + i;
            var head = box(make(skin + "_mother"), new Vector3(0.6f, 0.6f, 0.6f), "mother", new Vector3(0, 0, 0.5f));
            head.AddComponent<snake_head>();
            Resources.add("skin_list/" + skin + "/" + skin + "_mother", head);
            var body = box(make(skin + "_son"), new Vector3(0.3f, 0.3f, 0.3f), "son");
            body.AddComponent<snake_body>();
            Resources.add("skin_list/" + skin + "/" + skin + "_son", body);
        }
        var after_dead = make("after_dead");
        var panel = after_dead.AddComponent<die_ui>();
        text("dead_score", "", after_dead);
        text("grade", "", after_dead);
        // restart and home call the die_ui on this root; Instantiate's event copy retargets them
        // to the copy's die_ui.
        button("restart", panel.restart, after_dead);
        button("home", panel.home, after_dead);
        Resources.add("after_ddead/after_dead", after_dead);
        var canvas = make("coin_canvas");
        // global:: names the coin type, since the local variable coin above would otherwise hide
        // it.
        canvas.AddComponent<global::coin>();
        text("coin", "", canvas);
        Resources.add("ui/coin_canvas", canvas);
    }
}
