/*
 * Shows either a yes/no purchase confirmation or a not-enough-gold warning with a store button,
 * chosen by isPurchase each time the popup is enabled. Yes buys the active vehicle only when
 * PurchasingType is true. Every yes, no or back press then just deactivates the popup.
 */
using UnityEngine;
using UnityEngine.UI;


public class PurchasingPopUp : MonoBehaviour {
   public bool isPurchase;
    public bool PurchasingType;
    public Text msg;
    public Text title;
    public GameObject noBtn;
    public GameObject yesBtn;
    public GameObject backBtn;
    public GameObject storeBtn;
    public GameObject storePop;

    /// <summary>
    /// isPurchase must be set before the popup is activated, since the layout is chosen only here.
    /// </summary>
    void OnEnable()
    {
        PopUpInit();
        print("isPurchasing "+isPurchase);
    }

    void PopUpInit()
    {
        if (isPurchase)
        {
            noBtn.SetActive(true);
            yesBtn.SetActive(true);
            backBtn.SetActive(false);
            storeBtn.SetActive(false);
            msg.text = "Are You Sure ?";
            title.text = "Confirmation";
        }
        else
        {
            noBtn.SetActive(false);
            yesBtn.SetActive(false);
            backBtn.SetActive(true);
            storeBtn.SetActive(true);
            msg.text = "Not Enough Gold To Buy This \n Go To Store";
            title.text = "Warning";
        }
    }

    public void NoBtnClicked()
    {
        BackBtnClicked();
    }
    public void YesBtnClicked()
    {
        // Expects a VehicleSelection object in the scene; when PurchasingType is false, Yes only
        // closes the popup.
        if (PurchasingType)
        {
            FindObjectOfType<VehicleSelection>().PurchaseActiveVehicle();
        }

        BackBtnClicked();
        }

    public void BackBtnClicked()
    {
        this.gameObject.SetActive(false);
    }

    public void StoreBtnClicked()
    {
        storePop.SetActive(true);
    }

}
