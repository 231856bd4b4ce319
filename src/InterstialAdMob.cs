/*
 * Requests an AdMob interstitial on every second scene start unless ads are off, and shows it as
 * soon as it loads, pausing the game through GameManager first.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class InterstialAdMob : MonoBehaviour
{
    /// <summary>
    /// Static, so it counts starts across scene loads: the values 0, 2 and 4 request an ad, which
    /// means the first, third and fifth starts.
    /// </summary>
    static int GoogleCount = 0;
    public GameObject MenuPanel;

    InterstitialAd interstitial;
    // Start is called before the first frame update
    void Start()
    {
        if (PlayerPrefs.GetInt("AdsOff") != 1)
        {
            if (GoogleCount % 2 == 0)
            {
                RequestGoogleAds();
            }
            GoogleCount++;
        }


    }


    public void RequestGoogleAds()
    {
        string adUnitId = "YOUR_ADMOB_INTERSTITIAL_AD_UNIT_ID";

        interstitial = new InterstitialAd(adUnitId);
        // The ad is shown from the load callback rather than at request time, because it can only
        // be displayed once it has loaded.
        interstitial.OnAdLoaded += (sender, args) => OpenAds();
        interstitial.LoadAd(CreateAdRequest());
    }

    AdRequest CreateAdRequest()
    {
        return new AdRequest.Builder().Build();
    }

    void OpenAds()
    {
        if (interstitial.IsLoaded())
        {
            if (MenuPanel == null)
            {
                Debug.Log("NoPause");
            }
            else
            {
                FindObjectOfType<GameManager>().Pause();
                interstitial.Show();
                Debug.Log("Google Ads Work");
            }

        }
    }

    void OnDestroy()
    {
        // Releases this scene's interstitial; the next scene's Start requests its own.
        if (interstitial != null)
        {
            interstitial.Destroy();
        }
    }

    // Update is called once per frame
    void Update()
    {
       
    }
}
