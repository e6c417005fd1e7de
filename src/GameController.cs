using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The menu's root: switches menus, keeps the player's cash in PlayerPrefs under "Cash" and holds
/// the popup prefab.
/// </summary>
public class GameController : MonoBehaviour
{
    public GameObject popup;
    public GameObject[] Menus;
    public Text CashText;

    public void OpenMenu(string menuName)
    {
        foreach (GameObject menu in Menus)
        {
            menu.SetActive(menu.name == menuName);
        }
    }

    public void UpdateCash(int amount)
    {
        PlayerPrefs.SetInt("Cash", PlayerPrefs.GetInt("Cash") + amount);
        CashText.text = PlayerPrefs.GetInt("Cash").ToString();
    }
}
