/*
 * Shows the saved coin balance, read once at Start, in this object's Text.
 */
using UnityEngine;
using UnityEngine.UI;

public class coinUpdate : MonoBehaviour {
	public int coins;

	void Start () {
		coins = PlayerPrefs.GetInt ("coins");
		coinUpdatef ();
	}
	
	public void coinUpdatef () {
		gameObject.GetComponent<Text> ().text = coins.ToString ();
	}
}
