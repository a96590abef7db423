/*
 * Sets a popup's title, message and button texts, and destroys the popup's object when its back
 * button is pressed.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopUp : MonoBehaviour {

    public Text title_txt, msg_txt, btn_txt;

    public void InitPopUp(string title,string msg,string btnText,string backBtnAction)
    {
        title_txt.text = title;
        msg_txt.text = msg;
        btn_txt.text = btnText;
    }

    public void BackBtn()
    {
        Destroy(gameObject);
    }
}
