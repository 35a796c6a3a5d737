/*
 * Runs the game's scenes end to end under xUnit. Each test sets the static preferences it relies
 * on, starts a scene through Host, drives it with text commands (click, wait, drag, touch, key)
 * and then checks active objects, the loaded level name, the statics and the console text captured
 * in output. Play must come first in a test because it redirects the console and loads the scene;
 * Do then continues the same run. Later Play calls in one test restart a scene but keep appending
 * to the same writer.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The game keeps its state in statics (GamePref, ShowAdmob.count).
[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Each test loads a scene as the host builds it and plays it with the host's own commands.
public class GameTests {
	/// <summary>
	/// xUnit builds a new class instance for each test, so each test starts with an empty writer;
	/// repeated Play calls within one test share it.
	/// </summary>
	readonly StringWriter output = new StringWriter ();

	/// <summary>
	/// The console is redirected before Host.Start so that lines printed while the scene starts,
	/// such as "scene menu", are captured too.
	/// </summary>
	void Play (string scene, params string[] commands) {
		Console.SetOut (output);
		Host.Start (scene);
		Do (commands);
	}

	/// <summary>
	/// Commands run strictly in order, so consecutive waits add up: "wait 0.5" followed by "wait
	/// 0.1" means 0.6 s after the preceding step.
	/// </summary>
	static void Do (params string[] commands) {
		foreach (string command in commands) Host.Do (command);
	}

	// Active objects only; Inactive finds hidden ones too.
	static GameObject Find (string name) => GameObject.Find (name);

	/// <summary>
	/// First throws when no object has the name, and returns the earliest one when several share
	/// it.
	/// </summary>
	static GameObject Inactive (string name) => Engine.Scene.First (g => g.name == name);

	/// <summary>
	/// Missing or inactive objects make Find return null, so this throws rather than returning
	/// false; a missing or disabled Collider2D gives false.
	/// </summary>
	static bool Clickable (string name) => Find (name).GetComponent<Collider2D> () is Collider2D c && c.enabled;

	/// <summary>
	/// Throws if the object has no SpriteRenderer or no sprite.
	/// </summary>
	static string SpriteOf (GameObject g) => g.GetComponent<SpriteRenderer> ().sprite.name;

	static string SpriteOf (string name) => SpriteOf (Find (name));

	[Fact]
	public void MenuPlayWaitsForTheClickSoundAndTheOtherButtonsOpenTheStore () {
		// After 0.5 s the menu is still loaded and the click sound plays, and by 0.6 s character
		// select is loaded, so the switch falls between those two times.
		Play ("menu", "click play-btn", "wait 0.5");
		Assert.Equal ("menu", Application.loadedLevelName);
		Assert.True (Find ("ClickButton").GetComponent<AudioSource> ().isPlaying);
		Do ("wait 0.1");
		Assert.Equal ("characterselect", Application.loadedLevelName);

		// The menu is restarted so that the store buttons can be clicked; Contains checks work
		// even though earlier lines are still in output.
		Play ("menu", "click rate-btn", "click fun-btn");
		Assert.Contains ("open https://play.google.com/store/apps/details?id=com.example.game", output.ToString ());
		Assert.Contains ("open https://play.google.com/store/apps/developer?id=Sample+Studio", output.ToString ());
	}

	[Fact]
	public void ChoosingTheSecondGirlLoadsLevelSelect () {
		// Choosing girl2 stores 2 in GamePref.choosen.
		Play ("characterselect", "click girl2", "wait 0.5");
		Assert.Equal (2, GamePref.choosen);
		Assert.Equal ("levelselect", Application.loadedLevelName);
	}

	[Fact]
	public void LevelSelectUnlocksUpToTheNextStageAndLoadsTheChosenOneOnce () {
		// With previousLevel at 0, only Level1 has an enabled collider; at 2, Level1 to Level3 do,
		// so previousLevel + 1 of the four levels unlock. The short wait lets a frame run before
		// checking.
		GamePref.previousLevel = 0;
		Play ("levelselect", "wait 0.02");
		Assert.Equal (new[] { true, false, false, false }, Enumerable.Range (1, 4).Select (n => Clickable ("Level" + n)));

		GamePref.previousLevel = 2;
		Play ("levelselect", "wait 0.02");
		Assert.Equal (new[] { true, true, true, false }, Enumerable.Range (1, 4).Select (n => Clickable ("Level" + n)));
		// Only the newest unlocked level, Level3, has its Animator on.
		Assert.True (Find ("Level3").GetComponent<Animator> ().enabled);
		Assert.False (Find ("Level4").GetComponent<Animator> ().enabled);

		// The second click changes nothing: the background turns dark (red 0.28) and exactly one
		// Selected(Clone) exists. level1 then loads between 0.9 and 1.0 s after the click.
		Do ("click Level1", "click Level1");
		Assert.Equal (0.28f, Find ("bg").GetComponent<SpriteRenderer> ().color.r);
		Assert.Single (Engine.Scene, g => g.name == "Selected(Clone)");
		Do ("wait 0.9");
		Assert.Equal ("levelselect", Application.loadedLevelName);
		Do ("wait 0.1");
		Assert.Equal ("level1", Application.loadedLevelName);
	}

	[Fact]
	public void AdsAreRequestedOnceAndEachScreenAsksForItsInterstitial () {
		// The scene that the last test left behind starts in the first frame of the next one.
		Play ("characterselect");
		// Clearing here keeps only what the next two scenes print.
		output.GetStringBuilder ().Clear ();
		// With the count preset to 1, the menu's lines end with "in showadmob" and a second
		// interstitial load.
		ShowAdmob.count = 1;
		Play ("menu", "wait 0.02");
		Play ("levelselect", "wait 0.02", "key escape");
		string[] lines = output.ToString ().Split (Environment.NewLine);
		// The first seven lines pin the start-up order in the menu: scene, banner, interstitial
		// load, screen event, menu interstitial, then the second interstitial load.
		Assert.Equal (new[] { "scene menu", "admob: load banner YOUR_BANNER_AD_UNIT_ID", "admob: load interstitial YOUR_INTERSTITIAL_AD_UNIT_ID",
			"analytics: screen menu", "chartboost: show interstitial Main Menu", "in showadmob", "admob: load interstitial YOUR_INTERSTITIAL_AD_UNIT_ID" }, lines.Take (7));
		// Across the menu and level select, the banner is loaded only once.
		Assert.Single (lines, l => l.Contains ("banner"));
		Assert.Contains ("analytics: screen levelselect", lines);
		Assert.Contains ("chartboost: show interstitial Game Screen", lines);
		Assert.Contains ("chartboost: show interstitial Quit", lines);
	}

	[Fact]
	public void MeasuringHeightShoulderAndWaistBringsTheColourPanel () {
		// choosen picks the hair and dress sprite suffix: 1 gives hair-1 and dress-1, 2 gives
		// hair-2 and dress-2.
		GamePref.choosen = 1;
		Play ("level1", "wait 0.02");
		Assert.Equal (new[] { "hair-1", "dress-1" }, new[] { SpriteOf ("Hair"), SpriteOf ("Dress") });

		GamePref.choosen = 2;
		// Start shows the tape and height markers and disables its own collider.
		Play ("level1", "click start-btn");
		Assert.Equal (new[] { "hair-2", "dress-2" }, new[] { SpriteOf ("Hair"), SpriteOf ("Dress") });
		Assert.All (new[] { "Tape", "Height", "HandHeight" }, name => Assert.NotNull (Find (name)));
		Assert.False (Clickable ("start-btn"));

		// Dragging to those screen coordinates leaves the tape at world (0.9, 1.7), compared to
		// four decimal places.
		Do ("drag Tape 0.1 712 432");
		Assert.Equal (0.9f, Find ("Tape").transform.position.x, 4);
		Assert.Equal (1.7f, Find ("Tape").transform.position.y, 4);

		// A collider named Hand touches the tape without advancing it: no ScaleVerti appears and
		// phaseCounter stays 0.
		new GameObject ("Hand", typeof (BoxCollider2D));
		Do ("touch Tape Hand", "wait 2");
		Assert.Null (Find ("ScaleVerti"));
		Assert.Equal (0, Find ("Tape").GetComponent<TapeDetect> ().phaseCounter);

		// Height, Shoulder and Waist are touched in that order, 1.8 s apart. Sizing appears 2 s
		// after the last touch and gives way to Color 0.1 s later.
		Do ("touch Tape Height", "wait 1.8", "touch Tape Shoulder", "wait 1.8", "touch Tape Waist", "wait 2");
		Assert.NotNull (Find ("Sizing"));
		Do ("wait 0.1");
		Assert.Null (Find ("Sizing"));
		Assert.NotNull (Find ("Color"));
	}

	[Fact]
	public void ChoosingAColourDressesTheGirlPraisesOnceAndShowsDone () {
		// Picking a colour moves previousLevel from 0 to 1.
		GamePref.previousLevel = 0;
		Play ("level1", "wait 0.02");
		Inactive ("Color").SetActive (true);
		// Colour 3 maps to the pink cloth and is stored as choosenClothColor 3; the second click
		// adds nothing.
		Do ("click color3", "click color3");
		Assert.Equal ("cloth-pink", SpriteOf ("Dress"));
		Assert.Equal (3, GamePref.choosenClothColor);
		Assert.Equal (1, GamePref.previousLevel);
		// GameObject converts to bool, so exactly one of the two praise objects is active.
		Assert.Single (new[] { "Praise1", "Praise2" }, name => Find (name));
		Assert.NotNull (Find ("Selected(Clone)"));
		Assert.NotNull (Find ("done-btn"));
		// The praise is gone within 0.8 s, and the selection mark within 1.1 s.
		Do ("wait 0.8");
		Assert.True (Find ("Praise1") == null && Find ("Praise2") == null);
		Do ("wait 0.3");
		Assert.Null (Find ("Selected(Clone)"));
	}

	[Fact]
	public void CuttingMakesFourCutsOneAtATime () {
		// The cloth colour stored in level1 carries over: 3 shows the pink cloth here.
		GamePref.choosenClothColor = 3;
		// Half a second of dragging makes only the first cut: Push0 is set, Push1 is not, and
		// line1 shows.
		Play ("level2", "drag Scissor 0.5");
		Assert.Equal ("cloth-pink", SpriteOf ("Cloth"));
		Animator scissor = Find ("Scissor").GetComponent<Animator> ();
		Assert.True (scissor.GetBool ("Push0") && !scissor.GetBool ("Push1"));
		Assert.True (Find ("line1").GetComponent<SpriteRenderer> ().enabled);

		// The drag goes on past the fourth cut until the Scissor is removed: no fifth cut starts.
		Do ("drag Scissor 4.6");
		// Engine.Scene also lists inactive objects, so Cutting and Scissor are destroyed rather
		// than hidden. previousLevel becomes 2.
		Assert.DoesNotContain ("Exception", output.ToString ());
		Assert.All (Enumerable.Range (1, 4), n => Assert.False (Find ("line" + n).GetComponent<SpriteRenderer> ().enabled));
		Assert.All (Enumerable.Range (1, 4), n => Assert.True (Find ("corner" + n).GetComponent<Animation> ().isPlaying));
		Assert.NotNull (Find ("Perfect(Clone)"));
		Assert.NotNull (Find ("done-btn"));
		Assert.Equal (2, GamePref.previousLevel);
		Assert.DoesNotContain (Engine.Scene, g => g.name == "Cutting" || g.name == "Scissor");
		Do ("wait 2.6");
		Assert.Null (Find ("Perfect(Clone)"));
	}

	[Fact]
	public void SewingOilsThreadsPushesAndSewsToTheClamp () {
		// previousLevel goes from 2 to 3 once sewing ends.
		GamePref.previousLevel = 2;
		Play ("level3", "drag Oil 0.1");
		Assert.Null (Find ("OilHand"));
		// The oil stays until between 7.7 and 7.8 s after the drag; the threads then become
		// clickable and the hand hint shows.
		Do ("wait 7.7");
		Assert.NotNull (Find ("Oil"));
		Do ("wait 0.1");
		Assert.Null (Find ("Oil"));
		Assert.All (new[] { "thread0", "thread1", "thread2" }, name => Assert.True (Clickable (name)));
		Assert.NotNull (Find ("threadHand"));

		// thread1 gives the blue spool and removes the hint.
		Do ("click thread1");
		Assert.Equal ("thread-blue", SpriteOf ("Spool"));
		Assert.Null (Find ("threadHand"));
		// A short push threads nothing yet (line-0). Further pushing sets line0 to line3 to
		// threaded-line-1 to threaded-line-4, one number ahead of the index.
		Do ("drag Chock 0.38");
		Assert.Equal ("line-0", SpriteOf ("line0"));
		Do ("drag Chock 4");
		Assert.Equal (Enumerable.Range (1, 4).Select (n => "threaded-line-" + n), Enumerable.Range (0, 4).Select (n => SpriteOf ("line" + n)));
		Assert.True (Clickable ("sew-btn"));
		Assert.Null (Find ("Chock"));
		Assert.NotNull (Find ("Perfect(Clone)"));

		// Once sewing starts, the timer counts down by one each second.
		Do ("click sew-btn", "wait 1");
		Assert.NotNull (Find ("Clamp"));
		UnityEngine.UI.Text timer = Find ("Timer").GetComponent<UnityEngine.UI.Text> ();
		int shown = int.Parse (timer.text);
		Do ("wait 1");
		Assert.Equal (shown - 1, int.Parse (timer.text));

		// Each arrow click moves Cloth and ClothEnd together by 0.1 in x.
		Do ("click right-btn");
		Assert.Equal (0.1f, Find ("Cloth").transform.position.x, 4);
		Assert.Equal (0.1f, Find ("ClothEnd").transform.position.x, 4);
		Do ("click left-btn");
		Assert.Equal (0f, Find ("Cloth").transform.position.x, 4);

		// Reaching the clamp stops the needle and freezes the timer, and removes the cloth's
		// MoveInTwo and AudioSource.
		Do ("touch Cloth Clamp");
		Assert.True (Find ("Needle").GetComponent<Animator> ().GetBool ("Stop"));
		shown = int.Parse (timer.text);
		Do ("wait 1.2");
		Assert.Equal (shown, int.Parse (timer.text));
		Assert.Equal (3, GamePref.previousLevel);
		Assert.NotNull (Find ("done-btn"));
		Assert.Null (Find ("Cloth").GetComponent<MoveInTwo> ());
		Assert.Null (Find ("Cloth").GetComponent<AudioSource> ());
	}

	[Fact]
	public void OilStartsOnceChockWaitsForItsStateAndTheTimeoutEndsSewingOnce () {
		// The oil animation's normalizedTime is still above 2 after the second drag, so that drag
		// did not restart it.
		Play ("level3", "drag Oil 0.1", "wait 2", "drag Oil 0.1");
		Assert.True (Find ("Oil").GetComponent<Animator> ().GetCurrentAnimatorStateInfo (0).normalizedTime > 2);

		// Chock is shown here without choosing a thread; 0.9 s of dragging reaches Push0 only.
		Inactive ("Chock").SetActive (true);
		Do ("drag Chock 0.9");
		Animator chock = Find ("Chock").GetComponent<Animator> ();
		Assert.True (chock.GetBool ("Push0") && !chock.GetBool ("Push1"));

		// When the 60 s run out, the timer reads "0" and previousLevel rises once, to 3.
		GamePref.previousLevel = 2;
		Inactive ("Sewing").SetActive (true);
		Do ("wait 60");
		Assert.Equal ("0", Find ("Timer").GetComponent<UnityEngine.UI.Text> ().text);
		Do ("wait 1.3");
		Assert.Equal (3, GamePref.previousLevel);
		Assert.NotNull (Find ("done-btn"));
		Assert.True (Find ("Needle").GetComponent<Animator> ().GetCurrentAnimatorStateInfo (0).normalizedTime > 1);
	}

	[Fact]
	public void IroningSpraysIronsAndFinishesTheDress () {
		// Colour 7 leaves corner1 on corner-1.
		GamePref.choosenClothColor = 7;
		Play ("level4", "wait 0.02");
		Assert.Equal ("corner-1", SpriteOf ("corner1"));

		// Colour 2 picks the light-blue cloth, final dress and corners; FinalDress is hidden, so
		// it is looked up with Inactive.
		GamePref.choosenClothColor = 2;
		Play ("level4", "wait 0.02");
		Assert.Equal (new[] { "cloth-before-light-blue", "cloth-after-light-blue", "dress-light-blue" },
			new[] { SpriteOf ("ClothBefore"), SpriteOf ("ClothAfter"), SpriteOf (Inactive ("FinalDress")) });
		Assert.Equal (Enumerable.Range (1, 4).Select (n => "corner-light-blue-" + n), Enumerable.Range (1, 4).Select (n => SpriteOf ("corner" + n)));

		// Touching the spray itself does not move it. Touching a splash reveals it and moves the
		// spray to (-2.8, -1).
		Do ("touch Nozzle Spray");
		Assert.Equal (5f, Find ("Spray").transform.position.x);
		Do ("touch Nozzle splash1");
		Assert.True (Find ("splash1").GetComponent<SpriteRenderer> ().enabled);
		Assert.Equal (-2.8f, Find ("Spray").transform.position.x, 4);
		Assert.Equal (-1f, Find ("Spray").transform.position.y, 4);
		// A splash sprayed again is not counted again.
		Do ("wait 1", "touch Nozzle splash1", "wait 1", "touch Nozzle splash2");
		// After splash1 twice and splash2, iron stays disabled; splash3 enables it, so three
		// distinct splashes are needed.
		Assert.False (Clickable ("iron-btn"));
		Do ("wait 1", "touch Nozzle splash3");
		Assert.True (Clickable ("iron-btn"));
		Do ("wait 0.5");
		Assert.Null (Find ("Spray"));
		Assert.NotNull (Find ("Perfect(Clone)"));

		// Ironing each of the three splashes destroys it and enables finish. Within 2 s the cloth
		// and iron are removed and Perfect shows.
		Do ("wait 2.7", "click iron-btn", "touch IronBase splash1", "touch IronBase splash2", "touch IronBase splash3");
		Assert.All (new[] { "splash1", "splash2", "splash3" }, name => Assert.Null (Find (name)));
		Assert.True (Clickable ("finish-btn"));
		Do ("wait 2");
		Assert.Null (Find ("ClothBefore"));
		Assert.Null (Find ("Iron"));
		Assert.NotNull (Find ("Perfect(Clone)"));

		Do ("click finish-btn");
		Assert.NotNull (Find ("FinalDress"));
		// dressup loads within 0.6 s of done.
		Do ("click done-btn", "wait 0.6");
		Assert.Equal ("dressup", Application.loadedLevelName);
	}

	[Fact]
	public void DressUpCyclesEachPartAndShowsHomeWhenAllAreDone () {
		// Colour 9 gives the plain "dress" sprite; choosen 2 with colour 4 gives hair-2 and
		// dress-brown.
		GamePref.choosen = 1;
		GamePref.choosenClothColor = 9;
		Play ("dressup", "wait 0.02");
		Assert.Equal (new[] { "hair-1", "dress" }, new[] { SpriteOf ("Hair"), SpriteOf ("Dress") });

		GamePref.choosen = 2;
		GamePref.choosenClothColor = 4;
		Play ("dressup", "click necklace-btn", "click shoes-btn");
		Assert.Equal (new[] { "hair-2", "dress-brown" }, new[] { SpriteOf ("Hair"), SpriteOf ("Dress") });
		Assert.Null (Find ("Home"));
		// Home stays hidden after necklace and shoes and appears after the bag clicks. The bag
		// goes from bag-3 back to bag-1 on the fourth click.
		Do ("click bag-btn", "click bag-btn", "click bag-btn");
		Assert.Equal ("bag-3", SpriteOf ("Bag"));
		Assert.NotNull (Find ("Home"));
		// Home removes Music and loads the menu within 0.5 s.
		Do ("click bag-btn", "click Home");
		Assert.Equal ("bag-1", SpriteOf ("Bag"));
		Assert.Null (Find ("Music"));
		Do ("wait 0.5");
		Assert.Equal ("menu", Application.loadedLevelName);
	}
}
