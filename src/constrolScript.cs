/*
 * Runs the level-select menu. Start loads the saved coin balance and unlock flags and destroys the
 * lock objects of unlocked levels. openLevel either loads the "game" scene at once, for level 1 or
 * an unlocked level, or buys the unlock by deducting its price and saving the new balance and flag
 * before loading. The chosen level reaches the game scene through the "level" PlayerPrefs key,
 * which backgroundChange reads. getInfo toggles an info panel.
 */
using UnityEngine;

public class constrolScript : MonoBehaviour {
	public int coins;
	public int cost;
	public int level2unlocked;
	public int level3unlocked;
	public int level4unlocked;
	public GameObject info;
	public bool infoUp;

	/// <summary>
	/// infoUp must match whether info is active, so when infoUp starts false the first call shows
	/// the panel.
	/// </summary>
	public void getInfo(){
		if (!infoUp) {
			info.SetActive(true);
			infoUp = true;
				}
		else{
			info.SetActive(false);
			infoUp=false;
		}
	}
	// Use this for initialization
	void Start () {
		coins = PlayerPrefs.GetInt ("coins");
		level2unlocked = PlayerPrefs.GetInt ("level2u");
		level3unlocked = PlayerPrefs.GetInt ("level3u");
		level4unlocked = PlayerPrefs.GetInt ("level4u");

		// A flag is 1 once bought; a missing key reads as 0, so the lock object stays.
		if (level2unlocked == 1) {
			Destroy(GameObject.Find("level2lock"));
				}

		if (level3unlocked == 1) {
			Destroy(GameObject.Find("level3lock"));
		}

		print ("l4: " + level4unlocked);
		if (level4unlocked == 1) {
			Destroy(GameObject.Find("level4lock"));
		}
	}

	public void freeCoins(){

	}

	public void leaderboard(){

	}

	public void needMoreCoins(){
		GameObject.Find ("sounds").GetComponent<soundScript> ().playDenied ();
	}
	
	public void openLevel(int level){
		print ("open");
		// Read fresh, so coins the ad added since Start are neither lost nor left unspendable.
		coins = PlayerPrefs.GetInt ("coins");
		if (level == 1) {
			PlayerPrefs.SetInt ("level", 1);
			Application.LoadLevel ("game");
				}


		if (level == 2) {
			if (level2unlocked == 1) { 
				PlayerPrefs.SetInt ("level", 2);
				Application.LoadLevel ("game"); 
			}

			else if (coins>300) {
					coins-=300;
					PlayerPrefs.SetInt ("coins", coins);	
					level2unlocked = 1;
					PlayerPrefs.SetInt ("level2u", 1);
					PlayerPrefs.SetInt ("level", 2);
					Application.LoadLevel ("game");
				}
				}

		if (level == 3) {
			if (level3unlocked == 1) { 
				PlayerPrefs.SetInt ("level", 3);
				Application.LoadLevel ("game"); 
			}
			
			else if (coins>1000) {
				coins-=1000;
				PlayerPrefs.SetInt ("coins", coins);	
				level3unlocked = 1;
				PlayerPrefs.SetInt ("level3u", 1);
				PlayerPrefs.SetInt ("level", 3);
				Application.LoadLevel ("game");
			}
		}

		if (level == 4) {
			if (level4unlocked == 1) { 
				PlayerPrefs.SetInt ("level", 4);
				Application.LoadLevel ("game"); 
			}
			
			else if (coins>5000) {
				coins-=5000;
				PlayerPrefs.SetInt ("coins", coins);	
				level4unlocked = 1;
				PlayerPrefs.SetInt ("level4u", 1);
				PlayerPrefs.SetInt ("level", 4);
				Application.LoadLevel ("game");
				print ("Far");
			}
		}

	}
}
