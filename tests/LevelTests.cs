/*
 * Drives Level1 and Level2 through swipes, waits and button presses, each a count of 1/60-second
 * frames. It checks steering, character choice, crashes and the ad countdown, finishing and saving
 * levels, unlock triggers, the rewarded video, colour cycles, the explosion's lifetime and moving
 * obstacles.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class LevelTests : Play
{
    [Fact]
    public void SwipesSetSidewaysAndForwardSpeedThatStaysWhileThePlayerFalls()
    {
        Enter("Level1");
        Transform player = Scenes.Find("Player").transform;
        Scenes.Swipe(-200, 0);
        Scenes.Swipe(0, 200);
        // A 60-unit drag stays under the 100-unit dead zone in swipe, so it raises no flag and the
        // -5 a second from the left swipe stays.
        Scenes.Swipe(60, 0);
        Vector3 before = player.position;
        Scenes.Wait(1);
        Assert.Equal(-60, player.position.y - before.y, 2);
        Assert.Equal(-5, player.position.x - before.x, 2);
        Assert.Equal(5, player.position.z - before.z, 2);
    }

    [Fact]
    public void ChosenCharacterAndCameraAreSwitchedOn()
    {
        // With these two saved values the test expects only character and camera 2 switched on.
        PlayerPrefs.SetInt("StartPlayer", 1);
        PlayerPrefs.SetInt("PlayerShop", 3);
        Load("Level1");
        for (int i = 0; i < 9; i++)
        {
            string suffix = i == 0 ? "" : i.ToString();
            Assert.Equal(i == 2, Scenes.Find("PlayerCharacter" + suffix).activeSelf);
            Assert.Equal(i == 2, Scenes.Find("Camera" + suffix).activeSelf);
        }
        PlayerPrefs.SetInt("PlayerShop", 10);
        Load("Level1");
        for (int i = 0; i < 9; i++) Assert.False(Scenes.Find("PlayerCharacter" + (i == 0 ? "" : i.ToString())).activeSelf);
    }

    /// <summary>
    /// The Explosion prefab never enters the scene, so finding a Destry means a copy was made.
    /// </summary>
    static void AssertCrashed()
    {
        Assert.Equal(1, Find<AudioSource>("Main Camera").plays);
        Assert.False(Find<MeshRenderer>("Player").enabled);
        Assert.False(Find<PlayerMovment>("Player").enabled);
        Assert.NotNull(Object.FindObjectOfType<Destry>());
    }

    [Fact]
    public void CrashWithAnAdReadyCountsDownNineToZeroThenGameOver()
    {
        Enter("Level1");
        // Falling 60 a second from y 0 reaches the top of the Enemy box, at -295, in about 4.9
        // seconds.
        Scenes.Wait(5);
        AssertCrashed();
        Assert.True(Scenes.Find("AdsPanel").activeSelf);
        Assert.Equal("9", Find<Text>("TimeShow").text);
        Scenes.Press("Pause");
        Scenes.Wait(3);
        Assert.Equal("9", Find<Text>("TimeShow").text);
        Scenes.Press("Resume");
        // Each second lowers the count by one, and game over comes one second after it shows 0.
        for (int left = 8; left >= 0; left--)
        {
            Scenes.Wait(1);
            Assert.Equal(left.ToString(), Find<Text>("TimeShow").text);
        }
        Assert.False(Scenes.Find("GameOverPanel").activeSelf);
        Scenes.Wait(1);
        Assert.False(Scenes.Find("AdsPanel").activeSelf);
        Assert.True(Scenes.Find("GameOverPanel").activeSelf);
    }

    [Fact]
    public void CrashWithNoAdReadyIsGameOverAtOnce()
    {
        PlayerPrefs.SetInt("AdsOff", 1);
        Load("Level1");
        Scenes.Wait(5);
        AssertCrashed();
        Assert.False(Scenes.Find("AdsPanel").activeSelf);
        Assert.True(Scenes.Find("GameOverPanel").activeSelf);
    }

    [Fact]
    public void ReachingEndOffersTheNextLevelAndEveryStartSavesTheLevel()
    {
        Enter("Level1");
        // Level1 is build index 2 in Scenes.Setup and Level2 is index 3, which NextLevel is
        // expected to load and save.
        Assert.Equal(2, PlayerPrefs.GetInt("LevelSaved"));
        // The early left swipe carries the player clear of both enemies, so it falls to the End
        // box, whose top at -395 it reaches after about 6.6 seconds.
        Scenes.Swipe(-200, 0);
        Scenes.Wait(7);
        Vector3 finished = Scenes.Find("Player").transform.position;
        Assert.True(Scenes.Find("NextLevelPanel").activeSelf);
        Assert.False(Scenes.Find("GameOverPanel").activeSelf);
        Assert.NotNull(Object.FindObjectOfType<Destry>());
        Scenes.Wait(1);
        Assert.Equal(finished, Scenes.Find("Player").transform.position);
        Scenes.Press("NextLevel");
        Assert.Equal(3, SceneManager.GetActiveScene().buildIndex);
        Assert.Equal(3, PlayerPrefs.GetInt("LevelSaved"));
        Scenes.Wait(1);
        Scenes.Press("WaitForNext");
        Assert.Equal("Level2", SceneManager.GetActiveScene().name);
        Assert.False(Scenes.Find("NextLevelPanel").activeSelf);
        // After the one-second wait, only a new run could leave the player within two frames of
        // falling from y 0.
        Assert.InRange(Scenes.Find("Player").transform.position.y, -2, 0);
    }

    [Fact]
    public void UnlockTriggersStoreTheirFlags()
    {
        Enter("Level1");
        foreach (string level in new[] { "Level20", "Level35", "Level50" })
        {
            // Each box is 4 thick, more than the 1 unit fallen per frame, and
            // CharacterController.Move only tests where a move ends, so a thinner box could be
            // passed over.
            GameObject trigger = new GameObject(level) { tag = level };
            trigger.transform.position = new Vector3(0, -50, 0);
            BoxCollider box = trigger.AddComponent<BoxCollider>();
            box.size = new Vector3(100, 4, 100);
            box.isTrigger = true;
        }
        Scenes.Wait(2);
        foreach (string level in new[] { "5", "20", "35", "50" }) Assert.Equal(1, PlayerPrefs.GetInt("UNl_Level_" + level));
        // Triggers are not crashes: the movement script stays on.
        Assert.True(Find<PlayerMovment>("Player").enabled);
    }

    [Fact]
    public void RewardedVideoLoadsTheNextLevelOnlyWhenFinished()
    {
        Load("Level1");
        foreach (ShowResult result in new[] { ShowResult.Skipped, ShowResult.Failed, ShowResult.Finished })
        {
            // Show hands this result to the callback, and the Step then applies any load it asked
            // for.
            Advertisement.result = result;
            Find<BonusAds>("AdsPanel").FreeLives();
            Engine.Step(Scenes.Frame);
            Assert.Equal(result == ShowResult.Finished ? "Level2" : "Level1", SceneManager.GetActiveScene().name);
        }
    }

    [Fact]
    public void BackgroundCyclesTenColoursFourSecondsEachAndFreezesWhilePaused()
    {
        Enter("Level1");
        ChangeColor colours = Find<ChangeColor>("Main Camera");
        Camera camera = Find<Camera>("Main Camera");
        Assert.Equal(CameraClearFlags.SolidColor, camera.clearFlags);
        Scenes.Wait(2);
        for (int i = 1; i <= 11; i++)
        {
            // Wire gives each Color field a distinct red value, so equality identifies the field;
            // an i of 11 checks the wrap from color10 back to color1.
            Assert.Equal(typeof(ChangeColor).GetField("color" + (i == 11 ? 1 : i)).GetValue(colours), camera.backgroundColor);
            Scenes.Wait(4);
        }
        Scenes.Press("Pause");
        Scenes.Wait(10);
        // Pausing at 46 seconds, one step past the wrap, holds color2.
        Assert.Equal(colours.color2, camera.backgroundColor);
    }

    [Fact]
    public void FinalLevelCyclesBackgroundAndObstacleTogetherTwoSecondsEach()
    {
        Enter("Level2");
        FinalLevelColor colours = Find<FinalLevelColor>("Main Camera");
        Camera camera = Find<Camera>("Main Camera");
        Scenes.Wait(1);
        Assert.Equal((colours.color1, colours.color_10), (camera.backgroundColor, colours.ObstacleCol.color));
        Scenes.Wait(2);
        Assert.Equal((colours.color2, colours.color20), (camera.backgroundColor, colours.ObstacleCol.color));
        Scenes.Wait(16);
        // At 19 seconds, which is 1 + 2 × 9, the pair has reached its tenth step.
        Assert.Equal((colours.color10, colours.color100), (camera.backgroundColor, colours.ObstacleCol.color));
        Scenes.Wait(2);
        Assert.Equal((colours.color1, colours.color_10), (camera.backgroundColor, colours.ObstacleCol.color));
    }

    [Fact]
    public void ExplosionIsGoneTwoScaledSecondsAfterItStarts()
    {
        Enter("Level1");
        // The copy enters the scene and wakes, and its Start runs on the next Step.
        GameObject explosion = Object.Instantiate(Scenes.Find("Explosion"), Vector3.zero, default);
        Engine.Step(Scenes.Frame);
        Scenes.Press("Pause");
        Scenes.Wait(3);
        Scenes.Press("Resume");
        Scenes.Wait(1.9f);
        Assert.Same(explosion, Object.FindObjectOfType<Destry>()?.gameObject);
        // The three paused seconds don't count, so the copy outlasts 1.9 resumed seconds and is
        // gone 0.2 later.
        Scenes.Wait(0.2f);
        Assert.Null(Object.FindObjectOfType<Destry>());
    }

    [Fact]
    public void MovingObstaclesGoThroughTheirTargetsAndLoop()
    {
        foreach (string scene in new[] { "Level1", "Endless Mode" })
        {
            Enter(scene);
            MonoBehaviour mover = scene == "Level1" ? Object.FindObjectOfType<Levizje>() : Object.FindObjectOfType<LevizjeEndless>();
            Transform[] targets = (Transform[])mover.GetType().GetField("target").GetValue(mover);
            // A leg takes distance over speed: 10 / 5 in Level1 and 20 / 10 in Endless Mode, two
            // seconds each, starting from the first target.
            float leg = (targets[1].position - targets[0].position).magnitude / (float)mover.GetType().GetField("speed").GetValue(mover);
            Scenes.Wait(leg);
            Assert.Equal(targets[1].position.x, mover.transform.position.x, 0);
            Scenes.Wait(leg);
            Assert.Equal(targets[0].position.x, mover.transform.position.x, 0);
            // After two legs it is back at the first target, so half a leg puts it midway.
            Scenes.Wait(leg / 2);
            Assert.Equal((targets[0].position.x + targets[1].position.x) / 2, mover.transform.position.x, 0);
        }
    }
}
