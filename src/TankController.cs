/*
 * Treats a tank's engine power as its health and fires its gun when F is pressed. Damage lowers
 * currentPower until it first reaches zero. At that point it marks the engine destroyed and
 * reports the player dead once. Start fills currentPower from power.
 */
using UnityEngine;
using UnityEngine.UI;


public class TankController : MonoBehaviour {

	[System.Serializable]
	public class Engine
	{
		public float 	power = 100.0f;
		public float 	currentPower;

		public Image	powerBar;
		public bool 	isDestory;
	}
	public	Engine 	engine;
	[HideInInspector]
	public RTC_TankGunController gunController;

	public void Damage (float dmg)
	{
		if (!engine.isDestory) {
			engine.currentPower -= dmg;
		}
		if (engine.currentPower <= 0 && !engine.isDestory) {
			engine.currentPower = 0;
			engine.isDestory = true;
			KS_GameController.Instance.ref_GamePlayController.PlayerDead ();
		}
		// For example, power 100 and currentPower 40 give a 0.4 bar fill. Once destroyed, the fill
		// stays at 0.
		float currentTankHealth = engine.currentPower / engine.power;
		if (engine.powerBar) {
			engine.powerBar.fillAmount = currentTankHealth;
		}
	}



	void Awake () {
	}


	void Start () {
		gunController = this.gameObject.GetComponent<RTC_TankGunController> ();
		engine.currentPower = engine.power;
	}

	void Update ()
	{
		if (Input.GetKeyDown(KeyCode.F))
		{
			TankFire ();
		}
	}
	public void TankFire ()
	{
		if (gunController) {
			gunController.Fire ();
		}
	}





}
