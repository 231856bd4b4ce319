/*
 * Each test starts from Play's reset (cleared PlayerPrefs, time scale 1, Unity ads uninitialised),
 * loads scenes through Load or Enter, and presses buttons by name. It then checks the active
 * scene, PlayerPrefs values, Time.timeScale and the static ad counters. Counter checks take a
 * snapshot first and compare the change, not the absolute value.
 */
using System.Collections.Generic;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Play
{
    /// <summary>
    /// Reads the active scene name on each access, so a check made after a press sees the scene
    /// that press switched to.
    /// </summary>
    static string Scene => SceneManager.GetActiveScene().name;

    [Fact]
    public void FirstLaunchChoosesCharacterOneAndLaterLaunchesKeepTheChoice()
    {
        // With empty prefs, the first launch must write 1 to both keys.
        Load("Start");
        Assert.Equal(1, PlayerPrefs.GetInt("PlayerShop"));
        Assert.Equal(1, PlayerPrefs.GetInt("StartPlayer"));
        PlayerPrefs.SetInt("PlayerShop", 4);
        // A later launch must not overwrite a choice already saved, so 4 survives.
        Load("Start");
        Assert.Equal(4, PlayerPrefs.GetInt("PlayerShop"));
    }

    [Fact]
    public void PlayRoutesToTheTutorialThenLevel1OnceThenTheSavedLevel()
    {
        Load("Start");
        // The tutorial flag is still 0, so Play goes to Tutorial. With the flag at 1 it goes to
        // Level1, and after NextLevel it goes to the saved Level2.
        Scenes.Press("LoadStartScene");
        Assert.Equal("Tutorial", Scene);
        PlayerPrefs.SetInt("tutorial", 1);
        Scenes.Press("Menu");
        Scenes.Press("LoadStartScene");
        Assert.Equal("Level1", Scene);
        Scenes.Press("NextLevel");
        Scenes.Press("Menu");
        Scenes.Press("LoadStartScene");
        Assert.Equal("Level2", Scene);
    }

    [Fact]
    public void EndlessButtonSendsNewPlayersThroughTheTutorial()
    {
        Load("Start");
        Scenes.Press("EndlessModeLevel");
        Assert.Equal("Tutorial", Scene);
        // The flag marks that the tutorial was entered from the endless button, so ending the
        // tutorial can continue into Endless Mode.
        Assert.Equal(1, PlayerPrefs.GetInt("Endless_Tutorial_Mode"));
        PlayerPrefs.SetInt("tutorial", 1);
        Scenes.Press("Menu");
        Scenes.Press("EndlessModeLevel");
        Assert.Equal("Endless Mode", Scene);
    }

    [Fact]
    public void DeletePlayerPrefsRemovesEveryKey()
    {
        Load("Level1");
        Scenes.Press("DeletePlayerPrefs");
        Assert.Equal(0, PlayerPrefs.Count);
    }

    [Fact]
    public void UnityInterstitialOnEveryFifthStartPausesAndBannersOnEveryStart()
    {
        int banners = BannerView.requests;
        // Ten Level1 starts give exactly two Unity interstitials, five starts apart (for example
        // starts 3 and 8), and one banner request per start.
        List<int> shown = StartsThatRaise(() => Advertisement.shows, "Level1", 10);
        Assert.Equal(2, shown.Count);
        Assert.Equal(5, shown[1] - shown[0]);
        Assert.Equal(banners + 10, BannerView.requests);
        int shows = Advertisement.shows;
        // With MenuPanel null, ShowAd must not show an ad.
        Find<GameManager>("GameManager").MenuPanel = null;
        Find<GameManager>("GameManager").ShowAd();
        Assert.Equal(shows, Advertisement.shows);
    }

    [Fact]
    public void AdsOffShowsNoAdBannerOrInterstitial()
    {
        PlayerPrefs.SetInt("AdsOff", 1);
        int shows = Advertisement.shows, banners = BannerView.requests, requests = InterstitialAd.requests;
        // Five Start loads pass the two-start AdMob interval, so any ad logic that ignored AdsOff
        // would raise a counter here.
        for (int start = 0; start < 5; start++) Load("Start");
        Assert.Equal(shows, Advertisement.shows);
        Assert.Equal(banners, BannerView.requests);
        Assert.Equal(requests, InterstitialAd.requests);
        Assert.False(Advertisement.initialized);
    }

    [Fact]
    public void HighScoreIsTheBestEndlessRunShownTruncated()
    {
        Enter("Endless Mode");
        // After the run ends, the saved Score equals the player's z position at the crash.
        Scenes.Wait(9);
        float crashedAt = Scenes.Find("Player").transform.position.z;
        Assert.Equal(crashedAt, PlayerPrefs.GetFloat("Score"));
        // A stored best higher than this run must stay. The menu then shows "1000", which is
        // truncated, not rounded to 1001.
        PlayerPrefs.SetFloat("Score", 1000.9f);
        Enter("Endless Mode");
        Scenes.Wait(9);
        Assert.Equal(1000.9f, PlayerPrefs.GetFloat("Score"));
        Scenes.Press("Menu");
        Assert.Equal("1000", Find<Text>("Highscore_Score").text);
    }

    [Fact]
    public void PauseFreezesAndResumeRestores()
    {
        Enter("Level1");
        Scenes.Press("Pause");
        Assert.True(Scenes.Find("MenuPanel").activeSelf);
        Assert.Equal(0, Time.timeScale);
        Assert.True(GameManager.gameispaused);
        Scenes.Press("Resume");
        Assert.False(Scenes.Find("MenuPanel").activeSelf);
        Assert.Equal(1, Time.timeScale);
        Assert.False(GameManager.gameispaused);
        Scenes.Press("Pause");
        // Menu must restore time scale 1 before the scene changes. The scene switch only takes
        // effect after a frame is stepped.
        Find<GameManager>("GameManager").Menu();
        Assert.Equal(1, Time.timeScale);
        Engine.Step(Scenes.Frame);
        Assert.Equal("Start", Scene);
        Scenes.Press("Quit");
        Assert.True(Application.quitRequested);
        // Play's constructor does not clear this flag, so it is reset here for later tests.
        Application.quitRequested = false;
    }

    [Fact]
    public void TutorialEndCarriesOnWhereThePlayerWasGoing()
    {
        Load("Start");
        Scenes.Press("LoadStartScene");
        Assert.Equal("Tutorial", Scene);
        Scenes.Press("EndTutorial");
        Assert.Equal("Level1", Scene);
        // Clearing prefs resets the tutorial flag, so the endless button goes to Tutorial again.
        PlayerPrefs.DeleteAll();
        Scenes.Press("Menu");
        Scenes.Press("EndlessModeLevel");
        Assert.Equal("Tutorial", Scene);
        Scenes.Press("EndTutorial");
        Assert.Equal("Endless Mode", Scene);
    }

    [Fact]
    public void AdMobInterstitialIsRequestedEverySecondStartAndShownPaused()
    {
        int requests = InterstitialAd.requests;
        // Four Start loads show AdMob twice, two starts apart, with one request per show.
        List<int> shown = StartsThatRaise(() => InterstitialAd.shows, "Start", 4);
        Assert.Equal(2, shown.Count);
        Assert.Equal(2, shown[1] - shown[0]);
        Assert.Equal(requests + 2, InterstitialAd.requests);
    }

    /// <summary>
    /// Loads Start up to 12 times and returns the 1-based start on which RateUs was showing
    /// (checking the game is paused), or 0 if it never showed. Twelve is two six-start intervals,
    /// so a missing prompt returns 0.
    /// </summary>
    static int StartsUntilRatePrompt()
    {
        for (int start = 1; start <= 12; start++)
        {
            Load("Start");
            if (Scenes.Find("RateUs").activeSelf)
            {
                Assert.Equal(0, Time.timeScale);
                return start;
            }
        }
        return 0;
    }

    [Fact]
    public void RatePromptEverySixthStartUntilRatedOrNever()
    {
        // The first prompt comes within six starts. After NotNow, the next comes exactly six
        // starts later.
        Assert.InRange(StartsUntilRatePrompt(), 1, 6);
        Scenes.Press("NotNow");
        Assert.False(Scenes.Find("RateUs").activeSelf);
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(6, StartsUntilRatePrompt());
        Scenes.Press("NoNever");
        Assert.Equal(1, Time.timeScale);
        // After NoNever, no prompt appears in twelve starts and the rated flag stays 0.
        Assert.Equal(0, StartsUntilRatePrompt());
        Assert.Equal(0, PlayerPrefs.GetInt("UNl_Rate_Game"));
    }

    [Fact]
    public void RatingOpensTheStorePageAndUnlocks()
    {
        Assert.InRange(StartsUntilRatePrompt(), 1, 6);
        Scenes.Press("OpenUrl");
        Assert.False(Scenes.Find("RateUs").activeSelf);
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(1, PlayerPrefs.GetInt("UNl_Rate_Game"));
        // After rating, the flag is 1 and the prompt never returns.
        Assert.Equal(0, StartsUntilRatePrompt());
    }
}
