/*
 * Steers the endless-mode player, which flies forward along z rather than falling. Left and right
 * swipes set an x speed of 5, and up and down swipes set a y speed of 5. Each speed stays until
 * the opposite swipe replaces it. The two CharacterController moves each add 30 units per second
 * along z.
 */
using UnityEngine;

public class PlayerMovmentEndlessMode : MonoBehaviour
{
    private float VerticalVelocity;
    private float HorzintalVelocity;
    private const float lane_dinstace = 10f;
    private const float lane_dinstaceUP = 10f;

    CharacterController characterCon;
    private float fallpower = 30;
    private float fallpowerUP = 30;

    float force = 5;

    float forceup = 5;
    void Start()
    {
        characterCon = GetComponent<CharacterController>();
    }

    // Update is called once per frame
    void Update()
    {
        if (swipe.instance.swipe_left)
        {
            HorzintalVelocity = -force;

        }
        if (swipe.instance.swipe_right)
        {

            HorzintalVelocity = force;
        }

            Vector3 target = transform.position.z * Vector3.forward;
            Vector3 dif = target - transform.position;
            Vector3 towerDir = dif.normalized;
            Vector3 treal = Vector3.zero;

            treal.x = towerDir.x * fallpower;

        if (swipe.instance.swipe_up)
        {
            VerticalVelocity = forceup;

        }
        if (swipe.instance.swipe_down)
        {

            VerticalVelocity = -forceup;
        }

        Vector3 targetup = transform.position.z * Vector3.forward;
        Vector3 difup = target - transform.position;
        Vector3 towerDirup = difup.normalized;
        Vector3 trealup = Vector3.zero;

        trealup.y = towerDirup.y * fallpowerUP;



        treal.x = HorzintalVelocity;
        // With trealup.z below, forward speed totals 60 units per second; EndlessModeCollision
        // records the resulting z as the score.
        treal.z = fallpower;
        trealup.y = VerticalVelocity;
        trealup.z = fallpowerUP;

        // Each move is scaled by Time.deltaTime, so speeds are per second and all motion stops
        // while Time.timeScale is 0.
        characterCon.Move(treal * Time.deltaTime);
        characterCon.Move(trealup * Time.deltaTime);


    }
}
