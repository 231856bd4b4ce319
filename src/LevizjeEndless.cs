/*
 * Patrols the Rigidbody through target in order at speed units per second, moving to the next
 * index once it reaches the current one and wrapping after the last.
 */
using UnityEngine;


public class LevizjeEndless : MonoBehaviour
{

    public Transform[] target;
    public float speed;
    int current;

    // Update is called once per frame
    void Update()
    {
        if (transform.position != target[current].position)
        {
            Vector3 pos = Vector3.MoveTowards(transform.position, target[current].position, speed * Time.deltaTime);
            GetComponent<Rigidbody>().MovePosition(pos);
        }
        else current = (current + 1) % target.Length;
    }
}
