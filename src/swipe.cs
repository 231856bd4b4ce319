using UnityEngine;

/// <summary>
/// Turns a drag (a touch reaches the scripts as the mouse) into one of four swipe flags. A flag is
/// raised for one frame only, once the drag passes the dead zone; the movement scripts read them
/// through swipe.instance.
/// </summary>
public class swipe : MonoBehaviour
{
    public static swipe instance;
    public bool swipe_left, swipe_right, swipe_up, swipe_down;
    private const float deadZone = 100f;
    private bool isDraging;
    private Vector3 startTouch;

    private void Awake()
    {
        instance = this;
    }

    // Update is called once per frame
    private void Update()
    {
        swipe_left = swipe_right = swipe_up = swipe_down = false;

        if (Input.GetMouseButtonDown(0))
        {
            isDraging = true;
            startTouch = Input.mousePosition;
        }
        else if (Input.GetMouseButtonUp(0))
        {
            isDraging = false;
        }

        // The larger of the horizontal and vertical movement decides the direction. The drag ends
        // with the swipe, so one drag raises one flag.
        Vector3 swipeDelta = Input.mousePosition - startTouch;
        if (isDraging && swipeDelta.magnitude > deadZone)
        {
            if (Mathf.Abs(swipeDelta.x) > Mathf.Abs(swipeDelta.y))
            {
                swipe_left = swipeDelta.x < 0;
                swipe_right = swipeDelta.x > 0;
            }
            else
            {
                swipe_down = swipeDelta.y < 0;
                swipe_up = swipeDelta.y > 0;
            }
            isDraging = false;
        }
    }
}
