/*
 * On start, restarts time and reports game over to the ads manager when one exists.
 */
using UnityEngine;

public class GameOverUI : BaseUI {
	void Start()
	{
		base.Start();
		if(AdsManager.Instance)
		{
			Time.timeScale=1;
			AdsManager.Instance.SetEvent("GameOver");
			AdsManager.Instance.OnGameFail();
		}
	}
}
