// The screens around the game: splash, tutorial, start, level select, loading, skins, capsule machine, settings.
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;
using Xunit;

/// <summary>
/// Each test starts from play.fresh with engine.load(0), or from play.menu. It taps buttons by
/// their object names through play.run and follows the scene through Application.loadedLevelName.
/// </summary>
public class screen_tests
{
    /// <summary>
    /// Reads the sprite name of the named object's Image, which is how these tests see a button's
    /// state.
    /// </summary>
    static string sprite(string name) => GameObject.Find(name).GetComponent<Image>().sprite.name;

    [Fact]
    public void the_splash_goes_to_the_tutorial_on_a_first_run_and_to_the_start_screen_after_it()
    {
        // Each row saves one switch as 1 and expects that setting to come out off, so a saved 1
        // means off. The splash is still up at 1.9 seconds and gone by 2.1. tutorial_finished 0
        // leads to the tutorial, 1 to start.
        foreach (var (finished, switched_off, next) in new[] { (0, "sound_effect", "tutorial"), (1, "bgm", "start") })
        {
            play.fresh();
            PlayerPrefs.SetInt("tutorial_finished", finished);
            PlayerPrefs.SetInt(switched_off, 1);
            engine.load(0);
            play.run("wait 1.9");
            Assert.Equal("splash", Application.loadedLevelName);
            Assert.Equal((switched_off != "sound_effect", switched_off != "bgm"), (data.sound_effect, data.bgm));
            play.run("wait 0.2");
            Assert.Equal(next, Application.loadedLevelName);
        }
    }

    [Fact]
    public void the_tutorial_asks_for_a_left_then_a_right_turn_then_food_and_ends_with_ok()
    {
        play.fresh();
        engine.load(0);
        play.run("wait 2.1");
        // Entering the tutorial selects and unlocks skin 1. Until the food step there is no food.
        Assert.Equal(1, PlayerPrefs.GetInt("skin_selected"));
        Assert.Equal(1, PlayerPrefs.GetInt("skin_001_unlock"));
        Assert.Equal("Swipe left to turn left ", play.text("tutorial"));
        Assert.Empty(play.tagged("food"));
        // Right turns made while the left turn is asked for leave step at 1. Likewise, at 761,
        // left turns made while the right turn is asked for leave it at 2. Only the asked-for
        // direction moves the tutorial on.
        play.run("key d; wait 0.3; tap t_right; wait 0.3");
        Assert.Equal(1, tutorial.step);
        play.run("swipe left; wait 0.3");
        Assert.Equal("Swipe right to turn right ", play.text("tutorial"));
        play.run("tap t_left; key a; wait 0.3");
        Assert.Equal(2, tutorial.step);
        play.run("tap t_right; wait 0.05");
        // The food step removes the hand and brings out 4 food; eating one shows the warning, and
        // ok saves tutorial_finished and goes to start.
        Assert.Equal("Eat apple to extend your body ", play.text("tutorial"));
        Assert.Null(GameObject.Find("hand"));
        Assert.Equal(4, play.tagged("food").Length);
        play.in_the_way(play.pickups("food")[0]);
        play.run("wait 0.05");
        Assert.StartsWith("Be careful", play.text("tutorial"));
        play.run("tap ok");
        Assert.Equal(1, PlayerPrefs.GetInt("tutorial_finished"));
        Assert.Equal("start", Application.loadedLevelName);
        Assert.Equal(0, engine.errors);
    }

    [Fact]
    public void each_way_of_turning_moves_the_tutorial_on_and_dying_in_it_returns_to_step_1()
    {
        // Each input kind (keys, swipes, on-screen buttons) is tried from a fresh tutorial, and a
        // left then a right reaches step 3. Afterwards, two quick left turns in the last run drive
        // the head into its body; the death sends step back to 1 and opens the after-death panel.
        foreach (var (left, right) in new[] { ("key a", "key d"), ("swipe left", "swipe right"), ("tap t_left", "tap t_right") })
        {
            play.fresh();
            engine.load(0);
            play.run($"wait 2.1; {left}; wait 0.3; {right}; wait 0.02");
            Assert.Equal(3, tutorial.step);
        }
        play.run("key a; wait 0.05; key a; wait 0.05");
        Assert.Equal(1, tutorial.step);
        Assert.NotNull(GameObject.Find("after_dead(Clone)"));
    }

    [Fact]
    public void the_start_button_makes_the_kept_coin_canvas_plays_the_tap_and_opens_the_level_select()
    {
        play.fresh();
        PlayerPrefs.SetInt("tutorial_finished", 1);
        PlayerPrefs.SetInt("coin", 7);
        engine.load(0);
        play.run("wait 2.1; tap to_start");
        Assert.Equal("select_project", Application.loadedLevelName);
        // The coin text shows the 7 saved coins. coin_canvas still exists after the trip to skin
        // and back home.
        Assert.Equal("7", play.text("coin"));
        Assert.Contains("tap", engine.sounds);
        play.run("tap skin; tap home");
        Assert.NotNull(GameObject.Find("coin_canvas"));
    }

    [Fact]
    public void the_level_select_shows_scores_or_locks_and_plays_a_level_only_at_its_own_stop()
    {
        play.menu();
        // On fresh saves level 1 shows its best, while levels 2 and 3 show locks with their
        // thresholds of 30 and 40. The level 2 lock is at alpha 100/255 and no level 2 video
        // exists.
        Assert.Equal("Best score : 0", play.text("score_1"));
        Assert.Equal("Not Unlocked Yet(0/30)", play.text("score_2"));
        Assert.Equal("Not Unlocked Yet(0/40)", play.text("score_3"));
        Assert.Equal(100 / 255f, GameObject.Find("lv2_lock").GetComponent<Image>().color.a);
        Assert.Null(GameObject.Find("lv2_video"));
        play.fresh();
        PlayerPrefs.SetInt("tutorial_finished", 1);
        PlayerPrefs.SetInt("lv1_score", 25);
        PlayerPrefs.SetInt("lv2_unlock", 1);
        engine.load(0);
        VideoPlayer.prepare_seconds = 1.5f; // a large clip outlasts the first one-second wait
        play.run("wait 2.1; tap to_start; wait 1.1");
        var video = GameObject.Find("lv2_video");
        // With a 1.5-second prepare, the video is not playing yet at 1.1 seconds but is by 2.1,
        // showing its texture on the RawImage. Unlocked level 2 shows its best of 0, and its lock
        // turns fully transparent.
        Assert.False(video.GetComponent<VideoPlayer>().isPlaying);
        play.run("wait 1");
        Assert.Equal("Best score : 0", play.text("score_2"));
        Assert.Equal("Not Unlocked Yet(0/40)", play.text("score_3"));
        Assert.Equal(0, GameObject.Find("lv2_lock").GetComponent<Image>().color.a);
        Assert.True(video.GetComponent<VideoPlayer>().isPlaying);
        Assert.Same(video.GetComponent<VideoPlayer>().texture, video.GetComponent<RawImage>().texture);
        // The lv2_play tap before the drag loads nothing. After the downward drag the panel stands
        // at y 0 with indicator 1 shown and 0 hidden. Taps on lv1_play and lv3_play away from
        // their own stops also load nothing; only after dragging back up does lv2_play load lv2,
        // with enter_level 2 and the bgm clip.
        play.run("tap lv2_play; drag 540 200 540 900; wait 1.2");
        Assert.Equal(0, GameObject.Find("panel").transform.position.y);
        Assert.True(GameObject.Find("1").GetComponent<SpriteRenderer>().color.a >= 1);
        Assert.True(GameObject.Find("0").GetComponent<SpriteRenderer>().color.a <= 0);
        play.run("tap lv1_play; drag 540 200 540 900; wait 0.1; tap lv3_play; wait 0.1");
        Assert.Equal("select_project", Application.loadedLevelName);
        play.run("drag 540 900 540 200; wait 0.1; tap lv2_play");
        Assert.Equal(2, data.enter_level);
        Assert.Equal("lv2", Application.loadedLevelName);
        Assert.Equal("bgm", GameObject.Find("bgm").GetComponent<AudioSource>().clip.name);
    }

    [Fact]
    public void loading_level_3_keeps_the_music_that_plays()
    {
        play.level(3);
        Assert.Equal("lv3", Application.loadedLevelName);
        // Level 3 keeps the menu's bgm_menu clip, whereas level 2 entered from the menu above
        // plays bgm.
        Assert.Equal("bgm_menu", GameObject.Find("bgm").GetComponent<AudioSource>().clip.name);
    }

    [Fact]
    public void the_menu_buttons_play_the_tap_when_sound_effects_are_on_and_open_their_scenes()
    {
        foreach (var (button, scene) in new[] { ("skin", "skin_list"), ("gacha", "gacha"), ("setting", "setting"), ("reward", "reward") })
        {
            play.menu();
            // Sound effects are off only for skin, so only the other three buttons play the tap.
            // Gacha is left with back rather than home, and the loop ends at reward without
            // leaving it.
            data.sound_effect = button != "skin";
            engine.sounds.Clear();
            play.run("tap " + button);
            Assert.Equal(scene, Application.loadedLevelName);
            Assert.Equal(button != "skin", engine.sounds.Contains("tap"));
            if (button == "reward") break;
            play.run("tap " + (button == "gacha" ? "back" : "home"));
            Assert.Equal("select_project", Application.loadedLevelName);
        }
    }

    [Fact]
    public void a_skin_is_chosen_only_when_unlocked_and_the_next_level_uses_it()
    {
        play.menu();
        PlayerPrefs.SetInt("skin_003_unlock", 1);
        play.run("tap skin");
        // Skin 1 shows tik (chosen), 2 locked, and 3 select (unlocked, not chosen). Tapping the
        // locked 2 keeps 1, and tapping 3 chooses it. The last taps show that the final choice
        // wins, and level 1 then builds the head and every segment from skin 003.
        Assert.Equal(new[] { "tik", "locked", "select" }, new[] { sprite("Button_001"), sprite("Button_002"), sprite("Button_003") });
        play.run("tap Button_002");
        Assert.Equal(1, PlayerPrefs.GetInt("skin_selected"));
        play.run("tap Button_003");
        Assert.Equal(3, PlayerPrefs.GetInt("skin_selected"));
        Assert.Equal(new[] { "select", "tik" }, new[] { sprite("Button_001"), sprite("Button_003") });
        play.run("tap Button_001; tap Button_003; tap home; tap lv1_play; wait 0.2");
        Assert.Equal("003_mother(Clone)", play.head.name);
        Assert.All(play.tagged("son"), s => Assert.Equal("003_son(Clone)", s.name));
    }

    [Fact]
    public void the_capsule_machine_takes_100_coins_unlocks_a_skin_and_after_a_pull_shows_it()
    {
        play.menu();
        PlayerPrefs.SetInt("coin", 99);
        // 99 coins are refused with nothing changed. With 150 only one of the two inserts goes
        // through, since 50 is below 100 after the first, and the skin it unlocks is numbered 2 to
        // 8.
        play.run("tap gacha; tap insert_coin");
        var machine = GameObject.Find("gacha").GetComponent<Animator>();
        Assert.Equal(99, PlayerPrefs.GetInt("coin"));
        Assert.False(machine.GetBool("inserted"));
        PlayerPrefs.SetInt("coin", 150);
        play.run("tap insert_coin; tap insert_coin");
        Assert.Equal(50, PlayerPrefs.GetInt("coin"));
        Assert.Equal("50", play.text("coin"));
        Assert.InRange(data.skin_unlock, 2, 8);
        Assert.Equal(1, PlayerPrefs.GetInt("skin_00" + data.skin_unlock + "_unlock"));
        Assert.True(machine.GetBool("inserted"));
        // The first drag, before the arrow has shown, does not pull. After 1.2 seconds the arrow
        // has moved and its second child has faded in, and the same drag then pulls. The scene is
        // still gacha 1.6 seconds later and is get by 1.9, where the won skin's head turns.
        play.run("drag 540 960 540 600");
        Assert.False(machine.GetBool("pulled"));
        var arrow = GameObject.Find("arrow").transform;
        Assert.Equal(0, arrow.GetChild(1).GetComponent<Renderer>().material.color.a);
        play.run("wait 1.2");
        Assert.NotEqual(4, arrow.position.y);
        Assert.True(arrow.GetChild(1).GetComponent<Renderer>().material.color.a > 0);
        play.run("drag 540 960 540 600");
        Assert.True(machine.GetBool("pulled"));
        play.run("wait 1.6");
        Assert.Equal("gacha", Application.loadedLevelName);
        play.run("wait 0.3");
        Assert.Equal("get", Application.loadedLevelName);
        var won = play.head.transform;
        Assert.Equal("00" + data.skin_unlock + "_mother(Clone)", play.head.name);
        var turn = won.rotation;
        play.run("wait 0.1");
        Assert.NotEqual(turn, won.rotation);
        play.run("tap back");
        Assert.Equal("gacha", Application.loadedLevelName);
        play.run("tap back");
        Assert.Equal("select_project", Application.loadedLevelName);
        Assert.Equal(0, engine.errors);
    }

    [Fact]
    public void the_settings_switch_music_and_sound_effects_and_open_the_pages()
    {
        play.menu();
        var bgm = GameObject.Find("bgm").GetComponent<AudioSource>();
        play.run("tap setting");
        Assert.Equal(new[] { "bgm", "sound" }, new[] { sprite("bgm_button"), sprite("sound_button") });
        play.run("tap bgm_button");
        // Each switch saves 1 when off and 0 when on, the same reading the splash test relies on;
        // turning music off also mutes bgm.
        Assert.Equal((false, true, "no_bgm", 1), (data.bgm, bgm.mute, sprite("bgm_button"), PlayerPrefs.GetInt("bgm")));
        play.run("tap bgm_button");
        Assert.Equal((true, false, "bgm", 0), (data.bgm, bgm.mute, sprite("bgm_button"), PlayerPrefs.GetInt("bgm")));
        play.run("tap sound_button");
        Assert.Equal((false, "no_sound", 1), (data.sound_effect, sprite("sound_button"), PlayerPrefs.GetInt("sound_effect")));
        var output = new StringWriter();
        var console = Console.Out;
        Console.SetOut(output);
        // The donate and facebook pages are checked by catching standard output, which should hold
        // an open line for each page's address.
        play.run("tap donate; tap facebook");
        Console.SetOut(console);
        Assert.Contains("open https://www.paypal.me/examplestudio", output.ToString());
        Assert.Contains("open https://www.facebook.com/examplestudio", output.ToString());
        engine.sounds.Clear();
        // With sound effects off, going to skin plays no tap; switching them back on saves 0.
        play.run("tap home; tap skin");
        Assert.Equal("skin_list", Application.loadedLevelName);
        Assert.DoesNotContain("tap", engine.sounds);
        play.run("tap home; tap setting; tap sound_button");
        Assert.Equal((true, "sound", 0), (data.sound_effect, sprite("sound_button"), PlayerPrefs.GetInt("sound_effect")));
    }
}
