/*
 * Shows or hides a shop menu; closing also saves settings and inventory, but only when a menu is
 * assigned.
 */
using UnityEngine;
using Debug = UnityEngine.Debug;

public class MenuButtonShop : MonoBehaviour
{
    public GameObject Menu;
	
	public void OpenClicked()
	{
		if (Menu)
			Menu.SetActive(true);
	}
	
	public void CloseClicked()
	{
		if (Menu)
		{
			Menu.SetActive(false);
			SettingsManager.Instance.SaveSettings();
			InventoryManager.Instance.SaveInventory();
		}
	}
}
