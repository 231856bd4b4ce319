/*
 * Offers a rewarded video when the player asks for one, and loads the next scene in build order
 * only if the viewer watches it to the end; a skipped or failed view just logs.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class BonusAds : MonoBehaviour
{
    public void FreeLives()
    {
        Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");
        if (Advertisement.IsReady())
        {
           
            // HandleAdResult receives the outcome when the video closes, so any reward waits for
            // that callback.
            var options = new ShowOptions { resultCallback = HandleAdResult };
            Advertisement.Show("rewardedVideo", options);
            
        }
    }


    void HandleAdResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
                break;

            case ShowResult.Skipped:
                Debug.Log("No Reward");
                break;

            case ShowResult.Failed:
                Debug.Log("No Reward");
                break;
        }
    }
}
