/*
 * Cycles the camera background through ten colours set in the inspector, holding each for four
 * seconds and looping forever. Each coroutine sets one colour, waits, then starts the next, and
 * Color_10 starts Color_1 again. Only one link of the chain runs at a time, and a full lap takes
 * 40 seconds. WaitForSeconds counts scaled time, so the cycle halts while Time.timeScale is 0.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ChangeColor : MonoBehaviour
{
    /// <summary>
    /// Taken from the same GameObject in Start, so this script must sit on a Camera.
    /// </summary>
    Camera cam;
    public Color color1;
    public Color color2;
    public Color color3;
    public Color color4;
    public Color color5;
    public Color color6;
    public Color color7;
    public Color color8;
    public Color color9;
    public Color color10;

    // Start is called before the first frame update
    void Start()
    {
        cam = GetComponent<Camera>();
        // The background colour is drawn only when the camera clears to a solid colour, so this is
        // set before the cycle begins.
        cam.clearFlags = CameraClearFlags.SolidColor;
        StartCoroutine(Color_1());
    }

    IEnumerator Color_1()
    {
        cam.backgroundColor = color1;
        yield return new WaitForSeconds(4);
        StartCoroutine(Color_2());
    }

    IEnumerator Color_2()
    {
        cam.backgroundColor = color2;
        yield return new WaitForSeconds(4);
        StartCoroutine(Color_3());
    }
    IEnumerator Color_3()
    {
        cam.backgroundColor = color3;
        yield return new WaitForSeconds(4);
        StartCoroutine(Color_4());
    }

    IEnumerator Color_4()
    {
        cam.backgroundColor = color4;
        yield return new WaitForSeconds(4);
        StartCoroutine(Color_5());
    }

    IEnumerator Color_5()
    {
        cam.backgroundColor = color5;
        yield return new WaitForSeconds(4);
        StartCoroutine(Color_6());
    }

    IEnumerator Color_6()
    {
        cam.backgroundColor = color6;
        yield return new WaitForSeconds(4);
        StartCoroutine(Color_7());
    }

    IEnumerator Color_7()
    {
        cam.backgroundColor = color7;
        yield return new WaitForSeconds(4);
        StartCoroutine(Color_8());
    }

    IEnumerator Color_8()
    {
        cam.backgroundColor = color8;
        yield return new WaitForSeconds(4);
        StartCoroutine(Color_9());
    }

    IEnumerator Color_9()
    {
        cam.backgroundColor = color9;
        yield return new WaitForSeconds(4);
        StartCoroutine(Color_10());
    }

    IEnumerator Color_10()
    {
        cam.backgroundColor = color10;
        yield return new WaitForSeconds(4);
        StartCoroutine(Color_1());
    }
}
