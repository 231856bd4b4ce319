/*
 * Ends an endless run when the player's CharacterController touches an EndlessEnemy. It plays the
 * crash sound, hides and freezes the player, spawns an explosion, records the best distance and
 * shows the game-over panel. One second later it shows the ad-continue panels if an ad is ready.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class EndlessModeCollision : MonoBehaviour
{
    public PlayerMovmentEndlessMode playermov;
    public MeshRenderer skinPlayer;
    public GameObject Explosion;
    public GameObject AdsPanel;
    public GameObject Continue;
    public GameObject GameOverPanel;
    private void OnControllerColliderHit(ControllerColliderHit hit)
    {
        if (hit.collider.tag == "EndlessEnemy")
        {
            FindObjectOfType<GameManager>().PlayeCrashSound();
            skinPlayer.enabled = false;
            // Disabling the movement script stops its Move calls, and those calls are what raise
            // this hit callback.
            playermov.enabled = false;
            Instantiate(Explosion, transform.position, transform.rotation);
            // The distance run is the high score the menu shows, when it beats the stored one.
            if (transform.position.z > PlayerPrefs.GetFloat("Score"))
            {
                PlayerPrefs.SetFloat("Score", transform.position.z);
            }
            GameOverPanel.SetActive(true);
            StartCoroutine(ShowBonusAd());
        }
    }
    /// <summary>
    /// Reloads the current scene by its build index, which starts the run from scratch.
    /// </summary>
    public void StartLevelAgain()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }
    IEnumerator ShowBonusAd()
    {
        yield return new WaitForSeconds(1f);
        if (Advertisement.IsReady())
        {
            AdsPanel.SetActive(true);
            Continue.SetActive(true);
        }      
    }
   
}
