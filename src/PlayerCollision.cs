/*
 * Handles the level player's outcomes. It records the current level as the resume point and ends
 * the run on an Enemy hit. When an ad is ready, it offers a 10-second ad panel before game over.
 * It opens the next-level panel on the End hit and sets unlock flags when the player passes tagged
 * trigger zones. Buttons call WaitForNext to retry and NextLevel to advance through GameManager.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Advertisements;
public class PlayerCollision : MonoBehaviour
{
    public PlayerMovment playermov;
    public MeshRenderer skinPlayer;
    public GameObject GameOverPanel;
    public GameObject NextLevelPanel;
    public GameObject Explosion;
    public GameObject WinExplosion;
    public GameObject AdsPanel;
    public Text TimeShow;
    private float TimeLeft;

    private void Start()
    {
         // Runs on every load of a level that has this script, so LevelSaved holds the last such
         // level entered, which GameManager.LoadStartScene reopens.
         PlayerPrefs.SetInt("LevelSaved",SceneManager.GetActiveScene().buildIndex);
         Debug.Log("Level Saved");
    }
    private void OnControllerColliderHit(ControllerColliderHit hit)
    {
        if (hit.collider.tag == "Enemy")
        {
            FindObjectOfType<GameManager>().PlayeCrashSound();
            skinPlayer.enabled = false;
            // Disabling movement stops the Move calls that raise this callback, so no further hits
            // arrive while the player lies still.
            playermov.enabled = false;
            Instantiate(Explosion, transform.position, transform.rotation);
            if (Advertisement.IsReady())
            {
                AdsPanel.SetActive(true);
                // CountDown replaces the ad panel with the game-over panel once its ten seconds
                // run out.
                StartCoroutine(CountDown());

            }
            else
            {
                GameOverPanel.SetActive(true);
            }
            
        }

        if (hit.collider.tag == "End")
        {
            // Only movement is switched off on a win; the mesh stays visible.
            playermov.enabled = false;
            NextLevelPanel.SetActive(true);
            Instantiate(WinExplosion, transform.position, transform.rotation);
        }



    }

    



    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Level5")
        {
            // Each tagged zone sets its own persistent flag; passing the zone again just rewrites
            // 1.
            PlayerPrefs.SetInt("UNl_Level_5", 1);
        }

        if (other.tag == "Level20")
        {
            PlayerPrefs.SetInt("UNl_Level_20", 1);
        }

        if (other.tag == "Level35")
        {
            PlayerPrefs.SetInt("UNl_Level_35", 1);
        }

        if (other.tag == "Level50")
        {
            PlayerPrefs.SetInt("UNl_Level_50", 1);
        }
    }
    public void WaitForNext()
    {
        // Reloads the same level by build index for another try.
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }

    public void NextLevel()
    {
        FindObjectOfType<GameManager>().NextLevel();
    }

    IEnumerator CountDown()
    {
        // Each step sets a value and then decrements it, so the label reads 9, 8 and so on down to
        // 0, one number per second. A final second passes after 0 is shown, ten seconds in all,
        // before StopAdsPanel runs.
        TimeLeft = 10;
        --TimeLeft;
        TimeShow.text = ((int)TimeLeft).ToString();
        yield return new WaitForSeconds(1);
        TimeLeft = 9;
        --TimeLeft;
        TimeShow.text = ((int)TimeLeft).ToString();
        yield return new WaitForSeconds(1);
        TimeLeft = 8;
        --TimeLeft;
        TimeShow.text = ((int)TimeLeft).ToString();
        yield return new WaitForSeconds(1);
        TimeLeft = 7;
        --TimeLeft;
        TimeShow.text = ((int)TimeLeft).ToString();
        yield return new WaitForSeconds(1);
        TimeLeft = 6;
        --TimeLeft;
        TimeShow.text = ((int)TimeLeft).ToString();
        yield return new WaitForSeconds(1);
        TimeLeft = 5;
        --TimeLeft;
        TimeShow.text = ((int)TimeLeft).ToString();
        yield return new WaitForSeconds(1);
        TimeLeft = 4;
        --TimeLeft;
        TimeShow.text = ((int)TimeLeft).ToString();
        yield return new WaitForSeconds(1);
        TimeLeft = 3;
        --TimeLeft;
        TimeShow.text = ((int)TimeLeft).ToString();
        yield return new WaitForSeconds(1);
        TimeLeft = 2;
        --TimeLeft;
        TimeShow.text = ((int)TimeLeft).ToString();
        yield return new WaitForSeconds(1);
        TimeLeft = 1;
        --TimeLeft;
        TimeShow.text = ((int)TimeLeft).ToString();
        yield return new WaitForSeconds(1);
        StopAdsPanel();
    }

    private void StopAdsPanel()
    {
        AdsPanel.SetActive(false);
        GameOverPanel.SetActive(true);
    }



}
