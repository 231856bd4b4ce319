/*
 * Shows the rate prompt on every sixth scene start until the player rates or declines for good,
 * freezing time while it is open. Each button closes the prompt and restores time.
 */
using UnityEngine;
using Facebook.Unity;

public class PopoutRate : MonoBehaviour
{
    public GameObject RateUs;
    /// <summary>
    /// Starts at 1, so the prompt appears on starts 6, 12, 18 and so on.
    /// </summary>
    static int PopoutCount = 1;
    void Start()
    {
        if (PlayerPrefs.GetInt("Pop out") != 1)
        {
            if (PopoutCount %6 == 0)
            {
                RateUs.SetActive(true);
                Time.timeScale =0f;
            }
            PopoutCount++;
        }
       
    }



    public void OpenUrl()
    {
        RateUs.SetActive(false);
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.Ralsarix.Just_Fall&hl=en");
        PlayerPrefs.SetInt("Pop out", 1);
        Time.timeScale = 1f;
        PlayerPrefs.SetInt("UNl_Rate_Game", 1);
        
        
    }

    public void NotNow()
    {
        RateUs.SetActive(false);
        Time.timeScale = 1f;
    }

    public void NoNever()
    {
        RateUs.SetActive(false);
        PlayerPrefs.SetInt("Pop out", 1);
        Time.timeScale = 1f;
    }
}
