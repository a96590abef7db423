/*
 * Drives the player vehicle's part in a level from Unity physics callbacks. Hitting a hurdle
 * crashes the vehicle, trigger rings start tasks, the final destination ends the level, and stars
 * and green pointers raise static counters. While the player stays in the paint ring, Update fills
 * a progress bar; once it is full, the rigidbody freezes and a timed chain of fades and cutscene
 * objects begins. Each timed step is scheduled with Invoke using the method name as a string, so
 * renaming a target method silently stops it from running. Update also turns arrowPointer toward a
 * TargetTask-tagged object, or toward the FinalDestination one when there is none.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerController : MonoBehaviour {

    private UIManager ui_manager;
    private SoundController soundController;
    private LevelManager levelManager;
    public GameObject starParticlesEffect;
    private CharacterBehaviour charactercontrol;
    public Image progressbarchild;
    public GameObject progressbarparent;
    public GameObject blast;
    bool isprogressbarstart=false;
    ScreenFaderSB screenFader;
    HelicopterController helicontrol;
    int followCounter;
    bool isParkingStart;
    bool Movementchk;
    bool Movementchk2;

    void Start () {
     
        followCounter = 0;
        ui_manager=FindObjectOfType<UIManager>();
        levelManager=FindObjectOfType<LevelManager>();
        soundController=FindObjectOfType<SoundController>();
        screenFader = FindObjectOfType<ScreenFaderSB>();
        helicontrol = FindObjectOfType<HelicopterController>();
        target = GameObject.FindGameObjectWithTag("TargetTask");
	}

    /// <summary>
    /// The object the arrow points at. It is set to null whenever a task is reached, so Update
    /// searches for the next tagged object on the following frame.
    /// </summary>
    GameObject target = null;
    public GameObject arrowPointer;

    void Update () {
        // The bar grows by 0.01 per frame, not per second, so it fills after 100 frames, about 1.7
        // seconds at 60 frames per second.
        if (isprogressbarstart)
        {
            progressbarchild.fillAmount += 0.01f;print("i am called progressbar");
            if (progressbarchild.fillAmount >= 1)
            {
                isParkingStart = true;ui_manager.TaskTimerShow();
                gameObject.GetComponent<Rigidbody>().isKinematic = true;
                // From this frame, delayyfader_in runs at 1 s and Delay_1stpoint at 1.2 s;
                // OnTriggerExit cancels both if it runs before then.
                Invoke("Delay_1stpoint", 1.2f);Invoke("delayyfader_in", 1f);
                followCounter = 1;
                target = null;
                isprogressbarstart = false;
            }
        }

        if (target != null)
        {
            arrowPointer.transform.LookAt(target.transform);
        }
        else
        {
            // Every frame without a target repeats these tag searches; when neither tag is found,
            // target stays null and the arrow keeps its last direction.
            target = GameObject.FindGameObjectWithTag("TargetTask");
            if (target == null)
            {
                target = GameObject.FindGameObjectWithTag("FinalDestination");
            }
        }
    }

    void OnCollisionEnter(Collision coll)
    {
        // A physical hit ends the run, with game over after 2 s and all audio off after 3 s; a
        // hurdle met as a trigger goes through HurdlesDelay instead.
        if (coll.gameObject.tag.Equals("Hurdles"))
        {
            print("PlayerHit with hurldes");
            blast.SetActive(true);
            // Disabling the Level component on the current level stops its Update, so the level's
            // own logic halts at the crash.
            levelManager.currlevel.GetComponent<Level>().enabled=false;
            progressbarparent.SetActive(false);
            ui_manager = FindObjectOfType<UIManager>();
            Invoke("delayy", 2f);
            gameObject.GetComponent<Rigidbody>().isKinematic = true;
            ui_manager.crashedImg.SetActive(true);
            ui_manager.vehiclesBtn.SetActive(false);
            if (soundController != null)
            {
                soundController.CarCrashSoundPlay();
                soundController.CrashSound();
            }
            // Expects an active object named Sounds, because GameObject.Find does not return
            // missing or inactive objects.
            GameObject.Find("Sounds").SetActive(false);
            Invoke("SoundRemoveDelay", 3f);
        }
    }

    void delayy()
    {
        ui_manager.GameOver();
    }
    void DelayResetCam()
    {
    }
    void SoundRemoveDelay()
    {
        //Sound All Off
         AudioListener.pause = true;
        AudioListener.volume = 0;
    }
    /// <summary>
    /// This first chain uses else-if, so at most one of its branches runs; the checks after it are
    /// independent and can all fire for the same collider.
    /// </summary>
    void OnTriggerEnter(Collider coll)
    {
        if (coll.gameObject.name.Equals("YellowRing_Paint"))
        {
            progressbarparent.SetActive(true);

        }
        else if (coll.gameObject.name.Equals("YellowRing_Lifter"))
        {
            // The lifter and oil rings start the task timer at once and freeze the vehicle; each
            // ring is destroyed after 0.2 s so it cannot trigger again.
            ui_manager.TaskTimerShow();
            gameObject.GetComponent<Rigidbody>().isKinematic = true;
            Invoke("DelayResetCam", 3f);
            target = null;
            Destroy(coll.gameObject, 0.2f);
        }
        else if (coll.gameObject.name.Equals("YellowRing_Oil"))
        {
            ui_manager.TaskTimerShow();
            gameObject.GetComponent<Rigidbody>().isKinematic = true;
            target = null;
            Destroy(coll.gameObject, 0.2f);
        }
        else if (coll.gameObject.tag.Equals("Hurdles"))
        {
            progressbarparent.SetActive(false);
            print("I AM CLLED");
            // A hurdle trigger hides the paint bar and, 1 s later, shows the crash UI and video
            // popup without calling game over.
            Invoke("HurdlesDelay", 1f);         

        }
        if (coll.gameObject.tag.Equals("PaintGate"))
        {
            print("Gate OPen PLz");
        }
        if (coll.gameObject.tag.Equals("WashGate"))
        {
            print("Gate OPen PLz");
        }
        if (coll.gameObject.tag.Equals("FinalDestination"))
        {

            // Level-complete timeline from this moment: fade in at 1 s, DDelay at 1.5 s with its
            // fade out at 3.5 s, popup at 7 s and audio off at 8 s.
            ui_manager.DelayPopUpShow("LevelComplete", 7f);
            Invoke("DDelay", 1.5f);
            Invoke("FadeinDelay", 1f);
            Invoke("SoundRemoveDelay", 8f);
            gameObject.GetComponent<Rigidbody>().isKinematic = true;
            // Deactivating the destination stops a second entry from restarting the timeline.
            coll.gameObject.SetActive(false);
            arrowPointer.SetActive(false);
        }
        if (coll.gameObject.name.Equals("Circle"))
        {
            // The screen fades in now; Delay_second at 1.5 s shows the army assets and fades back
            // out at 2.5 s.
            ScreenFaderSB.SF_Instance.FadeIn();
            Invoke("Delay_second", 1.5f);
            gameObject.GetComponent<Rigidbody>().isKinematic = true;
            Destroy(coll.gameObject);
            if (soundController != null)
            {
                soundController.GreenRingSoundPlay();
            }
        }
        if (coll.gameObject.tag.Equals("GreenPointer"))
        {
            // RingCrossingCounter is static, so the count is shared through UIManager rather than
            // held by this player.
            UIManager.RingCrossingCounter++;
            Destroy(coll.gameObject);
            if (soundController != null)
            {
                soundController.GreenRingSoundPlay();
            }
          
        }
        if (coll.gameObject.tag.Equals("Star"))
        {
            GameObject particles = Instantiate(starParticlesEffect);
            particles.transform.position = coll.gameObject.transform.position;
            // Destroys the star's parent, so every star collider must have a parent transform; the
            // particles are placed from the star's position first.
            Destroy(coll.gameObject.transform.parent.gameObject);
            print("star collide");
            if (soundController != null)
            {
                soundController.StarsSoundPlay();
            }
            // The star total is kept in the static UIController.LevelStar; UIManager.Start resets it
            // for each level.
            UIController.LevelStar++;
            UIManager.isStarCollect = true;
        }
       
    }
    void OnTriggerExit(Collider coll)
    {
        if (coll.gameObject.name.Equals("YellowRing_Paint"))
        {
            progressbarparent.SetActive(false);
            // Resetting the fill means that leaving the paint ring early restarts the bar from
            // empty on the next entry.
            progressbarchild.fillAmount = 0;
            CancelInvoke("Delay_1stpoint");CancelInvoke("delayyfader_in");
        }
        else if (coll.gameObject.name.Equals("YellowRing_Washing"))
        {
            print("YellowRing_Washing");
            ui_manager.istasktimerStart = false;
        }
        else if (coll.gameObject.name.Equals("YellowRing_Lifter"))
        {
            print("YellowLifter");
            ui_manager.istasktimerStart = false;
            // Clearing the parent detaches the vehicle from whatever it was attached to, so it
            // moves on its own again.
            gameObject.transform.parent = null;
            
        }
        // This runs on leaving any trigger; only the progress-bar calls are cancelled, so a pending
        // crash, fade or level-complete call still runs.
        CancelInvoke("Delay_1stpoint");CancelInvoke("delayyfader_in");
        isprogressbarstart = false;
        

    }   
    void OnTriggerStay(Collider coll)
    {
        // Runs on each physics step inside the ring and re-arms isprogressbarstart, so Update
        // keeps filling the bar only while the player stays inside.
        if (coll.gameObject.name.Equals("YellowRing_Paint"))
        {
            progressbarparent.SetActive(true);
            isprogressbarstart = true;
            // fillAmount is clamped at 1, so this exact test matches once the bar is full; clearing
            // isprogressbarstart keeps the full-bar branch in Update from running again.
            if(progressbarchild.fillAmount==1)
            {
                Destroy(coll.gameObject, 0.2f);
                progressbarparent.SetActive(false);
                isprogressbarstart = false;
            }
        }
    }

    /// <summary>
    /// Runs 1.2 s after the bar fills and schedules fade in at 7.2 s, Delaystopcustomer at 7.7 s
    /// and fade out at 8.7 s, counted from the fill.
    /// </summary>
    void Delay_1stpoint()
    {

        Invoke("FadeinDelay", 6f);
        Invoke("Delaystopcustomer", 6.5f);
        Invoke("FadeoutDelay", 7.5f);

        ui_manager.UIGameTotalTask();
        ui_manager.TaskDesciptionPanel(1);
    }
    void Delay_second()
    {
        Invoke("FadeoutDelay", 1f);
        ui_manager.VehicleControlsPanel.SetActive(false) ;
        for (int i = 0; i < levelManager.currlevel.ArmyManAsset.Length;i++)
        {
            levelManager.currlevel.ArmyManAsset[i].SetActive(true);
        }


    }

    /// <summary>
    /// Ends the first-point cutscene by hiding its soldier and camera, fading out 1 s later and
    /// showing the final destination panel; CancelInvoke drops any other pending call to this
    /// method.
    /// </summary>
    void Delaystopcustomer()
    {
        levelManager.currlevel.Soldier_IN.SetActive(false);
        
        levelManager.currlevel.Camera_IstPoint.SetActive(false);
        if (soundController != null)
        {
            soundController.DialogSound(); print("printer");
        }
       
        Invoke("FadeoutDelay", 1f);
        CancelInvoke("Delaystopcustomer");
        levelManager.currlevel.FinalDestinationPanel.SetActive(true);
    }
    /// <summary>
    /// FadeIn raises the fader alpha and covers the screen; the first-point camera and soldier
    /// switch on behind it and are revealed when FadeoutDelay runs 1 s later.
    /// </summary>
    void delayyfader_in()
    {
        
        ScreenFaderSB.SF_Instance.FadeIn();
        levelManager.currlevel.Camera_IstPoint.SetActive(true);
        levelManager.currlevel.Soldier_IN.SetActive(true);
         print("fade in calling");

        Invoke("FadeoutDelay", 1f);
    }
    void DDelay()
    {
        
        levelManager.currlevel.Soldier_Out.SetActive(true);
        levelManager.currlevel.Camera_LastPoint.SetActive(true);
        Invoke("FadeoutDelay", 2f);
    }
    /// <summary>
    /// These wrappers exist so that fades can be scheduled by name through Invoke.
    /// </summary>
    void FadeoutDelay()
    {
        ScreenFaderSB.SF_Instance.FadeOut();
                                            
    }
    void FadeinDelay()
    {
        ScreenFaderSB.SF_Instance.FadeIn();
    }

    /// <summary>
    /// The hurdle-trigger crash looks up UIManager again, shows the video popup and crash image,
    /// and turns all audio off 3 s later.
    /// </summary>
    void HurdlesDelay()
    {
        ui_manager = FindObjectOfType<UIManager>();
        ui_manager.VideoPopUpDelay();
        gameObject.GetComponent<Rigidbody>().isKinematic = true;
        ui_manager.crashedImg.SetActive(true);
        ui_manager.vehiclesBtn.SetActive(false);
        if (soundController != null)
        {
            soundController.CarCrashSoundPlay();
            soundController.CrashSound();
        }
        Invoke("SoundRemoveDelay", 3f);
        
        print("I CLLED");

    }
    /// <summary>
    /// Public entry that runs the same level-complete timeline as reaching FinalDestination,
    /// without deactivating a destination object.
    /// </summary>
    public void Final_Call()
    {
        ui_manager.DelayPopUpShow("LevelComplete", 7f);
        Invoke("DDelay", 1.5f);
        Invoke("FadeinDelay", 1f);
        Invoke("SoundRemoveDelay", 8f);
        gameObject.GetComponent<Rigidbody>().isKinematic = true;
        arrowPointer.SetActive(false);
    }


}
