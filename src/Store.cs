/*
 * Sells in-app products through AdsManager and applies their rewards: gold packs add cash, while
 * remove_ads and the heli products are saved in PlayerPrefs, each with an analytics event.
 * CurrencyPack subscribes the result handler just before a purchase, and the handler unsubscribes
 * itself after any result, so it reacts to one purchase per subscription.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Store : MonoBehaviour {

    public TweenPosition tweenPos;
    public Text[] goldPrices;
    public int[] PriceVales=new int[] {3,5,7};
    string value;
    void Start()
    {
        // Calling ResetToBeginning before PlayForward makes the panel slide in from its start
        // position when the store starts.
        tweenPos.enabled = true;
        tweenPos.ResetToBeginning();
        tweenPos.PlayForward();
    }

    void Update()
    {
    }

    /// <summary>
    /// In MainMenu the store is destroyed; in other scenes it is only hidden, so it can be shown
    /// again.
    /// </summary>
    public void BackBtnClicked()
    {
        if (SceneManager.GetActiveScene().name == "MainMenu")
            Destroy(this.gameObject);
        else
            this.gameObject.SetActive(false);
    }

    public void Back_BtnClicked()
    {

        this.gameObject.SetActive(false);

    }
   
    /// <summary>
    /// With no AdsManager instance, nothing is subscribed and no purchase starts.
    /// </summary>
    public void CurrencyPack(string val)
    {
        if (AdsManager.Instance)
        {
            AdsManager.Instance.OnItemPurchased += Instance_OnItemPurchased;
            AdsManager.Instance.PurchaseProduct(val);
        }
    }

    void Instance_OnItemPurchased(bool _result, string _productID)
    {
        if (AdsManager.Instance)
        {
            // The pack amounts are passed straight to Constants.AddTotalCash: 300, 800 and 1200
            // for gp_1 to gp_3.
            if (_productID == "gp_1" && _result)
            {
                Constants.AddTotalCash(300);
                AdsManager.Instance.SetEvent("GoldPack1Purchased");
            }
            else if (_productID == "gp_2" && _result)
            {
                Constants.AddTotalCash(800);
                AdsManager.Instance.SetEvent("GoldPack2Purchased");
            }
            else if (_productID == "gp_3" && _result)
            {
                Constants.AddTotalCash(1200);
                AdsManager.Instance.SetEvent("GoldPack3Purchased");
            }
            else if (_productID == "remove_ads" && _result)
            {
                PlayerPrefs.SetString("RemoveAds", "true");
                AdsManager.Instance.SetEvent("RemoveAdsPurchased");
            }
            else if (_productID == "heli1" && _result)
            {
                // Heli products mark Vehicle_N as owned, then call PurchaseActiveVehicle on the
                // VehicleSelection, which must exist in the scene.
                PlayerPrefs.SetInt("Vehicle_1", 1);
                FindObjectOfType<VehicleSelection>().PurchaseActiveVehicle();
                AdsManager.Instance.SetEvent("Heli1Purchased");
            }
            else if (_productID == "heli2" && _result)
            {
                PlayerPrefs.SetInt("Vehicle_2", 1);
                FindObjectOfType<VehicleSelection>().PurchaseActiveVehicle();
                AdsManager.Instance.SetEvent("Heli2Purchased");
            }
            else if (_productID == "heli3" && _result)
            {
                PlayerPrefs.SetInt("Vehicle_3", 1);
                FindObjectOfType<VehicleSelection>().PurchaseActiveVehicle();
                AdsManager.Instance.SetEvent("Heli3Purchased");
            }
            else if (_productID == "heli4" && _result)
            {
                PlayerPrefs.SetInt("Vehicle_4", 1);
                FindObjectOfType<VehicleSelection>().PurchaseActiveVehicle();
                AdsManager.Instance.SetEvent("Heli4Purchased");
            }


            // Reached for failed and unmatched products too, so a failed purchase grants nothing
            // and the next CurrencyPack call subscribes afresh.
            AdsManager.Instance.OnItemPurchased -= Instance_OnItemPurchased;
        }
    }


}
