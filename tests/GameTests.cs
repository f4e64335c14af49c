/*
 * Plays the example's scenes through Program.Run one typed line at a time, as a player would. It
 * checks positions, the star text, Animator parameters and the clip last given to each
 * AudioSource. Load builds a fresh scene and runs one empty frame. Play, PutPlayer and the small
 * readers over Engine.objects are shared by every test.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays a freshly built scene of the example with typed commands, as a player would.
public class GameTests
{
    static void Load(int scene)
    {
        Engine.buildScene = Scenes.Build;
        Engine.Load(scene);
        // Find gives null in scenes that have no Lives object, and the ?. skips those.
        Find("Lives")?.GetComponent<LivesScript>().Reset();
        // Input keeps last frame's keys as its before set. Without this frame, a key held at the
        // end of an earlier test would stop the next press from counting as a GetKeyDown.
        Program.Run("1");
    }

    static void Play(params string[] lines)
    {
        foreach (string line in lines)
        {
            Program.Run(line);
        }
    }

    // Puts the player at x on the floor, through the player's own SavePos and ResetPos.
    static void PutPlayer(float x)
    {
        // Each click runs a frame. SavePos sets the point, ResetPos moves the player there, and
        // SavePos 0 1 0 puts the point back at the start, so a later lost life still returns the
        // player to x 0.
        Play($"click SavePos {x} 1 0", "click ResetPos", "click SavePos 0 1 0");
    }

    static GameObject Find(string name) => Engine.objects.Find(o => o.name == name);
    static Vector3 Player => Find("Player").transform.position;
    static string StarNumber => Find("StarNumber").GetComponent<Text>().text;
    /// <summary>
    /// Throws where the script never set that parameter.
    /// </summary>
    static object Anim(string name, string parameter) => Find(name).GetComponent<Animator>().parameters[parameter];
    /// <summary>
    /// Gives null where the AudioSource never got a clip.
    /// </summary>
    static string Sound(GameObject gameObject) => gameObject.GetComponent<AudioSource>().clip?.name;

    [Fact]
    public void TitleStartsTheLevelOrHowToPlay()
    {
        Load(0);
        Assert.Equal("titleSound", Sound(Find("Title")));
        Play("click StartButton");
        Assert.Equal(1, Engine.scene);
        Load(0);
        Play("click HowToPlayButton");
        Assert.Equal(2, Engine.scene);
    }

    [Theory]
    [InlineData(2, "HowToPlay")]
    [InlineData(4, "GameOver")]
    public void MusicPlaysAndBackReturnsToTheTitle(int scene, string music)
    {
        Load(scene);
        Assert.Equal("titleSound", Sound(Find(music)));
        GameObject back = Find("BackButton");
        Play("click BackButton");
        Assert.Equal("buttonSound", Sound(back));
        Assert.Equal(0, Engine.scene);
    }

    [Fact]
    public void RunBuildsSpeedAndFacesItsWay()
    {
        Load(1);
        Play("30 rightarrow");
        Assert.True(Player.x > 0.5f);
        Assert.True((float)Anim("Player", "Speed") > 2);
        Assert.Equal(5, Find("Player").transform.localScale.x);
        // A turn shows at once: Speed reads -1 and the x scale flips to -5.
        Play("2 a");
        Assert.Equal(-1f, Anim("Player", "Speed"));
        Assert.Equal(-5, Find("Player").transform.localScale.x);
        Play("2 d");
        Assert.Equal(1f, Anim("Player", "Speed"));
        Play("1");
        Assert.Equal(0f, Anim("Player", "Speed"));
    }

    [Fact]
    public void SecondPressGlidesThirdGivesNoLiftLandingResets()
    {
        Load(1);
        Play("1 space");
        Assert.Equal("jumpSound", Sound(Find("Player")));
        Assert.Equal(true, Anim("Player", "InAir"));
        // The keyless lines between presses matter. If two lines in a row held Space, the second
        // line's first frame would find Space in Input's before set and would not count as a
        // press.
        Play("34", "1 space", "60 space");
        Assert.True(Player.y > 4);
        // The third press comes after a frame with nothing held. The top is taken one frame later,
        // and 10 frames after that the player is lower.
        Play("1", "1 space", "1");
        float top = Player.y;
        Play("10");
        Assert.True(Player.y < top);
        Play("90");
        Assert.Equal(1, Player.y, 3);
        Play("1 space", "10");
        Assert.True(Player.y > 2);
    }

    [Fact]
    public void PowerUpGivesAJumpOnEveryPressForTenSeconds()
    {
        Load(1);
        // Walking right from x 39 reaches the PowerUp at x 40.
        PutPlayer(39);
        Play("20 d");
        Assert.Equal("powerUpSound", Sound(Find("Player")));
        Assert.True(ThirdJumpRise() > 0);
        PutPlayer(30);
        // 600 frames are 10 seconds at a sixtieth each, so the power-up has run out.
        Play("600");
        Assert.True(ThirdJumpRise() < 0);
        PutPlayer(39);
        Play("20 d");
        Assert.True(ThirdJumpRise() > 0);
    }

    // How far the player goes up in the 5 frames after a third press of Space.
    static float ThirdJumpRise()
    {
        // Each 30-frame gap releases Space, so every press is a new GetKeyDown, and the rise is
        // measured over the 5 frames after the third.
        Play("1 space", "30", "1 space", "30", "1 space");
        float before = Player.y;
        Play("5");
        return Player.y - before;
    }

    [Theory]
    [InlineData("1", 1)]
    [InlineData("1 leftarrow", -1)]
    public void ShootFiresTheWayThePlayerFaces(string turn, int way)
    {
        Load(1);
        PutPlayer(30);
        // A keyless frame leaves the player facing right, and one frame of the left arrow turns it
        // left. The way parameter is the sign of the shot's lead over the player.
        Play(turn, "1 x");
        Assert.Equal("shootSound", Sound(Find("Player")));
        Assert.Equal(true, Anim("Player", "Shooting"));
        Play("10");
        Assert.True((Find("Projectile(Clone)").transform.position.x - Player.x) * way > 2);
        Play("30");
        Assert.Equal(false, Anim("Player", "Shooting"));
    }

    [Fact]
    public void ProjectileGoesOnTouchingAnythingButThePlayer()
    {
        Load(1);
        Play("1 x", "5");
        Assert.NotNull(Find("Projectile(Clone)"));
        Play("20");
        Assert.Null(Find("Projectile(Clone)"));
        // Both stars, at x 5 and 8, remain after the shot has gone.
        Assert.Equal(2, Engine.objects.FindAll(o => o.name == "Star").Count);
    }

    [Fact]
    public void GolfieWalksTurnsDiesToAShotAndCostsALife()
    {
        Load(1);
        GameObject golfie = Find("Golfie");
        // After 330 frames the golfie has turned, so its x scale is negative, and it is still on
        // the floor at 0.5. The next 60 frames take it left.
        Play("330");
        Assert.Equal(0.5f, golfie.transform.position.y, 3);
        Assert.Equal(-0.3f, golfie.transform.localScale.x);
        float x = golfie.transform.position.x;
        Play("60");
        Assert.True(golfie.transform.position.x < x);
        // The golfie reaches a player 3 units to its left within 120 frames. The hit plays
        // extraLife on the golfie, puts the player at x 0 and leaves 2 lives.
        PutPlayer(x - 3);
        Play("120");
        Assert.Equal("extraLife", Sound(golfie));
        Assert.Equal(0, Player.x, 3);
        Assert.Equal(2f, Anim("Lives", "Lives"));
        PutPlayer(golfie.transform.position.x - 6);
        // From 6 units away one shot kills it, and the removal at the end of that frame makes Find
        // give null.
        Play("1 x", "30");
        Assert.Equal("deathSound", Sound(golfie));
        Assert.Null(Find("Golfie"));
    }

    [Fact]
    public void SpikesPutThePlayerBackAndCostALife()
    {
        Load(1);
        Play("130 d");
        // By the end of 130 frames to the right both stars are collected. PutPlayer then moves the
        // player to x 33, 2 units short of the spikes at 35.
        PutPlayer(33);
        Play("60 d");
        Assert.Equal("extraLife", Sound(Find("Spikes")));
        Assert.True(Player.x < 5);
        Assert.Equal("0", StarNumber);
        Assert.Equal(2f, Anim("Lives", "Lives"));
    }

    [Fact]
    public void ThirdLostLifeLoadsGameOverAndLivesAreThreeAgain()
    {
        Load(1);
        // CollectStar and RemoveLife run on whichever behaviour declares them, one frame each.
        Play("click CollectStar");
        Assert.Equal("1", StarNumber);
        Play("click RemoveLife", "click RemoveLife");
        Assert.Equal("0", StarNumber);
        Assert.Equal(1f, Anim("Lives", "Lives"));
        Play("click RemoveLife");
        Assert.Equal(4, Engine.scene);
        // This is Engine.Load directly, not the test's Load, so no Reset is called, and the count
        // still reads 3.
        Engine.Load(1);
        Assert.Equal(3f, Anim("Lives", "Lives"));
    }

    [Fact]
    public void StarsAreCountedAndRemoved()
    {
        Load(1);
        // 100 frames right reach the star at x 5 and 30 more reach the one at x 8. Both are
        // removed, so Find gives null.
        Play("100 d");
        Assert.Equal("1", StarNumber);
        Play("30 d");
        Assert.Equal("2", StarNumber);
        Assert.Null(Find("Star"));
    }

    [Fact]
    public void WindmillBlowsRedPushesBackAndStopsBlack()
    {
        Load(1);
        PutPlayer(90);
        GameObject windmill = Find("windmill");
        // Waits at most 121 frames, stopping on the frame the windmill starts blowing.
        for (int i = 0; i < 121 && !windmill.GetComponent<windmillScipt>().blowing; i++)
        {
            Play("1");
        }
        Assert.Equal(Color.red, windmill.GetComponent<Renderer>().material.color);
        Assert.Equal("blowSound", Sound(windmill));
        // A jump leaves the floor, and within 10 frames the blow has pushed the player back past x
        // 89.
        Play("1 space", "10");
        Assert.True(Player.x < 89);
        Play("120");
        Assert.Equal(Color.black, windmill.GetComponent<Renderer>().material.color);
    }

    [Theory]
    [InlineData(45, 3.5f, "downarrow")]
    [InlineData(52, 3.25f, "s")]
    public void PlatformsAreJumpedThroughStoodOnAndDroppedThrough(float x, float top, string down)
    {
        Load(1);
        PutPlayer(x);
        // The player jumps up through the platform and lands on its top: 2.5 + 1 = 3.5, or 2.25 +
        // 1 = 3.25 for the small one. The down key drops the player back to the floor at 1.
        Play("1 space", "90");
        Assert.Equal(top, Player.y, 3);
        Play("1 " + down, "90");
        Assert.Equal(1, Player.y, 3);
    }

    [Fact]
    public void CameraStartsAbovePlayerFollowsAndPlaysMusic()
    {
        Load(1);
        Assert.Equal(4.07f, Find("Camera").transform.position.y, 3);
        Assert.Equal("titleSound", Sound(Find("Camera")));
        Play("120 d");
        // After 120 frames right the camera trails: its x lies between 0.5 and half a unit behind
        // the player.
        Assert.InRange(Find("Camera").transform.position.x, 0.5f, Player.x - 0.5f);
    }

    [Fact]
    public void EdgesHoldThePlayerAndFallingCostsALife()
    {
        Load(1);
        PutPlayer(-19);
        Play("60 a");
        // The player is held near x -20 even though the floor goes on to -25.
        Assert.InRange(Player.x, -20.3f, -19.9f);
        Play("60 d");
        PutPlayer(152);
        Play("60 d");
        Assert.InRange(Player.x, 152.2f, 152.6f);
        Play("60 a");
        // x 61.5 is inside the pit between 60 and 63. The fall costs a life and puts the player
        // back at x 0 in the same scene.
        PutPlayer(61.5f);
        Play("120");
        Assert.Equal(1, Engine.scene);
        Assert.InRange(Player.x, -0.1f, 0.1f);
        Assert.Equal(2f, Anim("Lives", "Lives"));
    }

    [Fact]
    public void ShardPlaysTheWinSound()
    {
        Load(1);
        PutPlayer(148);
        Play("60 d");
        Assert.Equal("winSound", Sound(Find("Shard")));
    }

    [Fact]
    public void AddImpactPushesThePlayerAwayFading()
    {
        Load(1);
        // Four numbers: (-1, 0, 0) for the Vector3 and then 30, followed by 30 frames.
        Play("click AddImpact -1 0 0 30", "30");
        float x = Player.x;
        Assert.True(x > 1);
        Play("60");
        // The push fades: over 60 more frames the player goes on, but by less than it had already
        // moved.
        Assert.InRange(Player.x - x, 0.01f, x);
    }

    [Fact]
    public void UnknownKeyOrMethodSkipsTheLine()
    {
        Load(1);
        // Each line fails before any frame runs: an unknown key, an unknown method, and SavePos
        // with one number where three are needed. So the player stays at x 0.
        Play("30 d bogus", "click Bogus", "click SavePos 1");
        Assert.Equal(0, Player.x, 3);
    }
}
