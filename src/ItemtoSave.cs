/*
 * Activates the shop-chosen character and its matching camera, read from the PlayerShop preference
 * at scene start. Values 1 to 9 map to the pair whose suffix is one less, and 1 maps to the
 * unsuffixed PlayerCharacter and Camera. For example, 4 turns on PlayerCharacter3 and Camera3. Any
 * other value activates nothing, and nothing is deactivated here, so a pair already active in the
 * scene stays on.
 */
using UnityEngine;

public class ItemtoSave : MonoBehaviour
{
    public GameObject PlayerCharacter;
    public GameObject PlayerCharacter1;
    public GameObject PlayerCharacter2;
    public GameObject PlayerCharacter3;
    public GameObject PlayerCharacter4;
    public GameObject PlayerCharacter5;
    public GameObject PlayerCharacter6;
    public GameObject PlayerCharacter7;
    public GameObject PlayerCharacter8;

    /// <summary>
    /// Each camera field pairs with the character field of the same suffix and is switched on
    /// together with it.
    /// </summary>
    public GameObject Camera;
    public GameObject Camera1;
    public GameObject Camera2;
    public GameObject Camera3;
    public GameObject Camera4;
    public GameObject Camera5;
    public GameObject Camera6;
    public GameObject Camera7;
    public GameObject Camera8;

    private void Start()
    {
        // GameManager.Awake writes 1 when the key is unset, so a fresh install shows the first
        // character.
        if (PlayerPrefs.GetInt("PlayerShop") == 1)
        {
            PlayerCharacter.SetActive(true);
            Camera.SetActive(true);
            Debug.Log("Player1");
        }

        if (PlayerPrefs.GetInt("PlayerShop") == 2)
        {
            PlayerCharacter1.SetActive(true);
            Camera1.SetActive(true);
            Debug.Log("Player2");
        }

        if (PlayerPrefs.GetInt("PlayerShop") == 3)
        {
            PlayerCharacter2.SetActive(true);
            Camera2.SetActive(true);
            Debug.Log("Player3");
        }
        if (PlayerPrefs.GetInt("PlayerShop") == 4)
        {
            PlayerCharacter3.SetActive(true);
            Camera3.SetActive(true);
            Debug.Log("Player4");
        }

        if (PlayerPrefs.GetInt("PlayerShop") == 5)
        {
            PlayerCharacter4.SetActive(true);
            Camera4.SetActive(true);
            Debug.Log("Player5");
        }

        if (PlayerPrefs.GetInt("PlayerShop") == 6)
        {
            PlayerCharacter5.SetActive(true);
            Camera5.SetActive(true);
            Debug.Log("Player6");
        }

        if (PlayerPrefs.GetInt("PlayerShop") == 7)
        {
            PlayerCharacter6.SetActive(true);
            Camera6.SetActive(true);
            Debug.Log("Player7");
        }

        if (PlayerPrefs.GetInt("PlayerShop") == 8)
        {
            PlayerCharacter7.SetActive(true);
            Camera7.SetActive(true);
            Debug.Log("Player8");
        }

        // This is the highest shop value handled; anything above 9 activates nothing.
        if (PlayerPrefs.GetInt("PlayerShop") == 9)
        {
            PlayerCharacter8.SetActive(true);
            Camera8.SetActive(true);
            Debug.Log("Player9");
        }
    }
}
