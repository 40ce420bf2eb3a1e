// Plays the host's part that Unity plays for the game: lays out the scenes with placeholder assets,
// runs Start and Invoke, and turns each typed action into the call that a button, a click or the ad
// network would make.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class Program {
	public static void Main () {
		Begin ();
		Show ();
		string line;
		while ((line = Console.ReadLine ()) != null) {
			try {
				Act (line);
			} catch (Exception e) {
				Console.WriteLine (e.GetBaseException ().Message);
			}
			Show ();
		}
	}

	/// <summary>
	/// Opens the menu, the first scene, and runs its first frame.
	/// </summary>
	public static void Begin () {
		Engine.objects.Clear ();
		Engine.layout = Layout;
		Application.LoadLevel ("menu");
		Engine.Frame (0);
	}

	/// <summary>
	/// "OBJECT METHOD [NUMBER]" calls that method on the object's scripts; "wait SECONDS" lets time pass.
	/// </summary>
	public static void Act (string line) {
		var words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return;
		if (words [0] == "wait")
			Engine.Frame (float.Parse (words [1], CultureInfo.InvariantCulture));
		else if (GameObject.Find (words [0]) is GameObject g)
			g.SendMessage (words [1], words.Length > 2 ? int.Parse (words [2]) : null);
		else
			Console.WriteLine ("no object " + words [0]);
		Engine.Frame (0);
	}

	static void Show () {
		Console.WriteLine ("saved: " + string.Join (" ", PlayerPrefs.saved.Select (p => p.Key + "=" + p.Value)));
		foreach (var g in Engine.objects)
			Console.WriteLine ("  " + g.name + " [" + g.tag + "]" + (g.activeSelf ? " " : " inactive ") + g.GetComponent<Image> ()?.sprite?.name + g.GetComponent<Text> ()?.text + g.GetComponent<Renderer> ()?.material?.name);
	}

	static void Layout (string scene) {
		if (scene == "menu") {
			Make ("sounds", typeof (AudioSource), typeof (soundScript), typeof (donotdestroy));
			var info = Make ("info");
			info.SetActive (false);
			Make ("menu", typeof (constrolScript)).GetComponent<constrolScript> ().info = info;
			Make ("level2lock");
			Make ("level3lock");
			Make ("level4lock");
			Make ("ad", typeof (CBPLAYS));
		} else if (scene == "game") {
			Make ("background", typeof (Image), typeof (backgroundChange));
			for (int i = 1; i <= 3; i++)
				Make ("reel" + i, typeof (Renderer), typeof (symbolScript));
			var coin = Make ("coin", typeof (coinScript));
			// The coin is a prefab: it stays out of the scene until spawned.
			Engine.objects.Remove (coin);
			Make ("spawner", typeof (spawnCoins)).GetComponent<spawnCoins> ().coinRigid = coin;
			Make ("_GAMECONTROL", typeof (control));
			Make ("doorpar", typeof (Animator));
			var door = Make ("door", typeof (howmany)).GetComponent<howmany> ();
			door.back1 = Make ("back1", typeof (Renderer));
			door.back2 = Make ("back2", typeof (Renderer));
		}
		Make ("coins", typeof (Text), typeof (coinUpdate));
	}

	// An object with the given components; each asset field of its scripts gets a placeholder named after it.
	static GameObject Make (string name, params Type [] types) {
		var g = new GameObject (name);
		foreach (var type in types) {
			var c = g.AddComponent (type);
			foreach (var f in type.GetFields ().Where (f => c is MonoBehaviour && (f.FieldType == typeof (Sprite) || f.FieldType == typeof (Material) || f.FieldType == typeof (AudioClip))))
				f.SetValue (c, Activator.CreateInstance (f.FieldType, f.Name));
		}
		return g;
	}
}
