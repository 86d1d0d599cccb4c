// The daily reward, reading the time from the time page replacement that play starts.
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class reward_tests
{
    static every_day_reward reward => GameObject.Find("reward").GetComponent<every_day_reward>();

    // Runs frames in real time until the condition holds, as the time page answers over the loopback.
    static void until(Func<bool> done)
    {
        for (int i = 0; i < 100 && !done(); i++)
        {
            play.run("wait 0.1");
            Thread.Sleep(20);
        }
        Assert.True(done());
    }

    [Fact]
    public void the_first_reward_pays_50_stores_the_claim_and_then_the_label_counts_down()
    {
        play.menu();
        play.run("tap reward");
        until(() => play.text("next_reward_time") == "Tap to get Reward Now" && reward.minute != null);
        var now = DateTime.Now;
        play.run("tap reward_button");
        Assert.Equal(50, PlayerPrefs.GetInt("coin"));
        Assert.Equal("50", play.text("coin"));
        Assert.Equal((now.Year, now.Month, now.Day), (PlayerPrefs.GetInt("last_year"), PlayerPrefs.GetInt("last__month"), PlayerPrefs.GetInt("last__day")));
        Assert.InRange(now.Hour * 3600 + now.Minute * 60 + now.Second - (PlayerPrefs.GetInt("last_hour") * 3600 + PlayerPrefs.GetInt("last_minute") * 60 + PlayerPrefs.GetInt("last_second")), -2, 2);
        Assert.Equal(1, Advertisement.shown);
        Assert.Null(GameObject.Find("reward_button"));
        until(() => play.text("next_reward_time").StartsWith("Next reward: 23:59:"));
        Assert.Equal(0, engine.errors);
    }

    [Theory]
    [InlineData(2, 11, 12, 3, 150)] // the next day goes on with the streak
    [InlineData(2, 11, 10, 1, 50)] // a gap of more than a day starts it again
    [InlineData(2, 10, 12, 1, 50)] // so does a gap of a month and a day
    [InlineData(6, 11, 12, 1, 350)] // day 7 pays 350 and stores the streak as 1
    public void a_later_claim_pays_50_times_the_streak_day(int streak, int last_month, int last_day, int stored, int paid)
    {
        play.menu();
        PlayerPrefs.SetInt("log_in_day", streak);
        PlayerPrefs.SetInt("last__month", last_month);
        PlayerPrefs.SetInt("last__day", last_day);
        play.run("tap reward; wait 0.05");
        (reward.year, reward.month, reward.day, reward.hour, reward.minute, reward.second) = ("2026", "11", "13", "9", "30", "0");
        reward.get_reward();
        Assert.Equal(paid, PlayerPrefs.GetInt("coin"));
        Assert.Equal(stored, PlayerPrefs.GetInt("log_in_day"));
        Assert.Equal(13, PlayerPrefs.GetInt("last__day"));
        reward.get_reward();
        Assert.Equal(paid, PlayerPrefs.GetInt("coin"));
        Assert.Equal(2, Advertisement.shown);
    }

    [Fact]
    public void the_countdown_is_a_day_less_the_time_since_the_claim_and_a_full_day_later_claims_reopen()
    {
        play.menu();
        foreach (var (key, value) in new[] { ("last_year", 2026), ("last__month", 11), ("last__day", 12), ("last_hour", 9), ("last_minute", 30), ("last_second", 40), ("unable_to_get_reward", 1) })
            PlayerPrefs.SetInt(key, value);
        play.run("tap reward; wait 0.05");
        (reward.year, reward.month, reward.day, reward.hour, reward.minute, reward.second) = ("2026", "11", "12", "10", "10", "20");
        reward.next_reward_text();
        Assert.Equal("Next reward: 23:20:19", play.text("next_reward_time"));
        (reward.day, reward.hour, reward.minute, reward.second) = ("13", "9", "30", "40");
        reward.next_reward_text();
        Assert.Equal(0, PlayerPrefs.GetInt("unable_to_get_reward"));
    }
}
