/*
 * Gives this object one of five materials at random, together with a matching tag from s1 to s5,
 * at Start and on each resetSymbols call.
 */
using UnityEngine;

public class symbolScript : MonoBehaviour {

	public Material item1;
	public Material item2;
	public Material item3;
	public Material item4;
	public Material item5;
	public int reset;
	// Use this for initialization
	void Start () {
		resetSymbols ();
	}
	
	public void resetSymbols () {
		// Range(1, 6) yields 1 to 5, so exactly one branch runs and each symbol has a one-in-five
		// chance.
		int r = Random.Range (1, 6);
		if (r == 1) {
			GetComponent<Renderer>().material = item1;
			gameObject.tag = "s1";
				}

		if (r == 2) {
			GetComponent<Renderer>().material = item2;
			gameObject.tag = "s2";
		}

		if (r == 3) {
			GetComponent<Renderer>().material = item3;
			gameObject.tag = "s3";
		}

		if (r == 4) {
			GetComponent<Renderer>().material = item4;
			gameObject.tag = "s4";
		}

		if (r == 5) {
			GetComponent<Renderer>().material = item5;
			gameObject.tag = "s5";
		}
	}
}
