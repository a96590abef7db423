/*
 * Handles the per-level countdown and task order. Update ticks the time left and displays it; when
 * time runs out it schedules the game-over screen and hides the crash and vehicle buttons.
 * AssignNextTask shows the tasks one at a time.
 */
using UnityEngine;
using UnityEngine.UI;
public class Level : MonoBehaviour {
	public Text TimeText;
	public int TotalNoTask;
	public GameObject[] TaskList;
	public GameObject FinalDestinationPanel;
	public GameObject Soldier_IN;
	public GameObject Camera_IstPoint;
	public GameObject Camera_LastPoint;
	public GameObject Soldier_Out;

    public GameObject[] ArmyManAsset;
	/// <summary>
	/// Starts at -1 so that the first AssignNextTask shows task 0.
	/// </summary>
	int localActiveTaskNo=-1;

	public float time = 100;
	UIManager ui_manager;
	void Start () 
	{
		ui_manager = FindObjectOfType<UIManager>();
	}
	void Update () 
	{

		if (time > 0) {
						TimeText.text = "Time Left:" +  Mathf.Round (time);
						time -= Time.deltaTime;
				}
				// Once time is out the delayed GameOver is scheduled once and this component is
				// disabled; the Invoke still runs.
				if (time <= 0) {
			ui_manager = FindObjectOfType<UIManager> ();
			Invoke ("delayy", 2f);
			enabled = false;
			ui_manager.crashedImg.SetActive (false);
			ui_manager.vehiclesBtn.SetActive(false);
				}
	}
	public void AssignNextTask()
	{
		localActiveTaskNo++;
		// Past TotalNoTask the counter keeps rising but nothing changes; e.g. with 3 tasks, calls
		// one to three show tasks 0, 1 and 2.
		if(localActiveTaskNo<TotalNoTask)
		{
			TaskList[localActiveTaskNo].SetActive(true);
			// Clears every task, including the one just activated, so only the current task is
			// enabled again below.
			DisableAllTask();
			print("localActiveTask ="+localActiveTaskNo);
			TaskList[localActiveTaskNo].SetActive(true);
		}

		
	}
	public void DisableAllTask()
	{
		for(int i  = 0;i<TaskList.Length;i++)
		{
			TaskList[i].SetActive(false);
		}
	}


	void delayy()
	{
		ui_manager.GameOver ();
	}
}
