using UnityEngine;

/// <summary>
/// Counts head shots and ends the run once when the player is dead.
/// </summary>
public class KS_GamePlayController : MonoBehaviour
{
	public GameObject GameOverPanel;
	public int headShots;
	bool gameOver;

	public void getHitPoint (string hitPoint)
	{
		if (hitPoint.Equals ("Head")) {
			headShots++;
			print ("head shots : " + headShots);
		}
	}

	public void PlayerDead ()
	{
		if (gameOver) {
			return;
		}
		gameOver = true;
		GameOverPanel.SetActive (true);
		print ("game over");
	}
}
