using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Play
{
    static string Scene => SceneManager.GetActiveScene().name;

    [Fact]
    public void HighScoreIsTheBestEndlessRunShownTruncated()
    {
        Load("Endless Mode");
        Scenes.Wait(9);
        float crashedAt = Scenes.Find("Player").transform.position.z;
        Assert.Equal(crashedAt, PlayerPrefs.GetFloat("Score"));
        PlayerPrefs.SetFloat("Score", 1000.9f);
        Scenes.Press("StartLevelAgain");
        Scenes.Wait(9);
        Assert.Equal(1000.9f, PlayerPrefs.GetFloat("Score"));
        Scenes.Press("Menu");
        Assert.Equal("1000", Find<Text>("Highscore_Score").text);
    }

    [Fact]
    public void PauseFreezesAndResumeRestores()
    {
        Load("Level1");
        Scenes.Press("Pause");
        Assert.True(Scenes.Find("MenuPanel").activeSelf);
        Assert.Equal(0, Time.timeScale);
        Assert.True(GameManager.gameispaused);
        Scenes.Press("Resume");
        Assert.False(Scenes.Find("MenuPanel").activeSelf);
        Assert.Equal(1, Time.timeScale);
        Assert.False(GameManager.gameispaused);
        Scenes.Press("Pause");
        Scenes.Press("Menu");
        Assert.Equal(1, Time.timeScale);
        Assert.Equal("Start", Scene);
        Scenes.Press("Quit");
        Assert.True(Application.quitRequested);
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
        PlayerPrefs.SetInt("AdsOff", 0);
        int requests = InterstitialAd.requests, shows = InterstitialAd.shows;
        for (int start = 0; start < 2; start++)
        {
            Load("Start");
            if (InterstitialAd.requests > requests) Assert.Equal(0, Time.timeScale);
            Scenes.Press("Resume");
        }
        Assert.Equal(requests + 1, InterstitialAd.requests);
        Assert.Equal(shows + 1, InterstitialAd.shows);
        PlayerPrefs.SetInt("AdsOff", 1);
        for (int start = 0; start < 2; start++) Load("Start");
        Assert.Equal(requests + 1, InterstitialAd.requests);
    }
}
