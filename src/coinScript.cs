using UnityEngine;

public class coinScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Each spawned coin removes itself after 5 seconds so effects do not pile up.
		Invoke ("destself", 5);
	}

	public void destself(){
		Destroy (gameObject);
	}
	
}
