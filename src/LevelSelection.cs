using UnityEngine;

/// <summary>
/// Level choice of the selected mission mode. Unlocked levels and stars are saved per mission mode.
/// </summary>
public class LevelSelection : MonoBehaviour {

	public const int LevelsInMission = 10;
	public GameObject[] levelLocks;
	public GameObject vehicleSelection_UI;
	SoundController soundController;

	void Start()
	{
		soundController = FindObjectOfType<SoundController>();
	}

	static int GetTotalUnlockLevels()
	{
		return PlayerPrefs.GetInt("UnlockedLevels_Mission" + UIController.SelectedMissionMode, 1);
	}

	/// <summary>
	/// After completing UIController.SelectedLevel the next level of the mission is unlocked; the
	/// count never goes down and stops at the last level.
	/// </summary>
	public static void SetTotalUnlockLevels()
	{
		int next = Mathf.Clamp(UIController.SelectedLevel + 1, 1, LevelsInMission);
		if(next > GetTotalUnlockLevels())
		{
			PlayerPrefs.SetInt("UnlockedLevels_Mission" + UIController.SelectedMissionMode, next);
		}
	}

	public static int GetTotalStarsInEachLevel(int level)
	{
		return PlayerPrefs.GetInt("Stars_Mission" + UIController.SelectedMissionMode + "_Level" + level, 0);
	}

	public static void SetTotalStarsInEachLevel(int stars)
	{
		PlayerPrefs.SetInt("Stars_Mission" + UIController.SelectedMissionMode + "_Level" + UIController.SelectedLevel, stars);
	}

	public void CheckToUpdateLevelsUnlock()
	{
		int unlocked = GetTotalUnlockLevels();
		for(int i = 0; i < levelLocks.Length; i++)
		{
			levelLocks[i].SetActive(i + 1 > unlocked);
		}
	}

	public void PressedLevel(int val)
	{
		if(soundController != null)
		{
			soundController.ButtonSoundPlay();
		}
		if(val > GetTotalUnlockLevels())
		{
			return;
		}
		UIController.SelectedLevel = val;
		vehicleSelection_UI.SetActive(true);
	}
}
