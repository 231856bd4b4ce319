/*
 * Runs two looping colour cycles side by side. One steps the camera background through color1 to
 * color10; the other steps the ObstacleCol material through color_10, then color20 to color100.
 * Each coroutine sets one colour, waits two seconds and then starts its successor, and the last of
 * each chain restarts the first, so a lap takes 20 seconds. Both chains start in the same frame
 * with the same step, so background colour N and obstacle colour N change together.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FinalLevelColor : MonoBehaviour
{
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
    /// <summary>
    /// A Material rather than a renderer, so every object drawing with it changes colour at once.
    /// </summary>
    public Material ObstacleCol;
    /// <summary>
    /// First obstacle colour; with color20 to color100 it makes ten steps that pair with color1 to
    /// color10.
    /// </summary>
    public Color color_10;
    public Color color20;
    public Color color30;
    public Color color40;
    public Color color50;
    public Color color60;
    public Color color70;
    public Color color80;
    public Color color90;
    public Color color100;


    // Start is called before the first frame update
    void Start()
    {
        cam = GetComponent<Camera>();
        // Needed so that backgroundColor is what the camera actually clears to.
        cam.clearFlags = CameraClearFlags.SolidColor;
        StartCoroutine(Color_1());
        // Started right after the background chain so the two stay in step; both wait on scaled
        // time, so they pause together while Time.timeScale is 0.
        StartCoroutine(Color_11());
    }

    IEnumerator Color_1()
    {
        // Color_1 to Color_10 each set one background colour and chain to the next, so only one of
        // them is running at any moment.
        cam.backgroundColor = color1;
        yield return new WaitForSeconds(2);
        StartCoroutine(Color_2());
    }

    IEnumerator Color_2()
    {
        cam.backgroundColor = color2;
        yield return new WaitForSeconds(2);
        StartCoroutine(Color_3());
    }
    IEnumerator Color_3()
    {
        cam.backgroundColor = color3;
        yield return new WaitForSeconds(2);
        StartCoroutine(Color_4());
    }

    IEnumerator Color_4()
    {
        cam.backgroundColor = color4;
        yield return new WaitForSeconds(2);
        StartCoroutine(Color_5());
    }

    IEnumerator Color_5()
    {
        cam.backgroundColor = color5;
        yield return new WaitForSeconds(2);
        StartCoroutine(Color_6());
    }

    IEnumerator Color_6()
    {
        cam.backgroundColor = color6;
        yield return new WaitForSeconds(2);
        StartCoroutine(Color_7());
    }

    IEnumerator Color_7()
    {
        cam.backgroundColor = color7;
        yield return new WaitForSeconds(2);
        StartCoroutine(Color_8());
    }

    IEnumerator Color_8()
    {
        cam.backgroundColor = color8;
        yield return new WaitForSeconds(2);
        StartCoroutine(Color_9());
    }

    IEnumerator Color_9()
    {
        cam.backgroundColor = color9;
        yield return new WaitForSeconds(2);
        StartCoroutine(Color_10());
    }

    IEnumerator Color_10()
    {
        cam.backgroundColor = color10;
        yield return new WaitForSeconds(2);
        // Closes the background loop back to color1.
        StartCoroutine(Color_1());
    }

    // add obstacle color
    IEnumerator Color_11()
    {
        ObstacleCol.color = color_10;
        yield return new WaitForSeconds(2);
        StartCoroutine(Color_20());
    }

   
    IEnumerator Color_20()
    {
        ObstacleCol.color = color20;
        yield return new WaitForSeconds(2);
        StartCoroutine(Color_30());
    }
    IEnumerator Color_30()
    {
        ObstacleCol.color = color30;
        yield return new WaitForSeconds(2);
        StartCoroutine(Color_40());
    }

    IEnumerator Color_40()
    {
        ObstacleCol.color = color40;
        yield return new WaitForSeconds(2);
        StartCoroutine(Color_50());
    }

    IEnumerator Color_50()
    {
        ObstacleCol.color = color50;
        yield return new WaitForSeconds(2);
        StartCoroutine(Color_60());
    }

    IEnumerator Color_60()
    {
        ObstacleCol.color = color60;
        yield return new WaitForSeconds(2);
        StartCoroutine(Color_70());
    }

    IEnumerator Color_70()
    {
        ObstacleCol.color = color70;
        yield return new WaitForSeconds(2);
        StartCoroutine(Color_80());
    }

    IEnumerator Color_80()
    {
        ObstacleCol.color = color80;
        yield return new WaitForSeconds(2);
        StartCoroutine(Color_90());
    }

    IEnumerator Color_90()
    {
        ObstacleCol.color = color90;
        yield return new WaitForSeconds(2);
        StartCoroutine(Color_100());
    }

    IEnumerator Color_100()
    {
        ObstacleCol.color = color100;
        yield return new WaitForSeconds(2);
        // Closes the obstacle loop back to color_10, the colour Color_11 sets.
        StartCoroutine(Color_11());
    }





}
