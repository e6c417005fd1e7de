using UnityEngine;

public class Rocket : MonoBehaviour {


	public float timeOut = 4f;
	// Use this for initialization
	void Start () {
		Destroy(gameObject, timeOut);
	}

	// Update is called once per frame
	void Update () {
		// Moves 150 units per second along local forward, whatever the frame rate.
		transform.Translate(Vector3.forward * Time.deltaTime * 150.0f);
	}
}
