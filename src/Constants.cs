using UnityEngine;

public static class Constants {

	public static bool isSoundOn()
	{
		// Stored 0 means on, so a fresh install starts with sound and music enabled.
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
		int TotalCash=PlayerPrefs.GetInt("TotalCash",0);
		return TotalCash;
	}

	/// <summary>
	/// Adds to the balance rather than replacing it, despite the name.
	/// </summary>
	public static void SetTotalCash(int newVal)
	{
		int preVal=GetTotalCash();
		int newTotalVal=preVal+newVal;
		
		PlayerPrefs.SetInt("TotalCash",newTotalVal);
	}

	public static void ConsumeTotalCash(int consumeCash)
	{
		int preVal=GetTotalCash();
		int newTotalVal=preVal-consumeCash;
		// The balance is clamped at 0; a larger spend is still accepted and empties it.
		newTotalVal=(newTotalVal<0)?0:newTotalVal;
		
		PlayerPrefs.SetInt("TotalCash",newTotalVal);
	}

	
	public static int GetTotalScore()
	{
		int TotalScore=PlayerPrefs.GetInt("TotalScore",0);
		return TotalScore;
	}
	
	public static void SetTotalScore(int newVal)
	{
		int preVal=GetTotalScore();
		int newTotalVal=preVal+newVal;
		
		PlayerPrefs.SetInt("TotalScore",newTotalVal);
	}

	public static string GetVehicleControl()
	{
		// Default control mode is "tilt" when nothing is stored.
		string TotalScore=PlayerPrefs.GetString("VehicleControl","tilt");
		return TotalScore;
	}
	
	public static void SetVehicleControl(string newVal)
	{
		PlayerPrefs.SetString("VehicleControl",newVal);
	}



}
