/*
 * Shows the chosen gun's type and name, remembers both, and swaps in the sprite whose name equals
 * the gun name; with no match the old image stays.
 */
using UnityEngine;
using UnityEngine.UI;

public class GunStore : MonoBehaviour
{
    public Text GunName;
    public Image GunImage;
    public Sprite[] GunSprites;
    public string selectedGunType;
    public string selectedGun;

    public void getDataForGun(string gunType, string gunName)
    {
        selectedGunType = gunType;
        selectedGun = gunName;
        GunName.text = gunType + " : " + gunName;
        foreach (Sprite s in GunSprites)
        {
            if (s.name == gunName)
            {
                GunImage.sprite = s;
            }
        }
    }
}
