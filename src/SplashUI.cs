using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SplashUI : MonoBehaviour {

    SoundController soundController;
    public GameObject[] hideObj;
    public Text Loading_txt;
    bool isSceneClicked;
    void Awake()
    {
        // Sets the default control scheme to buttons only on first launch, before Start or any
        // other scene reads it.
        if (!PlayerPrefs.HasKey("VehicleControl"))
            Constants.SetVehicleControl("buttons");
    }

    void Start()
    {
        if (FindObjectOfType<SoundController>() != null)
        {
            soundController = FindObjectOfType<SoundController>();
            soundController.MenuMusicPlay();
        }
        isSceneClicked = false;
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
    }
   public void SceneChange()
    {
        string level = null;
        // Without a "FirstTime" key the player goes straight to mission 1, level 1 of GamePlay and
        // the main menu is skipped; the key is set then, so later launches open the main menu.
        if (!PlayerPrefs.HasKey("FirstTime"))
        {
            level = "GamePlay";
            PlayerPrefs.SetInt("FirstTime", 1);
            UIController.SelectedMissionMode = 1;
            UIController.SelectedLevel = 1;
        }
        else
        {
            level = "MainMenu";
        }

        // The flag guards against repeated taps while LoadScene is running.
        if (!isSceneClicked)
        {
            if (AdsManager.Instance)
            {
                AdsManager.Instance.OnLoading();
            }
            SceneManager.LoadScene(level);
            Loading_txt.text = "Loading...";
            isSceneClicked = true;
        }
    }
}
