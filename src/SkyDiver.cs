/*
 * Controls an enemy that arrives by parachute. When _skyDiver is set, Start turns it toward the
 * player and begins moving it each physics step from its spawn point toward AlertPos, while a
 * short raycast looks for a Ground-tagged collider. During the fall, hits reach damageHit, which
 * lowers Health, updates the bar and, at zero, adds a Rigidbody and calls Dead. Landing hands
 * control to the NavMeshAgent and SniperEnemies components, copies Health across and swaps the map
 * marker sprite. After that, damageHit ignores hits.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.AI;


public class SkyDiver : MonoBehaviour
{
	public bool	_skyDiver;

	[HideInInspector]	public SniperEnemies 		sniperEnemy;
	[HideInInspector]	public NavMeshAgent			agent;
	[HideInInspector]	public Animator	  			anim;
	[HideInInspector]	public MapMarker   		    mapMarker;
	[HideInInspector]	public KS_GameController 	ref_LevelManager;
						AudioSource 	  			audioSource;
	
						public Animator		parachuteAnim;
						public Transform	AlertPos;
						public Sprite[]		mapMarkSprite;


						Ray 				ray;
						RaycastHit 			hit;
						public GameObject 	rayStartPoint;
						public bool			isGroundChecking;

						public float		fallingSpeed;
						Vector3				startPos;
						Vector3				endPos;
						public Image 		HealthBar;
						public	float   	Health = 100; 	// Health points 
						bool 				dead;
						public GameObject 	CanvasObject;
	void Start ()
	{
		sniperEnemy = this.gameObject.GetComponent<SniperEnemies>();
		agent = this.gameObject.GetComponent<NavMeshAgent>();
		anim = this.gameObject.GetComponent<Animator>();
		audioSource = this.gameObject.GetComponent<AudioSource> ();
		ref_LevelManager =	FindObjectOfType<KS_GameController>();
		if (AlertPos) {
			// Makes AlertPos the first alert point of SniperEnemies, so that component must exist
			// whenever AlertPos is set.
			sniperEnemy.AlertPoints [0] = AlertPos;
		}
		if (_skyDiver) {
			StartSkyDiving();
			Vector3 direction = (KS_GameController.Instance.Player.transform.position)-this.transform.position;
			Quaternion rot = Quaternion.LookRotation(direction);
			// Keeping only the y and w parts of the look rotation leaves just the turn about the
			// vertical axis.
			this.transform.rotation = new Quaternion(0,rot.y,0,rot.w);
		}
	}

	void FixedUpdate()
	{
		if (isGroundChecking) {
			RaycastGroundCheck ();
			SkyDiverFalling();
		}
	}

	void Update ()
	{

	}

	void StartSkyDiving ()
	{
		DamageFromThis (true);
		isGroundChecking = true;
		startPos = this.gameObject.transform.position;
		endPos = AlertPos.position;
		StartCoroutine (MapMarkOnGameObject (this.gameObject , true , 0));
	}
	void DamageFromThis (bool thisDamage){
		KS_DamageManager[] damageManager = this.gameObject.GetComponentsInChildren<KS_DamageManager> ();
		foreach (KS_DamageManager _i in damageManager) {
			if (thisDamage) {
				_i.typeOfEnemy = KS_DamageManager.Type.SkyDiver;
			}
			else {
				_i.typeOfEnemy = KS_DamageManager.Type.Normal;
				// Copies the remaining Health into SniperEnemies, once per damage manager, with
				// the same value each time.
				sniperEnemy.Health = Health;
			}
		}
	}




	public void RaycastGroundCheck ()
	{

		ray = new Ray(rayStartPoint.transform.position,rayStartPoint.transform.forward );
		// The ray reaches only 1 unit along rayStartPoint's forward axis, so that point must face
		// the ground for landing to register.
		if(Physics.Raycast(ray , out hit ,1))
		{
			if(hit.collider.tag.Equals("Ground"))
			{
				SkyDiverOnGround();
				print ("Ground");
			}
		}

	}

	void SkyDiverFalling ()
	{
		fallingSpeed += Time.fixedDeltaTime;
		// Starting from a fallingSpeed of 0, the factor is elapsed physics seconds divided by 10.
		// After 2.5 s the diver is a quarter of the way. Lerp clamps at 1, so from 10 s on it
		// holds at endPos until the ground check fires.
		this.gameObject.transform.position = Vector3.Lerp(startPos , endPos ,fallingSpeed/10);
	}

	void SkyDiverOnGround ()
	{
		StartCoroutine (MapMarkOnGameObject (this.gameObject, false , 0));
		StartCoroutine (MapMarkOnGameObject (this.gameObject, true, 1));
		// Clearing this flag stops the fall and the ground check, and makes damageHit ignore later
		// hits.
		isGroundChecking = false;
		if (this.gameObject.GetComponent<Rigidbody> ()) {
			Destroy (this.gameObject.GetComponent<Rigidbody> ());
		}
		if (agent) {
			agent.enabled = true;
			sniperEnemy.enabled = true;
		}
		DamageFromThis (false);
		parachuteAnim.enabled = true;
	}




	public void damageHit(float dmg)
	{
		if (!isGroundChecking) {
			return;
		}
		print ("Damage _skydiver " + dmg);
		anim.SetTrigger ("HitTrg");
		Health = Health - dmg;
		// The bar always treats 100 as full, whatever Health started at.
		HealthBar.fillAmount = Health / 100;
		// The dead flag makes sure Dead runs only once.
		if (Health <= 0 && !dead) 
		{
			Health = 0;
			HealthBar.fillAmount = 0;
			dead=true;
			if (!this.gameObject.GetComponent<Rigidbody> ()) {
				this.gameObject.AddComponent<Rigidbody>();
			}
			isGroundChecking=false;
			Dead ();
		}
	}
	
	public void Dead()
	{
		anim.SetBool("IsDead",true);
		defaultAnim();
		StopAllCoroutines();
		ref_LevelManager.EnemyDie();
		Destroy (this.gameObject , 3);
	}

	public void defaultAnim()
	{
		if(anim.GetBool("IsDead"))
		{
			CanvasObject.SetActive(false);
			return;
		}
		anim.SetFloat ("Vertical", 0.0f);
		anim.SetFloat ("Horizontal", 0.0f);
		anim.SetFloat ("InputMagnitude", 0.0f);
		anim.SetBool ("IsShoot", false);
		anim.SetFloat ("StandingPose", 0.0f);
		anim.SetBool ("IsReload", false);
	}





	IEnumerator MapMarkOnGameObject (GameObject Obj , bool isEnable , int spriteID)
	{
		if ((mapMarker) && !isEnable) {
			Destroy (Obj.GetComponent<MapMarker> ());
		}
		// On landing, both coroutines start together. The old marker is removed at once, and the
		// new one is added only after this wait.
		yield return new WaitForSeconds (0.5f);
		if (isEnable) {
			Obj.AddComponent<MapMarker> ();
			mapMarker = Obj.GetComponent<MapMarker> ();
			mapMarker.markerSize = 30;
			// spriteID picks from mapMarkSprite: 0 while falling, 1 after landing.
			mapMarker.markerSprite = mapMarkSprite [spriteID];
		}
		StopCoroutine ("MapMarkOnGameObject");
	}


	

}
