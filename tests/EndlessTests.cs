/*
 * Plays the Endless Mode scene that Scenes builds, stepping frames through Scenes and Engine. It
 * checks steering and the track of tiles laid ahead of the player, then a crash and the continue
 * offer that a ready ad allows.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using Xunit;

public class EndlessTests : Play
{
    /// <summary>
    /// Tile copies keep the prefab names Tile0 and Tile1, so the name filter leaves out the moving
    /// obstacle, which is also tagged EndlessEnemy. Prefabs never enter the scene, so only laid
    /// tiles count, nearest z first.
    /// </summary>
    static GameObject[] Tiles() => GameObject.FindGameObjectsWithTag("EndlessEnemy").Where(o => o.name.StartsWith("Tile")).OrderBy(o => o.transform.position.z).ToArray();

    [Fact]
    public void PlayerRunsForwardSteersAndTheTrackIsLaidAhead()
    {
        Enter("Endless Mode");
        Transform player = Scenes.Find("Player").transform;
        Assert.Equal(new[] { 525f, 1067f, 1609f }, Tiles().Select(t => t.transform.position.z));
        Scenes.Swipe(200, 0);
        Scenes.Swipe(0, 200);
        Vector3 before = player.position;
        Scenes.Wait(1);
        // After a right swipe and an up swipe, the test expects 60 frames to move the player 5
        // sideways, 5 up and 60 forward.
        Assert.Equal(new Vector3(5, 5, 60), player.position - before);
        for (int laid = 1; laid <= 6; laid++)
        {
            // The player is put one unit past the boundary 525 + 542 × laid; one frame later the
            // oldest tile kept sits on that boundary.
            player.position = new Vector3(0, 100, 525 + 542 * laid + 1);
            Engine.Step(Scenes.Frame);
            GameObject[] tiles = Tiles();
            Assert.Equal(525 + 542 * laid, tiles[0].transform.position.z);
            Assert.Equal(3, tiles.Length);
            Assert.NotEqual(tiles[1].name, tiles[2].name);
        }
        StartSpawner spawner = Object.FindObjectOfType<StartSpawner>();
        spawner.tilePrefabs = new[] { spawner.tilePrefabs[1] };
        player.position += new Vector3(0, 0, 542);
        Engine.Step(Scenes.Frame);
        Assert.Equal(spawner.tilePrefabs[0].name, Tiles()[2].name);
    }

    [Fact]
    public void CrashEndsTheRunAndOffersToContinueASecondLaterWhenAnAdIsReady()
    {
        Enter("Endless Mode");
        // Running straight at 60 a second from z 0 reaches the first tile, whose front is at 520,
        // in about 8.7 seconds.
        Scenes.Wait(9);
        Assert.Equal(1, Find<AudioSource>("Main Camera").plays);
        Assert.False(Find<MeshRenderer>("Player").enabled);
        Assert.False(Find<PlayerMovmentEndlessMode>("Player").enabled);
        Assert.NotNull(Object.FindObjectOfType<Destry>());
        Assert.True(Scenes.Find("GameOverPanel").activeSelf);
        Assert.False(Scenes.Find("Continue").activeSelf);
        Scenes.Wait(1);
        Assert.True(Scenes.Find("AdsPanel").activeSelf);
        Assert.True(Scenes.Find("Continue").activeSelf);
        PlayerPrefs.SetInt("AdsOff", 1);
        Advertisement.initialized = false;
        Scenes.Press("StartLevelAgain");
        Assert.Equal("Endless Mode", SceneManager.GetActiveScene().name);
        Assert.False(Scenes.Find("GameOverPanel").activeSelf);
        Scenes.Wait(10);
        Assert.True(Scenes.Find("GameOverPanel").activeSelf);
        Assert.False(Scenes.Find("AdsPanel").activeSelf);
    }
}
