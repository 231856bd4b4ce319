using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Destry : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Removes this object two seconds after Start. The delay uses scaled time, so it does not
        // elapse while the game is paused.
        StartCoroutine(DestroyEplosion());
    }


    IEnumerator DestroyEplosion()
    {
        yield return new WaitForSeconds(2);
        Destroy(gameObject);
    }
}
