/*
 * Runs the lucky-level bonus on a level panel: it finds the next unclaimed lucky level, unlocks
 * the bonus button when the cleared level is that one, awards random gold and marks the bonus
 * claimed. Claims persist in PlayerPrefs under "luckyLevelStatus" plus the index into luckyLevels,
 * so they carry across sessions.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameStatePanel : MonoBehaviour {

	public GameObject ref_HandPointing;
	public AudioClip CoinSound;
	public int[] luckyLevels;
	int selectedLevel;
	int levelStatus;
	int currentLuckyLevel;
	
	
	public Text ref_BonusText;
	public Text ref_bonusMsg;
	public Button ref_Bonus_btn;
	public GameObject ref_congratsPanel;
	public Image ref_Locker;
	public Image ref_inventory;
	public Sprite[] ref_inventorySprites;
	int luckyNo;
	int luckyIndex;
	/// <summary>
	/// updateBonusStatus does nothing unless this is set before Start runs.
	/// </summary>
	public bool isLevelClearState = false;
	
	SoundController soundController;
	
	void setLuckyLevelStatus()
	{
		selectedLevel = UIController.SelectedLevel;
		
		for (int i = 0; i < luckyLevels.Length; i++)
		{
			levelStatus = PlayerPrefs.GetInt("luckyLevelStatus"+i,0);

			// Picks the first unclaimed lucky level at or above the selected level; e.g. with
			// luckyLevels {3, 6, 9}, nothing claimed and level 5 selected, it chooses index 1 and
			// level 6. If none qualifies, luckyIndex keeps its value and the text is left alone.
			if (selectedLevel <= luckyLevels[i] &&  levelStatus == 0)
			{
				luckyIndex = i;
				currentLuckyLevel = luckyLevels [i];
				ref_BonusText.text = "on Level: " + currentLuckyLevel;
				
				updateBonusStatus();
				return;
			}
		}
	}
	
	void updateBonusStatus()
	{
		if (!isLevelClearState)
			return;
		if (selectedLevel == luckyLevels[luckyIndex])
		{
			ref_Bonus_btn.interactable = true;
			if (ref_HandPointing != null)
				ref_HandPointing.SetActive(true);
			if(ref_Locker != null)
				ref_Locker.enabled = false;
		}
	}
	void Start () 
	{
		setLuckyLevelStatus();
		soundController = FindObjectOfType<SoundController>();
	}
	#region Control Handlers
	
	public void openStore()
	{
		FindObjectOfType<UIManager>().storeUI.SetActive(true);
	}
	

	
	
	//Handle Lucky Dip
	public void showRewardPOP()
	{
		// Integer Random.Range excludes the upper bound, so with 4 sprites luckyNo is 1 to 3 and
		// shows sprite luckyNo-1; e.g. 2 shows sprite 1 and adds 150 gold. Only the values 1 to 3
		// add gold.
		luckyNo = Random.Range(1,ref_inventorySprites.Length);
		Debug.Log("HELLO " + luckyNo);
		ref_inventory.sprite = ref_inventorySprites[luckyNo-1];
		
		if (luckyNo == 1)
		{
			ref_bonusMsg.text = "You have been awarded with 100 Gold";
			Constants.AddTotalCash(100);
		}
		else if (luckyNo == 2)
		{
			ref_bonusMsg.text = "You have been awarded with 150 Gold";
			Constants.AddTotalCash(150);
		}
		else if (luckyNo == 3)
		{
			ref_bonusMsg.text = "You have been awarded with 200 Gold";
			Constants.AddTotalCash(200);
		}
		
		ref_congratsPanel.SetActive(true);
	}
	
	
	
	public void disableCongratsPanel()
	{
		PlayerPrefs.SetInt("luckyLevelStatus"+luckyIndex,1);
		luckyIndex++;
		
		// Clamped so the last lucky level stays on display once every earlier one has been
		// claimed.
		if (luckyIndex >= luckyLevels.Length)
		{
			luckyIndex = luckyLevels.Length - 1;
		}
		
		currentLuckyLevel = luckyLevels[luckyIndex];
		ref_BonusText.text = "On Level: " + currentLuckyLevel;
		
		
		ref_Bonus_btn.interactable = false;
		ref_congratsPanel.SetActive(false);
		
		if(ref_HandPointing != null)
			ref_HandPointing.SetActive(false);
		
		if(ref_Locker != null)
			ref_Locker.enabled = true;
		
	}
	#endregion
	// Update is called once per frame
	void Update ()
	{
		
	}
	
	public void bonusClick()
	{
		if(soundController != null) 
		{
			soundController.ButtonSoundPlay();
		}
		// Opens the congratulation panel directly, without drawing or awarding a reward.
		ref_congratsPanel.SetActive(true);
	}
	

}
