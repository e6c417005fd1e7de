using UnityEngine;

public class KS_RagdollControl : MonoBehaviour {

	public bool destroy;
	public float destroyTime = 5.0f;
	public float colliderDestroyTime = 1.0f;
	
	// Use this for initialization
	void Start () {
		// The ragdoll object is removed only when destroy is set.
		if(destroy)
			Destroy(gameObject, destroyTime);
		// The box collider goes after colliderDestroyTime, whether or not destroy is set.
		if(GetComponent<BoxCollider>())
			Destroy(transform.GetComponent<BoxCollider>(), colliderDestroyTime);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
