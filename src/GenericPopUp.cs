/*
 * Shows a title, message and button label. Pressing the button destroys the popup only when
 * setPopUp was given the action "ok".
 */
using UnityEngine;
using UnityEngine.UI;

public class GenericPopUp : MonoBehaviour
{
    public Text Title;
    public Text Message;
    public Text ButtonText;

    private string buttonAction;

    public void setPopUp(string title, string message, string button, string action)
    {
        Title.text = title;
        Message.text = message;
        ButtonText.text = button;
        buttonAction = action;
    }

    public void ButtonPress()
    {
        if (buttonAction == "ok")
        {
            Destroy(gameObject);
        }
    }
}
