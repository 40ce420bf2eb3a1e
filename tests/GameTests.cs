/*
 * Drives the game through Program.Begin and Program.Act and checks the saved values, the scene
 * objects and the console lines. Each test starts with Run, which wipes PlayerPrefs and its file,
 * saves only the given pairs and loads the menu. Engine.objects, Engine.time, PlayerPrefs and
 * Console are static and shared, so the tests must not run in parallel.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// The game, played through the example program's scenes and typed actions.
public class GameTests {
	/// <summary>
	/// Output gathers here across every Run and Act of one test.
	/// </summary>
	StringWriter console = new StringWriter ();

	// Saves only the given "key=value" pairs, opens the menu and runs the actions.
	void Run (string saved, params string [] actions) {
		// Clears earlier values; otherwise tests and runs would leak into each other through the
		// file.
		PlayerPrefs.DeleteAll ();
		foreach (var p in saved.Split (' ', StringSplitOptions.RemoveEmptyEntries))
			PlayerPrefs.SetInt (p.Split ('=') [0], int.Parse (p.Split ('=') [1]));
		// Console is redirected before Begin so that output from the menu's Start calls is
		// captured too.
		Console.SetOut (console);
		Program.Begin ();
		foreach (var a in actions)
			Program.Act (a);
	}

	/// <summary>
	/// GameObject.Find skips inactive objects, so a hidden object reads as null.
	/// </summary>
	static GameObject Find (string name) => GameObject.Find (name);
	static int Saved (string key) => PlayerPrefs.GetInt (key);
	/// <summary>
	/// Counts only spawned clones; the prefab coin is never in Engine.objects.
	/// </summary>
	static int Coins () => Engine.objects.Count (g => g.name == "coin(Clone)");
	/// <summary>
	/// Make names each placeholder material after its field, so this yields that field's name.
	/// </summary>
	static string Shown (string name) => Find (name).GetComponent<Renderer> ().material.name;

	[Fact]
	public void MenuRemovesTheLocksOfBoughtLevels () {
		Run ("coins=7 level2u=1 level4u=1");
		// The locks for levels 2 and 4 are gone, and level 3 stays locked.
		Assert.Equal (new [] { true, false, true }, new [] { 2, 3, 4 }.Select (n => Find ("level" + n + "lock") == null));
		Assert.Equal (7, Find ("menu").GetComponent<constrolScript> ().coins);
	}

	[Fact]
	public void LevelIsBoughtWithEnoughCoinsAndOpens () {
		Run ("coins=1001", "ad playad", "menu openLevel 3");
		// 1001 plus the ad's 50 is 1051; the expected 51 means 1000 was paid for level 3.
		Assert.Equal (new [] { 51, 1, 3 }, new [] { Saved ("coins"), Saved ("level3u"), Saved ("level") });
		Assert.NotNull (Find ("door"));
	}

	[Fact]
	public void TooFewCoinsChangeNothing () {
		Run ("coins=300", "menu openLevel 2");
		Assert.Equal (new [] { 300, 0, 0 }, new [] { Saved ("coins"), Saved ("level2u"), Saved ("level") });
		Assert.NotNull (Find ("menu"));
	}

	[Fact]
	public void FirstAndBoughtLevelsOpenWithoutCharge () {
		Run ("coins=10 level4u=1", "menu openLevel 4");
		Assert.Equal (new [] { 10, 4 }, new [] { Saved ("coins"), Saved ("level") });
		// The empty Run deletes all prefs, so level 1 opens with zero coins.
		Run ("", "menu openLevel 1");
		Assert.Equal (1, Saved ("level"));
		Assert.NotNull (Find ("door"));
	}

	[Fact]
	public void InfoPanelShowsThenHides () {
		Run ("", "menu getInfo");
		// Layout creates info inactive, so the first getInfo shows it and the second hides it.
		Assert.NotNull (Find ("info"));
		Program.Act ("menu getInfo");
		Assert.Null (Find ("info"));
	}

	[Fact]
	public void NeedMoreCoinsPlaysDenied () {
		Run ("", "menu needMoreCoins");
		Assert.EndsWith ("sound: denied\n", console.ToString ());
	}

	[Fact]
	public void EachSoundPlaysItsOwnClip () {
		var names = new [] { "Spin", "Halt", "CoinsWin", "Winsound1", "Winsound2", "Winsound3", "Denied", "Tick" };
		Run ("", names.Select (n => "sounds play" + n).ToArray ());
		// Each sound line names a clip placeholder, so each play method must use the field of that
		// lower-case name.
		Assert.Equal (names.Select (n => "sound: " + n.ToLower ()), console.ToString ().Split ('\n').Where (l => l.StartsWith ("sound")));
	}

	[Fact]
	public void CounterShowsSavedCoinsInEachScene () {
		Run ("coins=120");
		Assert.Equal ("120", Find ("coins").GetComponent<Text> ().text);
		Program.Act ("menu openLevel 1");
		Assert.Equal ("120", Find ("coins").GetComponent<Text> ().text);
		Assert.Equal (120, Saved ("coins"));
	}

	[Fact]
	public void AdAddsFiftyToTheFreshTotal () {
		Run ("coins=5", "ad playad");
		// Changed outside the game, so 150 proves the ad reads the stored total fresh.
		PlayerPrefs.SetInt ("coins", 100);
		Program.Act ("ad playad");
		Assert.Equal (150, Saved ("coins"));
	}

	[Fact]
	public void BackgroundFollowsSavedLevel () {
		Run ("coins=301", "menu openLevel 2");
		Assert.Equal ("bk2", Find ("background").GetComponent<Image> ().sprite.name);
		PlayerPrefs.SetInt ("level", 0);
		Application.LoadLevel ("game");
		// Frame(0) runs Start on the scripts of the newly loaded scene.
		Engine.Frame (0);
		Assert.Null (Find ("background").GetComponent<Image> ().sprite);
	}

	[Fact]
	public void ReelShowsEachSymbolWithItsTag () {
		Run ("", "menu openLevel 1");
		// Select is lazy, so the 200 resets run while Assert.Equal enumerates the tags.
		var tags = Enumerable.Range (0, 200).Select (i => {
			Program.Act ("reel1 resetSymbols");
			Assert.Equal (Find ("reel1").tag, "s" + Shown ("reel1").Substring (4));
			return Find ("reel1").tag;
		}).Distinct ().OrderBy (t => t);
		Assert.Equal (new [] { "s1", "s2", "s3", "s4", "s5" }, tags);
	}

	[Fact]
	public void CoinBurstSpawnsFiveNowAndFiveLater () {
		Run ("", "menu openLevel 1");
		Find ("spawner").transform.position = new Vector3 { y = 2 };
		Program.Act ("spawner spawnthem");
		Assert.Equal (5, Coins ());
		// The second batch comes from an Invoke due within 0.4 seconds.
		Program.Act ("wait 0.4");
		Assert.Equal (10, Coins ());
		Assert.All (Engine.objects.Where (g => g.name == "coin(Clone)"), g => Assert.Equal (2, g.transform.position.y));
	}

	[Fact]
	public void CoinsRemoveThemselvesAfterFiveSeconds () {
		// Coins from t=0 are gone by 5.2 s, and those from 0.4 s by 6.2 s.
		Run ("", "menu openLevel 1", "spawner spawnthem", "wait 4.5");
		Assert.Equal (10, Coins ());
		Program.Act ("wait 0.7");
		Assert.Equal (5, Coins ());
		Program.Act ("wait 1");
		Assert.Equal (0, Coins ());
	}

	[Fact]
	public void DoorPaysOnceThenReturnsToTheGame () {
		Run ("coins=5", "menu openLevel 1", "door OnMouseDown", "door OnMouseDown");
		Assert.Contains ("doorpar plays doorup", console.ToString ());
		var coins = Saved ("coins");
		// 5+10 or 5+100; a second payment gives another total, which maps to an empty name that no
		// placeholder has.
		var shown = coins == 15 ? "ten" : coins == 105 ? "onehundred" : "";
		Assert.Equal (new [] { shown, shown }, new [] { Shown ("back1"), Shown ("back2") });
		var door = Find ("door");
		Program.Act ("wait 3");
		// After 3 seconds returnfrommystery has reloaded the game, creating a new door.
		Assert.NotSame (door, Find ("door"));
		Program.Act ("door OnMouseDown");
		Assert.True (Saved ("coins") > coins);
	}

	[Fact]
	public void SoundsSurviveTheSceneLoad () {
		Run ("");
		var sounds = Find ("sounds");
		Program.Act ("menu openLevel 1");
		Assert.Null (Find ("menu"));
		// LoadLevel removes only objects not marked kept, so the same instance survives.
		Assert.Same (sounds, Find ("sounds"));
	}
}
