/*
 * Drives the soldier's trigger logic in a level: entering, staying in and leaving colliders tagged
 * "RingTask" or "FinalDestination" hide and restore markers, count dwell time and hand off to
 * UIManager, the LevelManager's current Level and PlayerController. Start must run first, because
 * every trigger handler uses the references it looks up. A single timer is shared by both tags and
 * is reset on exit from either one.
 */
using UnityEngine;


public class ArmyManCharacter : MonoBehaviour {
	public Animator ArmyCharacter;
	public GameObject[] ListToHidePlaySceneAnim;
	UIManager ui_manager;
	LevelManager levelManager;
	PlayerController playercontroller;
	public GameObject[] modelObjectsList;
	/// <summary>
	/// Cleared after the first ring completion and set again only by Start, so the ring action
	/// fires once per component lifetime.
	/// </summary>
	bool isTriggerOnce =true;
	float timer;
	
	void Start () 
	{
		ui_manager = FindObjectOfType<UIManager>();
		levelManager=FindObjectOfType<LevelManager>();
		playercontroller=FindObjectOfType<PlayerController>();
		isTriggerOnce=true;
		timer=0;
		HideModelObjects();
	}
	void HideModelObjects(){
		for (int i = 0; i < modelObjectsList.Length; i++) {
			modelObjectsList [i].SetActive (false);
		}
	}
	void Update()
	{

            }

	public void EnableFinalDestination(){
		levelManager.currlevel.FinalDestinationPanel.SetActive(true);
	}

	void OnTriggerEnter(Collider coll)
	{
		if (coll.gameObject.tag.Equals ("FinalDestination")) {
			// Child 0 of the trigger is hidden on entry and shown again in OnTriggerExit.
			ui_manager.DelayPopUpShow ("LevelComplete",6);
			coll.gameObject.transform.GetChild (0).gameObject.SetActive (false);
		} 

		if (coll.gameObject.tag.Equals ("RingTask")) {
			coll.gameObject.transform.GetChild (0).gameObject.SetActive (false);
		}
	}

	void OnTriggerStay(Collider coll)
	{
		if (coll.gameObject.tag.Equals ("RingTask")) {
			// Accumulates while the soldier stays inside a ring; the action below fires once the
			// stay passes two seconds of scaled time.
			timer+=Time.deltaTime;
			if (timer>2 && isTriggerOnce) {
				isTriggerOnce = false;
				print ("animation play");
				HideObjects ();
				// Deactivates TaskList slot 1 specifically, so the current Level needs at least
				// two tasks.
				levelManager.currlevel.TaskList [1].SetActive (false);
				timer = 0;
			}
			print ("animation play");
		} 

		if (coll.gameObject.tag.Equals ("FinalDestination")) {
			// Runs on every physics step while the soldier is inside the destination, so
			// Final_Call and the asset hiding repeat instead of happening once.
			playercontroller.Final_Call();
			for (int i = 0; i < levelManager.currlevel.ArmyManAsset.Length; i++) {
				levelManager.currlevel.ArmyManAsset [i].SetActive (false);
			}
		}
	}
    void OnTriggerExit(Collider coll)
	{
		if (coll.gameObject.tag.Equals ("RingTask")) {
			timer=0;
			coll.gameObject.transform.GetChild (0).gameObject.SetActive (true);
		}
		if (coll.gameObject.tag.Equals ("FinalDestination")) {
			coll.gameObject.transform.GetChild (0).gameObject.SetActive (true);
			timer=0;
		}
	}
	void FadeIn()
	{
		ScreenFaderSB.SF_Instance.FadeIn();
		// FadeOut follows two seconds later through Invoke, then opens LevelComplete with no
		// delay.
		Invoke("FadeOut",2f);
	}
	void FadeOut()
	{
		ScreenFaderSB.SF_Instance.FadeOut();
		ui_manager.DelayPopUpShow ("LevelComplete",0);
	}

	void HideObjects()
	{
		for(int i=0;i<ListToHidePlaySceneAnim.Length;i++)
		{
			ListToHidePlaySceneAnim[i].SetActive(false);
		}
	}

}
