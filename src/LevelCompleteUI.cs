/*
 * Level-complete panel. On enable it restarts time and notifies the ads manager. On start it
 * awards a star unless the player died, unlocks levels, keeps the best star count and shows the
 * score bonus added to the total.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelCompleteUI : BaseUI {

	public Text levelBonus_lbl,starCollectBonus_lbl, ringBonus_lbl, totalBonus_lbl;
	int  levelBonus=0,starBonus=0, ringBonus=0, totalBonus=0;

	public GameObject doubleBonusBtn;
	public AudioClip scoreCounter_Clip;
	
	void OnEnable()
	{
		Time.timeScale=1;

		if(AdsManager.Instance)
		{
			print("SetCanvas");
			AdsManager.Instance.SetEvent("GameComplete");
		}
		// Odd-numbered levels show the rate-us popup when the ads manager exists.
		if(UIController.SelectedLevel%2==1 && AdsManager.Instance){
			print("ShowRateUsPopUp");
			
			AdsManager.Instance.ShowRateUsPopUp();
		}

	}	

	void Start()
	{
		base.Start();
		if (!UIManager.isPlayerDieOnce) {
			UIController.LevelStar++;
		
					}
		LevelSelection.SetTotalUnlockLevels();

		// Saves the star count only when it beats the stored one for this level.
		if (LevelSelection.GetTotalStarsInEachLevel (UIController.SelectedLevel) < UIController.LevelStar) {
			LevelSelection.SetTotalStarsInEachLevel (UIController.LevelStar);
				}
		UpdateUI ();
	}
	
	void UpdateUI()
	{
		levelBonus = 100;

	
		if(UIManager.isStarCollect)
		{
			starBonus = 50;
		}
		else
		{
			starBonus = 0;
		}
		ringBonus=UIManager.RingCrossingCounter*5;
		// 100 for the level, 50 if the star was collected and 5 per ring crossed; e.g. the star
		// plus 4 rings gives 100+50+20=170, which is added to TotalScore each time Start runs.
		totalBonus = levelBonus + starBonus  + ringBonus;
		
		levelBonus_lbl.text = ""+ levelBonus;
		starCollectBonus_lbl.text = ""+ starBonus;
		ringBonus_lbl.text=""+ringBonus;
		totalBonus_lbl.text = "" + totalBonus;
		Constants.AddTotalScore(totalBonus);
	}
	
	public void NextPressed()
	{
		Time.timeScale = 1;
		Home();
	}
}
