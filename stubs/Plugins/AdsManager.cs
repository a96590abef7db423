// Stand-in for the ads, analytics and in-app purchase plug-in: not rebuilt. Each call prints one line
// "ads: NAME ARG"; a purchase answers unpaid unless a test's own code sets `paid`.
using System;
using UnityEngine;

public enum Events
{
	VehicleSelectionScreen,
	GoldPack1Purchased,
	GoldPack2Purchased,
	GoldPack3Purchased,
	RemoveAdsPurchased,
	Heli1Purchased,
	Heli2Purchased,
	Heli3Purchased,
	Heli4Purchased
}

public class AdsManager : MonoBehaviour
{
	public static AdsManager Instance;
	public event Action<bool, string> OnItemPurchased;
	/// <summary>What the billing service answers; only a test's own code sets it.</summary>
	public bool paid;
	GameObject canvas;

	void Awake()
	{
		Instance = this;
		DontDestroyOnLoad(gameObject);
	}

	static void Say(string name, object arg = null) { print("ads: " + name + (arg == null ? "" : " " + arg)); }

	public void SetCanvas(GameObject value)
	{
		if (canvas == value) return;
		canvas = value;
		Say("SetCanvas", value == null ? "none" : value.name);
	}
	public void SetEvent(string value) { Say("SetEvent", value); }
	public void PurchaseProduct(string id)
	{
		Say("PurchaseProduct", id);
		if (OnItemPurchased != null) OnItemPurchased(paid, id);
	}
	public void ShowBanner() { Say("ShowBanner"); }
	public void HideBanner() { Say("HideBanner"); }
	public void ShowRemoveAdsPopUp() { Say("ShowRemoveAdsPopUp"); }
	public void ShowRateUsPopUp() { Say("ShowRateUsPopUp"); }
	public void OnLoading() { Say("OnLoading"); }
	public void OnExitScreen() { Say("OnExitScreen"); }
	public void OnSettingsScreen() { Say("OnSettingsScreen"); }
	public void OnReplayButton() { Say("OnReplayButton"); }
	public void OnHomeButton() { Say("OnHomeButton"); }
	public void OnGameFail() { Say("OnGameFail"); }
	public void OnGameComplete() { Say("OnGameComplete"); }
	public void OnGamePause() { Say("OnGamePause"); }
}
