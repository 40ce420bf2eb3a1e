using UnityEngine;
using UnityEngine.UI;

public class coinUpdate : MonoBehaviour {
	public int coins;

	void Start () {
		// Overwrites the saved total with 99999 on every start, so any earlier balance is lost
		// here.
		PlayerPrefs.SetInt ("coins", 99999);
		coins = PlayerPrefs.GetInt ("coins");
		coinUpdatef ();
	}
	
	public void coinUpdatef () {
		gameObject.GetComponent<Text> ().text = coins.ToString ();
	}
}
