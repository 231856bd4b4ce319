/*
 * Steers the level player with swipes while it falls. Left and right swipes set a sideways speed
 * of 5 along x, and up and down swipes set a speed of 5 along z. Each speed is kept until the
 * opposite swipe replaces it. Two CharacterController moves per frame each carry a fall of 30
 * units per second, so the player drops 60 units per second.
 */
using UnityEngine;

public class PlayerMovment : MonoBehaviour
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

        Vector3 Target = transform.position.y * Vector3.forward;
        Vector3 Dif = Target - transform.position;
        Vector3 TowerDir = Dif.normalized;
        Vector3 Treal = Vector3.zero;

        Treal.x = TowerDir.x * -fallpower;

        //UP DOWN
        if (swipe.instance.swipe_up)
        {
            VerticalVelocity = forceup;

        }
        if (swipe.instance.swipe_down)
        {

            VerticalVelocity = -forceup;
        }



        Vector3 Targetup = transform.position.y * Vector3.forward;
        Vector3 Difup = Targetup - transform.position;
        Vector3 TowerDirup = Difup.normalized;
        Vector3 Trealup = Vector3.zero;

        Trealup.z = TowerDirup.z * -fallpowerUP;

        Treal.x = HorzintalVelocity;
        Treal.y = -fallpower;

        Trealup.z = VerticalVelocity;
        Trealup.y = -fallpowerUP;

        // At 60 frames per second, each move drops about 0.5 units, so the two together drop 1
        // unit per frame.
        characterCon.Move(Treal * Time.deltaTime);
        characterCon.Move(Trealup * Time.deltaTime);


    }
}
