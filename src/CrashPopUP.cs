/*
 * Crash pop-up panel that either resumes play or ends the run; both paths hide the panel, set
 * audio volume to full and unpause the audio listener.
 */
using UnityEngine;
using UnityEngine.UI;

public class CrashPopUP : MonoBehaviour
{
    UIManager uiManager;
    public Text msg;
    // Start is called before the first frame update
    void Start()
    {
        
    }

   public void WatchVideoToContinue()
    {
        RestartGame();
    }

    public void MsgChange(string val)
    {
        msg.text = val;
        print("Msg Change");
    }

    public void BackBtn()
    {
        // The UIManager is looked up on each call, not cached when the panel starts.
        uiManager = FindObjectOfType<UIManager>();
        uiManager.GameOver();
        gameObject.SetActive(false);
        AudioListener.volume = 1f;
        AudioListener.pause = false;
    }
    void RestartGame()
    {
        uiManager = FindObjectOfType<UIManager>();
        gameObject.SetActive(false);
        uiManager.crashedImg.SetActive(false);
        // Clearing isKinematic lets physics move the player again.
        FindObjectOfType<PlayerController>().gameObject.GetComponent<Rigidbody>().isKinematic = false;
        uiManager.vehiclesBtn.SetActive(true);
        AudioListener.volume = 1f;
        AudioListener.pause = false;

    }

}
