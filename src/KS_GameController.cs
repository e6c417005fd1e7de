using UnityEngine;

/// <summary>
/// The gameplay scene's level manager: the player the enemies turn to and the kill count.
/// </summary>
public class KS_GameController : MonoBehaviour
{
	public static KS_GameController Instance;

	public GameObject Player;
	public KS_GamePlayController ref_GamePlayController;
	public int enemiesKilled;

	void Awake ()
	{
		Instance = this;
	}

	public void EnemyDie ()
	{
		enemiesKilled++;
		print ("enemies killed : " + enemiesKilled);
	}
}
