/*
 * Grants a one-time coin reward on click. decide restarts the door animation, randomly adds 10 or
 * 100 coins to the saved balance and shows the matching material on both backs. Three seconds
 * later back hands control to the _GAMECONTROL object's control component.
 */
using UnityEngine;

public class howmany : MonoBehaviour {
	public Material ten;
	public Material onehundred;
	public int coins;
	public GameObject back1;
	public GameObject back2;
	public bool candecide;

	// Use this for initialization
	public void Start () {
		candecide = true;
	}
	
	public void OnMouseDown () {
		if (candecide == true) { 
			decide ();
			candecide = false;
		}
	}
	public void decide(){
		coins = PlayerPrefs.GetInt ("coins");
		GameObject.Find ("doorpar").GetComponent<Animator> ().Play("doorup",-1, 0);
		Invoke ("back", 3);
		// Range with int bounds excludes the top, so r is 1 or 2, each about half the time.
		int r = Random.Range (1, 3);

		if (r == 2) {
			back2.GetComponent<Renderer>().material = onehundred;
			back1.GetComponent<Renderer>().material = onehundred;
			coins+=100;
			PlayerPrefs.SetInt ("coins", coins);
				}

		else {
			back2.GetComponent<Renderer>().material = ten;
			back1.GetComponent<Renderer>().material = ten;
			coins+=10;
			PlayerPrefs.SetInt ("coins", coins);
		}
	}

	public void back(){
		GameObject.Find ("_GAMECONTROL").GetComponent<control>().returnfrommystery ();
	}
}
