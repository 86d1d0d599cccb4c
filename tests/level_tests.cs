// Playing a level: the gameplay jobs in the host's lv1 to lv3.
using UnityEngine;
using Xunit;

public class level_tests
{
    [Fact]
    public void a_level_starts_with_the_head_on_top_and_a_countdown_before_it_moves()
    {
        play.level(1);
        Assert.Equal("001_mother(Clone)", play.head.name);
        Assert.Equal(5.5f, play.head.transform.position.y);
        var start = play.head.transform.position;
        Assert.Equal("3", play.text("ready_text"));
        foreach (var shown in new[] { "3", "2", "1" })
        {
            play.run("wait 1");
            Assert.Equal(shown, play.text("ready_text"));
            Assert.Equal(0f, data.speed);
        }
        Assert.Equal(start.z, play.head.transform.position.z);
        play.run("wait 1");
        Assert.Equal("GO", play.text("ready_text"));
        Assert.Equal(3.5f, data.speed);
        play.run("wait 1");
        Assert.Null(GameObject.Find("ready_text"));
        Assert.True(play.head.transform.position.z > start.z + 3);
        var camera = Camera.main.transform;
        Assert.True((camera.position - play.head.transform.TransformPoint(0, 16, -10)).magnitude < 1);
        Assert.Equal(0, engine.errors);
    }
}
