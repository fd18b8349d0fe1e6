/*
 * Turns its object with a one-finger drag, pitching around its own x axis and yawing around world
 * y, with each frame's drag clamped to MaxSMoveSpeed. In gameplay scenes it responds only while
 * the car is not on foot and the touch lies in a central screen band. In the CustomizeMenu scene
 * it ignores two bottom corners instead. The ActivateFlashBack and PopOpen flags gate both input
 * and the pitch clamp that follows it.
 */
using UnityEngine;

public class TouchCameraOrbit : MonoBehaviour
{
    private float h;
    private float v;

    public float horozontalSpeed = 1f;
    public float verticalSpeed = 1f;

    /// <summary>
    /// Set in Start from the scene name; it selects the input region and the pitch range.
    /// </summary>
    public bool InCustomizeMenu;

    /// <summary>
    /// Cap in pixels per frame on each axis of the touch delta; with the default 4 and speed 1, one
    /// frame turns at most 4 degrees per axis.
    /// </summary>
    public int MaxSMoveSpeed = 4;

    Vector3 delta = Vector3.zero;
    Vector3 lastPos = Vector3.zero;
    void Start()
    {
        if (Application.loadedLevelName == "CustomizeMenu")
        {
            InCustomizeMenu = true;
        }
    }

    void Update()
    {
        // Because && binds tighter than ||, the block runs only when ActivateFlashBack and PopOpen
        // are both 0 or both 1.
        if (PlayerPrefs.GetInt("ActivateFlashBack") == 0 && PlayerPrefs.GetInt("PopOpen") == 0 || PlayerPrefs.GetInt("ActivateFlashBack") == 1 && PlayerPrefs.GetInt("PopOpen") == 1)
        {
            if (Input.touchCount == 1)
            {
                Touch touch = Input.GetTouch(0);

                if (InCustomizeMenu == false)
                {
                    if (GameObject.Find("Car").GetComponent<MainCarScript>().OnFoot == false)
                    {
                        //GUI check WIDTH
                        if (Input.mousePosition.x > Screen.width / 3.5f)
                        {
                            // The position comes from Input.mousePosition. On a 1280 by 720
                            // screen, the accepted band runs from about 366 to 914 pixels across
                            // and from 240 to 540 pixels up.
                            if (Input.mousePosition.x < Screen.width - Screen.width / 3.5f)
                            {
                                //GUI check HEIGHT
                                if (Input.mousePosition.y > Screen.height / 3)
                                {
                                    if (Input.mousePosition.y < Screen.height - Screen.height / 4)
                                    {
                                        // Even inside the accepted flag pair, drags rotate only
                                        // when PopOpen is 0, so with both flags at 1 the camera is
                                        // only clamped.
                                        if (PlayerPrefs.GetInt("PopOpen") == 0)//check if waiting for tutorial
                                        {
                                            if (touch.phase == TouchPhase.Moved)
                                            {
                                                delta = touch.deltaPosition;

                                                if (delta.y > MaxSMoveSpeed)
                                                {
                                                    delta.y = MaxSMoveSpeed;
                                                }
                                                if (delta.y < -MaxSMoveSpeed)
                                                {
                                                    delta.y = -MaxSMoveSpeed;
                                                }
                                                if (delta.x > MaxSMoveSpeed)
                                                {
                                                    delta.x = MaxSMoveSpeed;
                                                }
                                                if (delta.x < -MaxSMoveSpeed)
                                                {
                                                    delta.x = -MaxSMoveSpeed;
                                                }
                                                h = horozontalSpeed * delta.x;
                                                v = verticalSpeed * delta.y;
                                                // Pitch is applied in local space and yaw in world
                                                // space, so no roll builds up.
                                                transform.Rotate(-v, 0, 0, Space.Self);

                                                transform.Rotate(0, h, 0, Space.World);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Ignored touches are those left of a quarter of the width below 40 percent
                    // height, and those right of about 70 percent below about 29 percent height.
                    // On a 1280-wide screen the right cut-off is 896, because width/4 is
                    // integer-divided before the multiply by 2.8.
                    if (touch.position.x < Screen.width / 4 && touch.position.y < Screen.height / 2.5)//Screen 1
                    {

                    }
                    else if (touch.position.x > Screen.width / 4 * 2.8f && touch.position.y < Screen.height / 3.5f)//Screen 3
                    {

                    }
                    else
                    {
                        if (touch.phase == TouchPhase.Moved)
                        {
                            delta = touch.deltaPosition;

                            if (delta.y > MaxSMoveSpeed)
                            {
                                delta.y = MaxSMoveSpeed;
                            }
                            if (delta.y < -MaxSMoveSpeed)
                            {
                                delta.y = -MaxSMoveSpeed;
                            }
                            if (delta.x > MaxSMoveSpeed)
                            {
                                delta.x = MaxSMoveSpeed;
                            }
                            if (delta.x < -MaxSMoveSpeed)
                            {
                                delta.x = -MaxSMoveSpeed;
                            }
                            h = horozontalSpeed * delta.x;
                            v = verticalSpeed * delta.y;
                            transform.Rotate(-v, 0, 0, Space.Self);

                            transform.Rotate(0, h, 0, Space.World);
                        }
                    }
                }

            }
            // eulerAngles.x reads back in the 0 to 360 range, and out-of-range pitch is reset with
            // roll zeroed: 20 to 88 degrees in gameplay, 10 to 80 in the customize menu.
            if (InCustomizeMenu == false)
            {
                //Camera Limit
                if (transform.rotation.eulerAngles.x < 20)
                {
                    transform.eulerAngles = new Vector3(20, transform.rotation.eulerAngles.y, 0);
                }
                if (transform.rotation.eulerAngles.x > 88)
                {
                    transform.eulerAngles = new Vector3(88, transform.rotation.eulerAngles.y, 0);
                }
            }
            else
            {
                if (transform.rotation.eulerAngles.x < 10)
                {
                    transform.eulerAngles = new Vector3(10, transform.rotation.eulerAngles.y, 0);
                }
                if (transform.rotation.eulerAngles.x > 80)
                {
                    transform.eulerAngles = new Vector3(80, transform.rotation.eulerAngles.y, 0);
                }
            }
        }
    }
}
