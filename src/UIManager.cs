/*
 * Runs the in-level HUD and game flow. Awake finds the LevelManager, and Start resets timeScale
 * and the per-level statics, calls UIGameTotalTask once to assign the first task, starts in-game
 * music and shows the controls popup the first time. TaskTimerShow starts a random countdown, and
 * Update ticks it down while hiding the vehicle controls. When it runs out, Update frees the
 * player's rigidbody, unparents the player and calls UIGameTotalTask to move on. GameOver,
 * LevelComplete and GamePause each set timeScale to 0, show their panel and report to AdsManager.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIManager : MonoBehaviour {

    /// <summary>
    /// Mirrors the PlayerPrefs key "isPlayerDieOnce"; Start clears it only when that key is 0, and
    /// GameOver sets both.
    /// </summary>
    public static bool isPlayerDieOnce=false;

    public GameObject gameOver;
    public GameObject levelComplete;
    public GameObject pause;
    public GameObject controlSettings;
    public GameObject taskTimerPanel;
    public Text gameTotalTask_txt;
    public Text eachTaskTimer_txt;
    
    [HideInInspector]
    public bool istasktimerStart;
    /// <summary>
    /// Seconds left in the current task countdown. TaskTimerShow refills it only when it is at or
    /// below zero, so calling TaskTimerShow mid-countdown continues the countdown rather than
    /// restarting it.
    /// </summary>
    float localtasktimer;

    LevelManager levelManager;
    SoundController soundController;

    public GameObject VehicleControlsPanel;
    public TweenPosition taskDesPanel;
    public Text msgTaskDoing;
    [HideInInspector]
    public string[] TaskDescriptionList_new = new string[]{
    "Hi,\n Hey you're ready for the battle?!\n Oh yea im damn ready to fight our enemy",
    "Hi,\n Hey you're ready for the battle?!\n Oh yea im damn ready to fight our enemy\nI had a great sleep last night and i feel great now....all set",
    "Hi,\n I've got my ammunition done",
    "Hi,\n Craving to get onto the frontline",
    "Hi,\n It is done Captain\n Oh yea im damn ready to fight our enemy" };

    public GameObject crashedImg;
    private PlayerController playerController;

    private bool isGameOver;
    /// <summary>
    /// Starts at -1 because Start's call to UIGameTotalTask raises it to 0 before any task is done.
    /// With TotalNoTask 3, the calls that reach 0, 1 and 2 each assign a task, and the call that
    /// reaches 3 disables all tasks.
    /// </summary>
    private int counterOfTaskDone = -1;

    public static bool isStarCollect;
    public static int RingCrossingCounter;
    public GameObject crashPopUp;
    public GameObject mainCam;
    public GameObject storeUI;
	public GameObject vehiclesBtn;
	public GameObject canvas;
	private GameObject genPopUpObj;
	private void OnEnable()
	{
    }
	/// <summary>
	/// levelManager is found here because Start's first UIGameTotalTask call reads it.
	/// </summary>
	void Awake()
	{
		levelManager = FindObjectOfType<LevelManager>();
		if(AdsManager.Instance) {
			AdsManager.Instance.ShowBanner();
		}
	}
    
    void Start()
    {
        // timeScale is global and outlives scene loads, so the 0 left by pause or game over is
        // undone here.
        Time.timeScale = 1;

        UIGameTotalTask();

        soundController = FindObjectOfType<SoundController>();
        if (soundController != null)
        {
            soundController.IngameMusicPlay();

        }

        playerController = FindObjectOfType<PlayerController>();

        if (PlayerPrefs.GetInt("isPlayerDieOnce") == 0)
        {
            isPlayerDieOnce = false;
        }

        isStarCollect = false;
        RingCrossingCounter = 0;
        UIController.LevelStar = 1;

        ControlsSettingsPopUp();

		if(AdsManager.Instance) {
			AdsManager.Instance.SetCanvas(canvas);
		}
    }
    /// <summary>
    /// Shows the controls popup only while the PlayerPrefs flag is 0, then sets it to 1, so later
    /// levels skip it.
    /// </summary>
    void ControlsSettingsPopUp()
    {
        if (PlayerPrefs.GetInt("ControlsPopUpOnceShow", 0) == 0)
        {
            // This local shadows the field of the same name, so the field keeps referring to the
            // prefab.
            GameObject controlSettings = Instantiate(this.controlSettings);
            controlSettings.transform.SetParent(this.transform, false);
            controlSettings.SetActive(true);
        PlayerPrefs.SetInt("ControlsPopUpOnceShow", 1);
        }
    }

    void Update()
    {
        if(istasktimerStart)
        {
            // Time.deltaTime is scaled, so the countdown stops while timeScale is 0.
            localtasktimer -= Time.deltaTime;

            VehicleControlsPanel.SetActive(false);
            if (localtasktimer<=0)
            {
                // Hands the player back to physics and detaches it from the object it was parented
                // to during the task.
                FindObjectOfType<PlayerController>().GetComponent<Rigidbody>().isKinematic = false;

                if(FindObjectOfType<PlayerController>() != null) {
                    FindObjectOfType<PlayerController>().transform.parent = null;

                }

                istasktimerStart = false;
                taskTimerPanel.SetActive(false);
                UIGameTotalTask();
                VehicleControlsPanel.SetActive(true);
                if (soundController != null)
                {
                    soundController.GreetingSound();
                }
            }
        }
    }

    /// <summary>
    /// Passing 1 slides the panel in with a random message; any other value slides it out.
    /// </summary>
    public void TaskDesciptionPanel(int val)
    {
        if (val == 1)
        {
            taskDesPanel.enabled = true;
            taskDesPanel.PlayForward();
          
            // The integer Random.Range excludes its maximum, so the index falls within 0 to
            // Length-1.
            msgTaskDoing.text = TaskDescriptionList_new[Random.Range(0, TaskDescriptionList_new.Length)];
        }
        else
        {
            taskDesPanel.enabled = true;
            taskDesPanel.PlayReverse();
        }
    }

    public void TaskTimerShow()
    {
        istasktimerStart = true;
        if(localtasktimer<=0)
        {
            // The integer Random.Range excludes 10, so the countdown is a whole number of seconds
            // from 5 to 9.
            localtasktimer = Random.Range(5, 10);
        }
        print("CounterOfTaskDone " + counterOfTaskDone);
        taskTimerPanel.SetActive(true);

    }


    /// <summary>
    /// Counts one finished task per call and compares the count with the current level's
    /// TotalNoTask to choose between assigning the next task and disabling all tasks.
    /// </summary>
    public void UIGameTotalTask()
    {
        
        counterOfTaskDone++;
        print("*********task done " + counterOfTaskDone);
        print("!!!!!!!!!!!!!levelManager.currlevel.TotalNoTask " + levelManager.currlevel.TotalNoTask);

        if (counterOfTaskDone == levelManager.currlevel.TotalNoTask)
        {
            levelManager.currlevel.DisableAllTask();
            print("taskcall");
        }
        else
        {
            levelManager.currlevel.AssignNextTask();
        }
    }

    void CurrentTaskMsg(string val)
    {
        print("index = " + counterOfTaskDone);
        
        gameTotalTask_txt.text = string.Empty+val;
        gameTotalTask_txt.color = Color.white;
    }
    /// <summary>
    /// Invoke uses scaled time, so the popup does not appear while timeScale is 0.
    /// </summary>
    public void VideoPopUpDelay()
    {
        Invoke("WatchVideoPopUpShow", 4.0f);
    }
    public void WatchVideoPopUpShow()
    {
        crashPopUp.SetActive(true);
        vehiclesBtn.SetActive(false);
    }

    /// <summary>
    /// val must name a method on this component, since Invoke looks the method up by name.
    /// </summary>
    public void DelayPopUpShow(string val,float timeVal)
    {
        Invoke(val, timeVal);
        print("game win");
    }
	private void InstantiatePopUp(GameObject obj) {
		GameObject PopUpObj = Instantiate(obj);
		PopUpObj.transform.SetParent(this.gameObject.transform, false);
	}
    /// <summary>
    /// Only the first call goes on; later calls return early, so the sound, the PlayerPrefs write
    /// and the ad events happen once per level.
    /// </summary>
    public void GameOver()
    {
        if(!isGameOver) {
			isGameOver = true;
		}
		else {
			return;
		}
		Time.timeScale = 0;
		gameOver.SetActive(true);
		if(soundController != null) {
			soundController.GameOverSound();
		}
		PlayerPrefs.SetInt("isPlayerDieOnce", 1);

		isPlayerDieOnce = true;
		if(AdsManager.Instance != null) {
			AdsManager.Instance.OnGameFail();
			AdsManager.Instance.SetEvent("GameOver");
		}
		print("i am game over");
	}
    /// <summary>
    /// This method has no guard like GameOver's, so each call repeats the ad events and the sound.
    /// </summary>
    public void LevelComplete()
    {
		if(AdsManager.Instance != null) {
			AdsManager.Instance.OnGameComplete();
			AdsManager.Instance.SetEvent("GameComplete");
		}
		Time.timeScale = 0;
        
        levelComplete.SetActive(true);
		if(soundController != null) {
			soundController.LevelCompleteSound();
		}
    }

    /// <summary>
    /// Besides freezing time, this mutes and pauses all audio through AudioListener and hides the
    /// main camera; resuming needs all four of these restored.
    /// </summary>
    public void GamePause()
    {
        if (AdsManager.Instance) {
            AdsManager.Instance.OnGamePause();
            AdsManager.Instance.SetEvent("GamePause");
        }
        AudioListener.volume = 0;
        AudioListener.pause = true;
        MainCamStatus(false);
        Time.timeScale = 0;
        pause.SetActive(true);
    }

    public void MainCamStatus(bool val)
    {
        mainCam.SetActive(val);
    }
}
