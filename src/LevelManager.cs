/*
 * Sets up a level scene in Awake. It activates the saved vehicle and points the follow camera at
 * it, then activates the level object for the selected mission mode and level and keeps its Level
 * component in currlevel. Last, it swaps the sky, light and terrain textures for the selected
 * level. Awake runs before any Start in the scene, so currlevel is already set when other
 * components such as ArmyManCharacter read it.
 */
using UnityEngine;
public class LevelManager : MonoBehaviour {

	/// <summary>
	/// Indexed by the "SelectedVehicle" preference; only the chosen car is activated.
	/// </summary>
	public GameObject[] CarsList;
	public MeshRenderer[] CarsBodyList;
	public Material[] CarColorList_1;
	public Material[] CarColorList_2;
	public Material[] CarColorList_3;
	/// <summary>
	/// Indexed by the combined level number minus one, across all mission modes.
	/// </summary>
	public GameObject[] LevelList;
	/// <summary>
	/// Set in Awake; other components read the current level's tasks, panels and assets through it.
	/// </summary>
	public Level currlevel;
	int CarIndex;
	/// <summary>
	/// Terrain texture arrays; ChangeSkyBox reads indexes 0 to 2, so each needs at least three
	/// entries.
	/// </summary>
	public Texture[] mountain;
	public Texture[] ground;
	public Texture[] tree;
	
	/// <summary>
	/// These materials are changed in place, so every renderer sharing them shows the new texture.
	/// </summary>
	public Material ground_mat;
	public Material mountain_mat;
	public Material tree_mat;
	[HideInInspector]
	public Material carColorGen;
	/// <summary>
	/// Indexed by the selected level minus one; covering levels 1 to 19 takes 19 entries in both
	/// skyList and lightColorList.
	/// </summary>
	public Material[] skyList;
	public Color[] lightColorList;
	public Skybox mainCamSkybox;
	public Light directionalLight;
	void OnEnable()
	{


	}
	void Awake() 
	{
		CarEnable ();
		CheckLevelToEnable ();
		ChangeSkyBox ();
	}
void ChangeSkyBox() {
		// Uses the selected level alone, not the combined number built for the mission mode, so
		// the same look repeats across modes.
		int selectedLevel = UIController.SelectedLevel;
		print ("Change Sky of Level="+selectedLevel);
		// A level outside 1 to 19 matches no case and leaves the sky, light and textures as they
		// were.
		switch (selectedLevel) {
		// Terrain set 0 always comes with light intensity 0, and sets 1 and 2 with 0.5.
		case 1:
			mainCamSkybox.material = skyList [0];
			directionalLight.color = lightColorList [0];
			mountain_mat.mainTexture = mountain [0];
			ground_mat.mainTexture = ground [0];
			directionalLight.intensity = 0;
			tree_mat.mainTexture = tree [0];
			break;
		case 2:
			mainCamSkybox.material = skyList [1];
			directionalLight.color = lightColorList [1];
			mountain_mat.mainTexture = mountain[1];
			ground_mat.mainTexture = ground [1];
			directionalLight.intensity = 0.5f;
			tree_mat.mainTexture = tree [1];
			break;
		case 3:
			mainCamSkybox.material = skyList [2];
			directionalLight.color = lightColorList [2];
			mountain_mat.mainTexture = mountain[2];
			ground_mat.mainTexture = ground [2];
			directionalLight.intensity = 0.5f;
			tree_mat.mainTexture = tree [2];
			break;
		// Level 4 repeats terrain set 2 from level 3, so from level 5 on the sets cycle 0, 1, 2
		// starting at 0.
		case 4:
			mainCamSkybox.material = skyList [3];
			directionalLight.color = lightColorList [3];
			mountain_mat.mainTexture = mountain[2];
			ground_mat.mainTexture = ground [2];
			directionalLight.intensity = 0.5f;
			tree_mat.mainTexture = tree [2];
			break;
		// Following that cycle, level 8 gets set 0, level 12 set 1 and level 19 set 2.
		case 5:
			mainCamSkybox.material = skyList [4];
			directionalLight.color = lightColorList [4];
			mountain_mat.mainTexture = mountain [0];
			ground_mat.mainTexture = ground [0];
			directionalLight.intensity = 0;
			tree_mat.mainTexture = tree [0];
			break;
		case 6:
			mainCamSkybox.material = skyList [5];
			directionalLight.color = lightColorList [5];
			mountain_mat.mainTexture = mountain[1];
			ground_mat.mainTexture = ground [1];
			directionalLight.intensity = 0.5f;
			tree_mat.mainTexture = tree [1];
			break;
		case 7:
			mainCamSkybox.material = skyList [6];
			directionalLight.color = lightColorList [6];
			mountain_mat.mainTexture = mountain[2];
			ground_mat.mainTexture = ground [2];
			directionalLight.intensity = 0.5f;
			tree_mat.mainTexture = tree [2];
			break;
		case 8:
			mainCamSkybox.material = skyList [7];
			directionalLight.color = lightColorList [7];
			mountain_mat.mainTexture = mountain[0];
			ground_mat.mainTexture = ground [0];
			directionalLight.intensity = 0;
			tree_mat.mainTexture = tree [0];
			break;
		case 9:
			mainCamSkybox.material = skyList [8];
			directionalLight.color = lightColorList [8];
			mountain_mat.mainTexture = mountain[1];
			ground_mat.mainTexture = ground [1];
			directionalLight.intensity = 0.5f;
			tree_mat.mainTexture = tree [1];
			break;
		case 10:
			mainCamSkybox.material = skyList [9];
			directionalLight.color = lightColorList [9];
			mountain_mat.mainTexture = mountain[2];
			ground_mat.mainTexture = ground [2];
			directionalLight.intensity = 0.5f;
			tree_mat.mainTexture = tree [2];
			break;
		case 11:
			mainCamSkybox.material = skyList [10];
			directionalLight.color = lightColorList [10];
			mountain_mat.mainTexture = mountain[0];
			ground_mat.mainTexture = ground [0];
			directionalLight.intensity = 0;
			tree_mat.mainTexture = tree [0];
			break;
		case 12:
			mainCamSkybox.material = skyList [11];
			directionalLight.color = lightColorList [11];
			mountain_mat.mainTexture = mountain[1];
			ground_mat.mainTexture = ground [1];
			directionalLight.intensity = 0.5f;
			tree_mat.mainTexture = tree [1];
			break;
		case 13:
			mainCamSkybox.material = skyList [12];
			directionalLight.color = lightColorList [12];
			mountain_mat.mainTexture = mountain[2];
			ground_mat.mainTexture = ground [2];
			directionalLight.intensity = 0.5f;
			tree_mat.mainTexture = tree [2];
			break;
		case 14:
			mainCamSkybox.material = skyList [13];
			directionalLight.color = lightColorList [13];
			mountain_mat.mainTexture = mountain[0];
			ground_mat.mainTexture = ground [0];
			directionalLight.intensity = 0;
			tree_mat.mainTexture = tree [0];
			break;
		case 15:
			mainCamSkybox.material = skyList [14];
			directionalLight.color = lightColorList [14];
			mountain_mat.mainTexture = mountain[1];
			ground_mat.mainTexture = ground [1];
			directionalLight.intensity = 0.5f;
			tree_mat.mainTexture = tree [1];
			break;
		case 16:
			mainCamSkybox.material = skyList [15];
			directionalLight.color = lightColorList [15];
			mountain_mat.mainTexture = mountain[2];
			ground_mat.mainTexture = ground [2];
			tree_mat.mainTexture = tree [2];
			directionalLight.intensity = 0.5f;
			break;
		case 17:
			mainCamSkybox.material = skyList [16];
			directionalLight.color = lightColorList [16];
			mountain_mat.mainTexture = mountain[0];
			ground_mat.mainTexture = ground [0];
			directionalLight.intensity = 0;
			tree_mat.mainTexture = tree [0];
			break;
		case 18:
			mainCamSkybox.material = skyList [17];
			directionalLight.color = lightColorList [17];
			mountain_mat.mainTexture = mountain[1];
			ground_mat.mainTexture = ground [1];
			directionalLight.intensity = 0.5f;
			tree_mat.mainTexture = tree [1];
			break;
		case 19:
			mainCamSkybox.material = skyList [18];
			directionalLight.color = lightColorList [18];
			mountain_mat.mainTexture = mountain[2];
			ground_mat.mainTexture = ground [2];
			directionalLight.intensity = 0.5f;
			tree_mat.mainTexture = tree [2];
			break;
				}
		}
	void CarEnable()
	{
		// Falls back to 0 when no vehicle was saved; the stored index must fall within CarsList.
		CarIndex = PlayerPrefs.GetInt ("SelectedVehicle", 0);
		CarsList[CarIndex].SetActive (true);
		// The camera found here follows the car that was just activated.
		FindObjectOfType<FollowTargetCamera>().Target=CarsList[CarIndex].transform;
	}
	void CheckLevelToEnable()
	{
		
		int currLevelNo = 0;
		// Modes 2 and 3 offset the level by one or two blocks of LevelsInMission; e.g. if
		// LevelsInMission were 10, mode 2 level 3 gives 13 and LevelList[12], while mode 1 level 3
		// gives LevelList[2].
		if (UIController.SelectedMissionMode == 1) {
			currLevelNo = UIController.SelectedLevel;
		} else if (UIController.SelectedMissionMode == 2) {
			currLevelNo = LevelSelection.LevelsInMission+UIController.SelectedLevel;
		} else if (UIController.SelectedMissionMode == 3) {
			currLevelNo = 2*LevelSelection.LevelsInMission+UIController.SelectedLevel;
		}
		// currLevelNo stays 0 for any other mode, which makes the index -1, so the mode must be 1,
		// 2 or 3.
		LevelList [currLevelNo - 1].SetActive (true);
		currlevel = LevelList [currLevelNo - 1].GetComponent<Level> ();
	}
	
}
