/*
 * Seeds the default character choice on first launch. On each scene start it shows the saved high
 * score and, unless ads are switched off, shows a Unity ad every fifth start plus a bottom banner.
 * It also provides the pause, menu, level-loading and tutorial routing that buttons and other
 * scripts call. PlayerPrefs flags such as tutorial, StartLevelsTut and LevelSaved decide which
 * scene LoadStartScene opens.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using GoogleMobileAds.Api;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Facebook.Unity;

public class GameManager : MonoBehaviour
{
    public GameObject MenuPanel;
    /// <summary>
    /// Static, so it keeps counting across scene loads for the life of the app; each Start with ads
    /// on increments it once.
    /// </summary>
    static int Count = 0;
    public static bool gameispaused;
    BannerView MybannerView;
    Camera myCam;

    public Text Highscore_Score;

    private void Awake()
    {
        // GetInt returns 0 for a missing key, so this runs only on the first launch or after
        // DeletePlayerPrefs. PlayerShop 1 is the value ItemtoSave maps to the first character.
        if (PlayerPrefs.GetInt("StartPlayer") != 1)
        {
            PlayerPrefs.SetInt("PlayerShop", 1);
            PlayerPrefs.SetInt("StartPlayer", 1);
            Debug.Log("Player_1_Choosed");
        }

     }

     private void Start()
    {
        if (Highscore_Score == null)
        {
            Debug.Log("Only for Start");
        }
        else
        {
            // Score is stored as a float distance and shown truncated, so 1234.9 becomes 1234.
            Highscore_Score.text = ((int)PlayerPrefs.GetFloat("Score")).ToString();
        }
        
        myCam = FindObjectOfType<Camera>();
        if (PlayerPrefs.GetInt("AdsOff") != 1)
        {
            Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");
            // Count starts at 0, so the ad is tried on the first start and then on starts 6, 11,
            // 16 and so on.
            if(Count % 5== 0)
            {
                ShowAd();
            }
            Count++;
            ShowGoogleBannerAd();
        }
        else { Debug.Log("There are No Ads because you purchased NOADS"); }
        
    }




    public void ShowAd()
    {
        if (Advertisement.IsReady())
        {
            if (MenuPanel == null)
            {
                Debug.Log("NoPause");
            }
            else
            {
                // Pause sets Time.timeScale to 0 and opens MenuPanel, so play stays frozen until
                // Resume is called.
                Pause();
                Advertisement.Show();
                Debug.Log("Unity Ads Work");
            }
      
        }
    }

    public void ShowGoogleBannerAd()
    {
        string adUnitId = "YOUR_ADMOB_BANNER_AD_UNIT_ID";
        

        MybannerView = new BannerView(adUnitId, AdSize.Banner, AdPosition.Bottom);
        AdRequest request = new AdRequest.Builder().Build();
        MybannerView.LoadAd(request);
    }

    void OnDestroy()
    {
        // Releases this scene's banner; the next scene's Start requests its own.
        if (MybannerView != null)
        {
            MybannerView.Destroy();
        }
    }

    public void PlayeCrashSound()
    {
        myCam.GetComponent<AudioSource>().Play();
    }

    public void Resume()
    {
        MenuPanel.SetActive(false);
        gameispaused = false;
        Time.timeScale = 1f;
    }

    public void Pause()
    {
        MenuPanel.SetActive(true);
        gameispaused = true;
        Time.timeScale = 0f;
    }

    public void Menu()
    {
        // Time.timeScale is global and survives scene loads, so it is reset before leaving a
        // paused game.
        Time.timeScale = 1f;
        SceneManager.LoadScene("Start");
    }

    public void Quit()
    {
        Application.Quit();
    }





    public void LoadStartScene()
    {
        if (PlayerPrefs.GetInt("tutorial") != 1)
        {
            SceneManager.LoadScene("Tutorial");
        }
        else if (PlayerPrefs.GetInt("StartLevelsTut") != 1)
        {
            SceneManager.LoadScene("Level1");
            PlayerPrefs.SetInt("StartLevelsTut", 1);
        }
        else
        {
            // LevelSaved is the build index that PlayerCollision.Start writes when a level opens.
            SceneManager.LoadScene(PlayerPrefs.GetInt("LevelSaved"));
        }

    }

    public void EndlessModeLevel()
    {
        if (PlayerPrefs.GetInt("tutorial") != 1)
        {
            SceneManager.LoadScene("Tutorial");
            // Lets EndTutorial send the player into Endless Mode instead of the level path once
            // the tutorial ends.
            PlayerPrefs.SetInt("Endless_Tutorial_Mode", 1);
        }
        else
        {
            SceneManager.LoadScene("Endless Mode");
        }
        
    }


    public void EndTutorial()
    {
        // The tutorial's end button: marks it done and carries on to where the player was going.
        PlayerPrefs.SetInt("tutorial", 1);
        if (PlayerPrefs.GetInt("Endless_Tutorial_Mode") == 1)
        {
            SceneManager.LoadScene("Endless Mode");
        }
        else
        {
            LoadStartScene();
        }
    }


    public void NextLevel()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
    }


    public void DeletePlayerPrefs()
    {
        // Wipes every key, including the high score, AdsOff and the unlock flags; the next Awake
        // seeds PlayerShop again.
        PlayerPrefs.DeleteAll();
    }

}
