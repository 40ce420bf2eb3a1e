/*
 * Holds the game's sound effects and plays each one through this object's AudioSource on request.
 * Other scripts reach it by the "sounds" object name, as needMoreCoins does.
 */
using UnityEngine;

public class soundScript : MonoBehaviour {
	public AudioClip spin;
	public AudioClip halt;
	public AudioClip coinswin;
	public AudioClip winsound1;
	public AudioClip winsound2;
	public AudioClip winsound3;
	public AudioClip denied;
	public AudioClip tick;
	

	public void playSpin () {
		// PlayOneShot lets clips overlap on one source without stopping a sound already playing.
		GetComponent<AudioSource> ().PlayOneShot(spin);
	}

	public void playHalt () {
		GetComponent<AudioSource> ().PlayOneShot(halt);
	}

	public void playCoinsWin () {
		GetComponent<AudioSource> ().PlayOneShot(coinswin);
	}

	public void playWinsound1 () {
		GetComponent<AudioSource> ().PlayOneShot(winsound1);
	}

	public void playWinsound2 () {
		GetComponent<AudioSource> ().PlayOneShot(winsound2);
	}

	public void playWinsound3 () {
		GetComponent<AudioSource> ().PlayOneShot(winsound3);
	}

	public void playDenied () {
		GetComponent<AudioSource> ().PlayOneShot(denied);
	}

	public void playTick () {
		GetComponent<AudioSource> ().PlayOneShot(tick);
	}
}
