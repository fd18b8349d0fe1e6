/*
 * Runs a five-screen tutorial through its own temporary camera, hiding the main camera and a
 * background sprite. StartTutorial swaps cameras and shows screen 1. NextTutorialScreen shows one
 * screen and moves the camera to that screen's stored position and angles. Update advances every 6
 * seconds, and going past screen 5 or skipping calls CloseTutorial. CloseTutorial records
 * completion, restores the cameras and destroys the temporary one.
 */
using UnityEngine;

public class TutorialScript : MonoBehaviour
{
    public Save_score saves;

    public GameObject Tutorial;

    public GameObject Screen_1;
    public GameObject Screen_2;
    public GameObject Screen_3;
    public GameObject Screen_4;
    public GameObject Screen_5;


    MainCarScript MCS;

    GameObject TutCam;

    public Vector3 Screen_1_Pos;
    public Vector3 Screen_1_Rot;

    public Vector3 Screen_2_Pos;
    public Vector3 Screen_2_Rot;

    public Vector3 Screen_3_Pos;
    public Vector3 Screen_3_Rot;

    public Vector3 Screen_4_Pos;
    public Vector3 Screen_4_Rot;

    public Vector3 Screen_5_Pos;
    public Vector3 Screen_5_Rot;

    public int AtScreen;

    float TutorialTimer;

    public bool TutorialIsActive;

    int MaxScreens = 5;

    GameObject MCam;

    void Start()
    {
        MCS = GameObject.Find("Car").GetComponent<MainCarScript>();
    }

    public void StartTutorial()
    {
        //Remove Main Camera
        GameObject.Find("UICamera").GetComponent<Camera>().enabled = false;
        // Objects are looked up by name, so UICamera, Main Camera and EEbg must exist in the
        // scene.
        GameObject.Find("Main Camera").GetComponent<Camera>().enabled = false;
        GameObject.Find("EEbg").GetComponent<UISprite>().enabled = false;

        //Use New Camera
        TutCam = new GameObject();
        // The new camera gets no position here, because NextTutorialScreen places it; far clip 80
        // limits drawing to 80 units.
        TutCam.AddComponent<Camera>();
        TutCam.GetComponent<Camera>().farClipPlane = 80;

        //Enable UI again
        GameObject.Find("UICamera").GetComponent<Camera>().enabled = true;

        //Remove Audio listener
        Destroy(TutCam.GetComponent<AudioListener>());


        //Show Tutorial
        Tutorial.SetActive(true);
        //Reset
        AtScreen = 0;
        TutorialTimer = 0;
        TutorialIsActive = true;
        // AtScreen and the timer are reset so a restarted tutorial begins at the start.
        CloseAllScreens();
        NextTutorialScreen(1);
	
    }
    public void CloseTutorial()
    {
        //Save
        PlayerPrefs.SetInt("TutorialFinished",1);


        TutorialIsActive = false;
        saves.Pause = false;

        //Change Camers
        GameObject.Find("UICamera").GetComponent<Camera>().enabled = false;
        GameObject.Find("Main Camera").GetComponent<Camera>().enabled = true;

        //Enable UI
        GameObject.Find("UICamera").GetComponent<Camera>().enabled = true;
        GameObject.Find("EEbg").GetComponent<UISprite>().enabled = true;

        //Remove Cam
        Destroy(TutCam);

        CloseAllScreens();
        Tutorial.SetActive(false);
    }
    public void NextTutorialScreen(int num)
    {
        // With MaxScreens 5, a call with 6 closes the tutorial instead, so left alone the tutorial
        // ends after about 30 seconds.
        AtScreen = num;

        if (AtScreen > MaxScreens)
        {
            CloseTutorial();
        }
        else
        {
            CloseAllScreens();
            if (AtScreen == 1)
            {
                Screen_1.SetActive(true);
            }
            if (AtScreen == 2)
            {
                Screen_2.SetActive(true);
            }
            if (AtScreen == 3)
            {
                Screen_3.SetActive(true);
            }
            if (AtScreen == 4)
            {
                Screen_4.SetActive(true);
            }
            if (AtScreen == 5)
            {
                Screen_5.SetActive(true);
            }

            Debug.Log("Screen_" + AtScreen + "_Pos");
            // Pose values are read by reflection from fields named Screen_N_Pos and Screen_N_Rot,
            // so those fields must stay public under exactly these names.
            TutCam.transform.position = (Vector3)GetType().GetField("Screen_" + AtScreen + "_Pos").GetValue(this);
            TutCam.transform.eulerAngles = (Vector3)GetType().GetField("Screen_" + AtScreen + "_Rot").GetValue(this);
        }
        
    }
    public void SkipTutorial()
    {
        CloseTutorial();
    }
    void CloseAllScreens()
    {
        Screen_1.SetActive(false);
        Screen_2.SetActive(false);
        Screen_3.SetActive(false);
        Screen_4.SetActive(false);
        Screen_5.SetActive(false);
    }
    public void NextTutorial()
    {
        CloseAllScreens();
        NextTutorialScreen(AtScreen + 1);
    }
	// Update is called once per frame
	void Update () {
        if (TutorialIsActive)
        {
            TutorialTimer += Time.deltaTime;

            // NextTutorial does not reset the timer, so after a manual step the next automatic one
            // can come sooner.
            if (TutorialTimer > 6)
            {
                TutorialTimer = 0;
                NextTutorial();
            }
        }
	}
}
