/*
 * Opens an optional menu together with the global leaderboard panel and asks the leaderboard
 * manager to show it; closing hides only the menu.
 */
using UnityEngine;
using UnityEngine.UI; 

public class LeaderBoardButtonShop : MonoBehaviour
{
    public GameObject Menu;
	
	public void Start()
    {
	}
	
	public void OpenClicked()
	{
		if(Menu)
			Menu.SetActive(true);
		
		LeaderBoardManager.Instance.GlobalLeaderboardPanel.SetActive(true);
		LeaderBoardManager.Instance.ShowGlobalLeaderBoard();
	}
	
	public void CloseClicked()
	{
		if (Menu)
			Menu.SetActive(false);
	}
}
