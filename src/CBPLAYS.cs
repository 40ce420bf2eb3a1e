/*
 * Adds 50 to the saved coin balance on each playad call.
 */
using UnityEngine;

public class CBPLAYS : MonoBehaviour {
	public int coins;

	public void playad () {
		coins = PlayerPrefs.GetInt ("coins");
		coins+= 50;
		PlayerPrefs.SetInt ("coins", coins);
	}
}
