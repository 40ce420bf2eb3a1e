using UnityEngine;

/// <summary>
/// Game controller: the mystery door calls it to return to the game.
/// </summary>
public class control : MonoBehaviour {

	public void returnfrommystery () {
		Application.LoadLevel ("game");
	}
}
