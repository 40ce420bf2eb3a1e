/*
 * Sets this object's Image sprite at Start from the saved level, one sprite each for levels 1 to
 * 4.
 */
using UnityEngine;
using UnityEngine.UI;

public class backgroundChange : MonoBehaviour {
	public Sprite bk1;
	public Sprite bk2;
	public Sprite bk3;
	public Sprite bk4;

	public int level;


	// Use this for initialization
	void Start () {
		// Other values, such as 0 when no level is saved, keep the sprite set in the scene.
		level = PlayerPrefs.GetInt ("level");

		if (level == 1) {
			gameObject.GetComponent<Image> ().sprite = bk1;
				}

		if (level == 2) {
			gameObject.GetComponent<Image> ().sprite = bk2;
		}

		if (level == 3) {
			gameObject.GetComponent<Image> ().sprite = bk3;
		}

		if (level == 4) {
			gameObject.GetComponent<Image> ().sprite = bk4;
		}
	}
	

}
