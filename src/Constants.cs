/*
 * Static wrappers over PlayerPrefs for the sound and music toggles, total cash, total score and
 * the chosen vehicle control scheme; every read falls back to a default when its key is absent.
 */
using UnityEngine;

public static class Constants {

	public static bool isSoundOn()
	{
		// Stored inverted: 0, which is also the default, means on, and any other value means off.
		if(PlayerPrefs.GetInt("sound", 0) == 0)
		{
			return true;
		}
		else
		{
			return false;
		}
	}
	
	public static bool isMusicOn()
	{
		if(PlayerPrefs.GetInt("music", 0) == 0)
		{
			return true;
		}
		else
		{
			return false;
		}
	}
	
	public static void setMusic(int val)
	{
		PlayerPrefs.SetInt("music", val);
	}
	
	public static void setSound(int val)
	{
		PlayerPrefs.SetInt("sound", val);
	}

	public static int GetTotalCash()
	{
		return PlayerPrefs.GetInt("TotalCash",0);
	}

	public static void AddTotalCash(int newVal)
	{
		PlayerPrefs.SetInt("TotalCash",GetTotalCash()+newVal);
	}

	public static void ConsumeTotalCash(int consumeCash)
	{
		int newTotalVal=GetTotalCash()-consumeCash;
		// Spending more than the balance leaves 0, e.g. a balance of 30 minus 50 stores 0 rather
		// than -20.
		newTotalVal=(newTotalVal<0)?0:newTotalVal;
		
		PlayerPrefs.SetInt("TotalCash",newTotalVal);
	}

	
	public static int GetTotalScore()
	{
		return PlayerPrefs.GetInt("TotalScore",0);
	}
	
	public static void AddTotalScore(int newVal)
	{
		PlayerPrefs.SetInt("TotalScore",GetTotalScore()+newVal);
	}

	public static string GetVehicleControl()
	{
		// Falls back to "tilt" when nothing was saved.
		return PlayerPrefs.GetString("VehicleControl","tilt");
	}
	
	public static void SetVehicleControl(string newVal)
	{
		PlayerPrefs.SetString("VehicleControl",newVal);
	}



}
