// Playing a level in the host's lv1 to lv3.
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

/// <summary>
/// Each test starts a level with play.level or play.level_going, drives it with play.run command
/// strings such as "wait 0.5", "key a" or "tap restart", and checks the scene, the shared data
/// fields, PlayerPrefs and the engine's sound list and error count.
/// </summary>
public class level_tests
{
    /// <summary>
    /// Both helpers look the object up again on every use, so after a restart they give the new
    /// head or pickup, not the destroyed one.
    /// </summary>
    static Transform head => play.head.transform;
    static GameObject pickup(string tag) => play.pickups(tag)[0];

    [Fact]
    public void a_level_starts_with_the_head_on_top_and_a_countdown_before_it_moves()
    {
        play.level(1);
        Assert.Equal("001_mother(Clone)", play.head.name);
        Assert.Equal(5.5f, head.position.y);
        var start = head.position;
        Assert.Equal("3", play.text("ready_text"));
        // The text is read after each one-second wait: still 3 at one second, then 2 and 1, so GO
        // comes only at four seconds. That is why other tests wait 4.2 after a restart before the
        // head moves.
        foreach (var shown in new[] { "3", "2", "1" })
        {
            play.run("wait 1");
            Assert.Equal(shown, play.text("ready_text"));
            Assert.Equal(0f, data.speed);
        }
        Assert.Equal(start.z, head.position.z);
        play.run("wait 1");
        Assert.Equal("GO", play.text("ready_text"));
        Assert.Equal(3.5f, data.speed);
        play.run("wait 1");
        Assert.Null(GameObject.Find("ready_text"));
        // One second at 3.5 units a second moves the head about 3.5 along z, which clears the 3
        // checked here.
        Assert.True(head.position.z > start.z + 3);
        // The camera follows the head at its local point (0, 16, -10), within one unit.
        Assert.True((Camera.main.transform.position - head.TransformPoint(0, 16, -10)).magnitude < 1);
        Assert.Equal(0, engine.errors);
    }

    [Fact]
    public void the_head_moves_at_its_speed_and_turns_a_quarter_with_keys_swipes_and_buttons()
    {
        play.level_going(1);
        var before = head.position;
        play.run("wait 0.5");
        // Half a second at speed 3.5 gives 0.5 × 3.5 = 1.75; the last argument compares to one
        // decimal place.
        Assert.Equal(1.75f, (head.position - before).magnitude, 1);
        // Each command turns a quarter from the facing the previous one left: a left turn from
        // forward (+z) faces -x, and a right turn from -x faces +z again, so the expected facings
        // alternate.
        foreach (var (command, forward) in new[] { ("key a", Vector3.left), ("key d", Vector3.forward), ("swipe left", Vector3.left),
            ("swipe right", Vector3.forward), ("tap left", Vector3.left), ("tap right", Vector3.forward) })
        {
            play.run(command);
            play.near(forward, head.forward);
        }
        // Calling right() on game_control with no input command also turns the head: from forward,
        // after one short frame, it faces +x.
        GameObject.Find("game_control").GetComponent<game_control>().right();
        play.run("wait 0.02");
        play.near(Vector3.right, head.forward);
    }

    [Fact]
    public void with_inverse_set_left_and_right_swap_for_keys_swipes_and_buttons()
    {
        play.level_going(1);
        data.inverse = true;
        // With inverse on, a left command turns right: from forward to +x. The swapped right turn
        // then brings the head back to forward.
        foreach (var (command, forward) in new[] { ("key a", Vector3.right), ("key d", Vector3.forward), ("swipe left", Vector3.right),
            ("swipe right", Vector3.forward), ("tap left", Vector3.right) })
        {
            play.run(command);
            play.near(forward, head.forward);
        }
    }

    [Fact]
    public void at_a_wall_the_head_rolls_onto_the_next_face()
    {
        play.level_going(1);
        // The head starts on the top face at y 5.5. After 2.8 seconds it has rolled over the edge
        // and moves down (-y) with z just past 5.5. After 3.3 more seconds it has crossed that
        // face and moves toward -z with y near -5.5.
        play.run("wait 2.8");
        play.near(Vector3.up * -1, head.forward);
        Assert.InRange(head.position.z, 5.5f, 5.6f);
        play.run("wait 3.3");
        play.near(Vector3.forward * -1, head.forward);
        Assert.InRange(head.position.y, -5.6f, -5.5f);
    }

    [Fact]
    public void the_body_keeps_number_plus_one_segments_and_the_oldest_shrinks_away()
    {
        play.level_going(1);
        // Food and coins are cleared so that nothing lengthens the body during the waits.
        play.clear("food", "coin");
        var first = play.tagged("son")[0];
        play.run("wait 0.52");
        var segments = play.tagged("son");
        // After 0.52 seconds exactly number + 1 segments are full size. Among the shrinking ones,
        // the collider stays on only while the scale is above 0.32, and at least one has already
        // lost it.
        Assert.Equal(data.number + 1, segments.Count(s => s.transform.localScale.x == 1));
        foreach (var s in segments.Where(s => s.transform.localScale.x < 1))
            Assert.Equal(s.transform.localScale.x > 0.32f, s.GetComponent<Collider>().enabled);
        Assert.Contains(segments, s => !s.GetComponent<Collider>().enabled);
        // Two more seconds let the first segment shrink away; comparing it to null checks that it
        // has been destroyed.
        play.run("wait 2");
        Assert.True(first == null);
    }

    [Fact]
    public void food_adds_a_point_two_segments_and_speed_and_a_new_food_appears()
    {
        play.level(1);
        Assert.Equal(4, play.tagged("food").Length);
        // Waiting 4.2 seconds lets the countdown end, so the head is moving at 3.5 when it meets
        // the food. The food then gives score X1, number 3 and speed 3.5 + 0.1 = 3.6.
        play.run("wait 4.2");
        var food = pickup("food");
        play.in_the_way(food);
        // The sound list is cleared just before, so the apple sound must come from this pickup.
        engine.sounds.Clear();
        play.run("wait 0.05");
        Assert.True(food == null);
        Assert.Equal("X1", play.text("score"));
        Assert.Equal(3, data.number);
        Assert.Equal(3.6f, data.speed, 4);
        Assert.Contains("apple", engine.sounds);
        var burst = Assert.Single(engine.objects, o => o.name == "break_food(Clone)");
        Assert.Equal(4, play.tagged("food").Length);
        // The break_food burst made by the pickup is gone 1.1 seconds later.
        play.run("wait 1.1");
        Assert.True(burst == null);
    }

    [Fact]
    public void food_met_at_speed_0_stays_and_food_in_a_barrier_or_other_food_is_replaced()
    {
        play.level(1);
        var food = pickup("food");
        // No countdown wait here, so speed is still 0 and the food met stays without scoring. Food
        // moved into the barrier is destroyed and replaced, keeping 4, and two foods put on one
        // spot are both removed, again without score.
        play.in_the_way(food);
        play.run("wait 0.1");
        Assert.False(food == null);
        Assert.Equal(0, data.now_score);
        food.transform.position = GameObject.Find("barrier").transform.position;
        play.run("wait 0.05");
        Assert.True(food == null);
        Assert.Equal(4, play.tagged("food").Length);
        var one = pickup("food");
        var other = play.pickups("food")[1];
        other.transform.position = one.transform.position;
        play.run("wait 0.05");
        Assert.True(one == null && other == null);
        Assert.Equal(0, data.now_score);
    }

    [Theory]
    [InlineData(2, 4, 2, 0)]
    [InlineData(3, 9, 2, 2)]
    public void each_level_spawner_puts_its_food_and_pills_on_the_faces(int level, int food, int speed_pills, int inverse_pills)
    {
        play.level(level);
        Assert.Equal(food, play.tagged("food").Length);
        Assert.Equal(speed_pills, play.tagged("pill_speedup").Length);
        Assert.Equal(inverse_pills, play.tagged("pill").Length);
        Assert.Equal(0, engine.errors);
    }

    [Fact]
    public void a_coin_adds_a_point_and_a_saved_coin_and_another_coin_appears()
    {
        play.level_going(1);
        // Exactly one coin exists before and after the pickup. Taking it gives one point, saves
        // one coin under the coin key and shows 1 in the coin text.
        var coin = Assert.Single(play.tagged("coin"));
        play.in_the_way(coin);
        play.run("wait 0.05");
        Assert.True(coin == null);
        Assert.Equal(1, data.now_score);
        Assert.Equal(1, PlayerPrefs.GetInt("coin"));
        Assert.Equal("1", play.text("coin"));
        Assert.Single(play.tagged("coin"));
    }

    [Fact]
    public void a_coin_in_a_barrier_goes_without_scoring_and_a_restarted_level_has_a_coin_again()
    {
        play.level_going(1);
        var coin = play.tagged("coin")[0];
        // A coin moved into the barrier goes without a point but is replaced. Dying on the barrier
        // and restarting then builds the level again with one coin.
        coin.transform.position = GameObject.Find("barrier").transform.position;
        play.run("wait 0.1");
        Assert.True(coin == null);
        Assert.Equal(0, data.now_score);
        Assert.Single(play.tagged("coin"));
        play.in_the_way(GameObject.Find("barrier"));
        play.run("wait 0.1; tap restart; wait 0.1");
        Assert.Single(play.tagged("coin"));
    }

    [Fact]
    public void a_speed_pill_adds_speed_for_ten_seconds_then_the_saved_speed_comes_back()
    {
        play.level_going(2);
        // Speed reads 3.8 just after the pill and 3.9 after one food. Food and pills are then
        // cleared so nothing else changes speed during the ten seconds, after which it reads 3.8
        // again, so the food's 0.1 is not kept.
        play.in_the_way(pickup("pill_speedup"));
        play.run("wait 0.05");
        Assert.Equal(3.8f, data.speed, 4);
        Assert.Single(play.tagged("pill_speedup"));
        play.in_the_way(pickup("food"));
        play.run("wait 0.05");
        Assert.Equal(3.9f, data.speed, 4);
        play.clear("food", "pill_speedup");
        play.run("wait 10");
        Assert.Equal(3.8f, data.speed, 4);
    }

    [Fact]
    public void in_level_3_a_taken_pill_is_replaced()
    {
        play.level_going(3);
        // In level 3 a taken pill of either kind is replaced, keeping two of each. In level 2, the
        // test above finds only one speed pill left.
        play.in_the_way(pickup("pill_speedup"));
        play.run("wait 0.05");
        Assert.Equal(2, play.tagged("pill_speedup").Length);
        play.in_the_way(pickup("pill"));
        play.run("wait 0.05");
        Assert.Equal(2, play.tagged("pill").Length);
    }

    [Fact]
    public void an_inverse_pill_swaps_the_controls_colours_the_light_and_changes_the_music_for_ten_seconds()
    {
        play.level_going(3);
        var light = GameObject.Find("light").GetComponent<Light>();
        var bgm = GameObject.Find("bgm").GetComponent<AudioSource>();
        var own = light.color;
        play.in_the_way(pickup("pill"));
        // While the pill lasts, inverse is on and the music is pill_inverse. The light colour is
        // read twice 0.02 seconds apart to show it keeps changing, and key a now turns right from
        // forward. Ten seconds later inverse, light colour and music are all back.
        play.run("wait 0.05");
        Assert.True(data.inverse);
        Assert.Equal("pill_inverse", bgm.clip.name);
        var colour = light.color;
        play.run("wait 0.02");
        Assert.NotEqual(colour, light.color);
        play.run("key a");
        play.near(Vector3.right, head.forward);
        play.run("wait 10");
        Assert.False(data.inverse);
        Assert.Equal(own, light.color);
        Assert.Equal("bgm", bgm.clip.name);
    }

    [Fact]
    public void without_sound_effects_the_inverse_pill_leaves_the_music_alone()
    {
        play.level_going(3);
        // With sound_effect off, the very same clip object stays on bgm through the pill's ten
        // seconds.
        data.sound_effect = false;
        var bgm = GameObject.Find("bgm").GetComponent<AudioSource>();
        var clip = bgm.clip;
        play.in_the_way(pickup("pill"));
        play.run("wait 10.1");
        Assert.Same(clip, bgm.clip);
    }

    [Fact]
    public void the_camera_pill_moves_the_camera_to_the_head_and_widens_it_for_ten_seconds()
    {
        play.level_going(1);
        var pill = GameObject.Find("camera_pill");
        play.in_the_way(pill);
        play.run("wait 0.02");
        Assert.True(pill == null);
        Assert.Equal(120f, Camera.main.fieldOfView);
        Assert.True((Camera.main.transform.position - head.position).magnitude < 3);
        // Steps 0.02 seconds at a time, up to 610 frames (12.2 seconds), and stops on the first
        // frame the view is back at 50, so the position check below sees exactly that frame.
        for (int frame = 0; frame < 610 && Camera.main.fieldOfView != 50; frame++) play.run("wait 0.02");
        Assert.Equal(50f, Camera.main.fieldOfView);
        // On the frame the view comes back, the camera stands above and behind the head itself.
        Assert.True((Camera.main.transform.position - head.TransformPoint(0, 25, -20)).magnitude < 1.5f);
        Assert.Equal(0, engine.errors);
    }

    [Fact]
    public void pause_stops_time_and_again_resumes_it()
    {
        play.level_going(1);
        play.run("tap pause_button");
        // The button shows > while paused and II while playing. During a paused second neither the
        // head nor the count of full-size segments changes.
        Assert.Equal(">", play.text("pause_button"));
        var at = head.position;
        int segments = play.tagged("son").Count(s => s.transform.localScale.x == 1);
        play.run("wait 1");
        Assert.Equal(at, head.position);
        Assert.Equal(segments, play.tagged("son").Count(s => s.transform.localScale.x == 1));
        play.run("tap pause_button; wait 0.5");
        Assert.Equal("II", play.text("pause_button"));
        // Half a second after resuming, the head has moved more than 1 along z.
        Assert.True(head.position.z > at.z + 1);
    }

    [Fact]
    public void death_on_a_barrier_keeps_the_best_score_and_opens_the_after_death_panel()
    {
        play.level_going(1);
        // The saved best of 3 is replaced by the current 12, which grades B. Restart reloads lv1
        // with now_score 0, and speed 3.5 returns only after the 4.2-second countdown. A second
        // death followed by home goes to select_project.
        PlayerPrefs.SetInt("lv1_score", 3);
        data.now_score = 12;
        engine.sounds.Clear();
        play.in_the_way(GameObject.Find("barrier"));
        play.run("wait 0.05");
        Assert.Equal(0f, data.speed);
        Assert.Equal(0, data.number);
        Assert.Equal(12, PlayerPrefs.GetInt("lv1_score"));
        Assert.True(GameObject.Find("bgm").GetComponent<AudioSource>().mute);
        Assert.Contains("Gameover", engine.sounds);
        Assert.Equal("X12", play.text("dead_score"));
        Assert.Equal("B", play.text("grade"));
        play.run("tap restart");
        Assert.Equal("lv1", Application.loadedLevelName);
        Assert.Equal(0, data.now_score);
        Assert.Null(GameObject.Find("after_dead(Clone)"));
        play.run("wait 4.2");
        Assert.Equal(3.5f, data.speed);
        play.in_the_way(GameObject.Find("barrier"));
        play.run("wait 0.05; tap home");
        Assert.Equal("select_project", Application.loadedLevelName);
        Assert.Equal(0, engine.errors);
    }

    [Fact]
    public void the_head_dies_on_its_own_body()
    {
        play.level_going(1);
        // Two left turns 0.05 seconds apart point the head back into its own body, which kills it.
        play.run("key a; wait 0.05; key a; wait 0.05");
        Assert.Equal(0f, data.speed);
        Assert.NotNull(GameObject.Find("after_dead(Clone)"));
    }

    [Fact]
    public void deaths_grade_the_score_unlock_level_2_from_20_and_show_the_ad_every_fifth_time()
    {
        play.level_going(1);
        PlayerPrefs.SetInt("lv2_unlock", 0);
        // The rows mark the grade bounds: below 10 is C, 10 to 29 B, 30 to 39 A, 40 and up S, with
        // level 2 unlocking from 20. After these eight deaths one ad has been shown and dead_count
        // is 3, which fits the ad coming on the fifth death and the count starting again.
        foreach (var (score, grade, unlocked) in new[] { (9, "C", 0), (10, "B", 0), (19, "B", 0), (20, "B", 1), (29, "B", 1), (30, "A", 1), (39, "A", 1), (40, "S", 1) })
        {
            data.now_score = score;
            play.in_the_way(GameObject.Find("barrier"));
            play.run("wait 0.05");
            Assert.Equal(grade, play.text("grade"));
            Assert.Equal(unlocked, PlayerPrefs.GetInt("lv2_unlock"));
            play.run("tap restart; wait 4.2");
        }
        Assert.Equal(1, Advertisement.shown);
        Assert.Equal(3, PlayerPrefs.GetInt("dead_count"));
    }

    [Fact]
    public void a_level_2_best_of_30_unlocks_level_3()
    {
        play.level_going(2);
        PlayerPrefs.SetInt("lv3_unlock", 0);
        // A best of 29 leaves level 3 locked and 30 unlocks it; the 30 is also kept as lv2_score.
        foreach (var (score, unlocked) in new[] { (29, 0), (30, 1) })
        {
            data.now_score = score;
            play.in_the_way(GameObject.Find("barrier"));
            play.run("wait 0.05");
            Assert.Equal(unlocked, PlayerPrefs.GetInt("lv3_unlock"));
            play.run("tap restart; wait 4.2");
        }
        Assert.Equal(30, PlayerPrefs.GetInt("lv2_score"));
    }
}
