// The scenes, built in code as Unity would load them from its scene files: each object gets only
// the components and fields its scripts use. Sprites and clips are blank placeholders with
// telling names.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static partial class Host {

	// The colour ids of GM_Iron: 0 dark blue, 1 green, 2 light blue, 3 pink, 4 brown.
	static readonly string[] Colours = { "dark-blue", "green", "light-blue", "pink", "brown" };

	/// <summary>
	/// Build is the engine's scene loader, called after the old scene's objects are gone. Every
	/// scene first gets a ClickButton audio source. A name with no case builds only that, with no
	/// error.
	/// </summary>
	static void Build (string scene) {
		Console.WriteLine ("scene " + scene);
		new GameObject ("ClickButton", typeof (AudioSource));
		switch (scene) {
		case "menu": Menu (); break;
		case "characterselect": CharacterSelect (); break;
		case "levelselect": LevelSelect (); break;
		case "level1": Level1 (); break;
		case "level2": Level2 (); break;
		case "level3": Level3 (); break;
		case "level4": Level4 (); break;
		case "dressup": DressUp (); break;
		}
	}

	static void Menu () {
		new GameObject ("Music", typeof (AudioSource));
		// The play button's AnyLevel leads to the character choice; the other two buttons only
		// carry morefun.
		Add ("play-btn", null, 0, 0, typeof (BoxCollider2D), typeof (AnyLevel)).GetComponent<AnyLevel> ().levelname = "characterselect";
		Add ("rate-btn", null, -3, -3, typeof (BoxCollider2D), typeof (morefun));
		Add ("fun-btn", null, 3, -3, typeof (BoxCollider2D), typeof (morefun));
		Ads ("main", "menu");
	}

	static void CharacterSelect () {
		// Row gives girl1 and girl2 at x -1 and 1, and ChooseNumber follows the name: girl1 is 1,
		// girl2 is 2.
		GameObject[] girls = Row ("girl", 1, 2, 0, null, typeof (BoxCollider2D), typeof (CharacterSelect));
		for (int n = 0; n < girls.Length; n++) girls[n].GetComponent<CharacterSelect> ().ChooseNumber = n + 1;
	}

	static void LevelSelect () {
		new GameObject ("bg", typeof (SpriteRenderer)).GetComponent<SpriteRenderer> ().sprite = Art ("levelselect-bg");
		// Row places Level1 to Level4 at x -3, -1, 1 and 3 with sprites level-1 to level-4, since
		// the sprite name is lowercased. Each starts locked and grey, and LevelSelector opens
		// level1 to level4 in the same order.
		GameObject[] levels = Row ("Level", 1, 4, 0, null, typeof (SpriteRenderer), typeof (BoxCollider2D), typeof (Animator), typeof (LevelSelector));
		for (int n = 0; n < levels.Length; n++) {
			Locked (levels[n]).GetComponent<SpriteRenderer> ().color = new Color (0.5f, 0.5f, 0.5f);
			LevelSelector selector = levels[n].GetComponent<LevelSelector> ();
			selector.levelname = "level" + (n + 1);
			selector.timer = 1;
		}
		Ads ("mid", "levelselect");
		Add ("home-btn", null, -5, 3, typeof (BoxCollider2D), typeof (BackHome)).GetComponent<BackHome> ().levelName = "menu";
	}

	// Measuring the girl, then choosing the cloth colour.
	static void Level1 () {
		Praising ();
		// Hair and Dress are the girl's pictures, and GM_Sizing gets two sprites for each.
		GameObject hair = new GameObject ("Hair", typeof (SpriteRenderer)), dress = new GameObject ("Dress", typeof (SpriteRenderer));
		GM_Sizing gm = new GameObject ("GM", typeof (GM_Sizing)).GetComponent<GM_Sizing> ();
		gm.Hair = hair;
		gm.Dress = dress;
		gm.hair = new[] { Art ("hair-1"), Art ("hair-2") };
		gm.dress = new[] { Art ("dress-1"), Art ("dress-2") };

		GameObject sizing = new GameObject ("Sizing");
		// During sizing the start button is the only active clickable object. It is told of the
		// tape, the first target and the first hint hand.
		Buttons start = Add ("start-btn", sizing, 0, -4, typeof (BoxCollider2D), typeof (Animator), typeof (Buttons)).GetComponent<Buttons> ();
		// The tape starts hidden with its Animator off.
		GameObject tape = Hidden (Add ("Tape", sizing, 4, -2, typeof (SpriteRenderer), typeof (BoxCollider2D), typeof (DragItem), typeof (Animator), typeof (TapeDetect)));
		tape.GetComponent<SpriteRenderer> ().sprite = Art ("tape");
		tape.GetComponent<Animator> ().enabled = false;
		GameObject scaleHori = Hidden (Add ("ScaleHori", sizing, 0, 0, typeof (SpriteRenderer)));
		scaleHori.GetComponent<SpriteRenderer> ().sprite = Art ("scale-horizontal");
		GameObject scaleVerti = Hidden (Add ("ScaleVerti", sizing, 0, 0, typeof (SpriteRenderer)));
		scaleVerti.GetComponent<SpriteRenderer> ().sprite = Art ("scale-vertical");
		// The three measuring targets sit one above the other at y 3.5, 2 and 0.5, all hidden.
		GameObject height = Hidden (Add ("Height", sizing, 0, 3.5f, typeof (BoxCollider2D)));
		GameObject shoulder = Hidden (Add ("Shoulder", sizing, 0, 2, typeof (BoxCollider2D)));
		GameObject waist = Hidden (Add ("Waist", sizing, 0, 0.5f, typeof (BoxCollider2D)));
		start.Phase = tape;
		start.Phase_Target = height;
		// Hand reads the target's position at build time, so each target must be placed first.
		// HandHeight starts at (1.5, 2), that is 1.5 right of and 1.5 below Height.
		start.HandHolding = Hidden (Hand ("HandHeight", sizing, height));

		TapeDetect detect = tape.GetComponent<TapeDetect> ();
		detect.ScaleHori = scaleHori;
		detect.ScaleVerti = scaleVerti;
		detect.HandHeight = start.HandHolding;
		detect.HandShoulder = Hidden (Hand ("HandShoulder", sizing, shoulder));
		detect.HandWaist = Hidden (Hand ("HandWaist", sizing, waist));
		detect.ShoulderTarget = shoulder;
		detect.WaistTarget = waist;
		detect.Sizing = sizing;
		// Color is an empty hidden parent. While it is inactive, every colour button under it is
		// inactive too.
		detect.Color = Hidden (new GameObject ("Color"));

		// first is 0, so color0 to color4 line up with the Colours indices and sit at x -4, -2, 0,
		// 2 and 4. They have no renderer, so they get no sprite.
		GameObject[] colours = Row ("color", 0, 5, -4, detect.Color, typeof (BoxCollider2D), typeof (ColorChoose));
		// All five colour buttons share one hidden done button, which returns to level selection.
		GameObject done = Done ("levelselect");
		for (int c = 0; c < colours.Length; c++) {
			ColorChoose choose = colours[c].GetComponent<ColorChoose> ();
			choose.color_id = c;
			choose.target = dress;
			// For example, c = 3 gives the sprite cloth-pink.
			choose.sp = Art ("cloth-" + Colours[c]);
			choose.next = done;
		}
	}

	// Cutting the cloth.
	static void Level2 () {
		// This cloth has no parent and no collider; it only shows the chosen colour.
		Cloth (null);
		// corner1 to corner4 sit at y 2 and line1 to line4 at y 1, both at x -3, -1, 1 and 3, each
		// pair sharing a column.
		GameObject[] corners = Row ("corner", 1, 4, 2, null, typeof (SpriteRenderer), typeof (Animation));
		GameObject[] lines = Row ("line", 1, 4, 1, null, typeof (SpriteRenderer));
		GameObject cutting = new GameObject ("Cutting");
		ScissorMover scissor = Add ("Scissor", cutting, 4, -3, typeof (BoxCollider2D), typeof (Animator), typeof (AudioSource), typeof (ScissorMover)).GetComponent<ScissorMover> ();
		scissor.cornors = corners;
		scissor.Lines = lines;
		// There is one time per corner: four corners, four times.
		scissor.time_Array = new float[] { 1, 1, 1, 1 };
		// Blades sits on the scissor's position but has no collider, so clicks and drags reach
		// only Scissor.
		scissor.scissor_Sp = Add ("Blades", cutting, 4, -3, typeof (Animator));
		scissor.next = Done ("levelselect");
	}

	// Oiling the sewing machine, threading it and sewing.
	static void Level3 () {
		GameObject oil = Add ("Oil", null, -4, 2, typeof (BoxCollider2D), typeof (Animator), typeof (AudioSource), typeof (MachineOil));
		MachineOil oiling = oil.GetComponent<MachineOil> ();
		oiling.timer = new float[] { 1, 2, 3 };
		// OilHand is visible from the start, at (-2.5, 0.5) beside the oil can.
		oiling.Hand = Hand ("OilHand", null, oil);
		// thread0 to thread2 sit at x -2, 0 and 2, y -3. Their colliders are turned off below, so
		// no thread is clickable until the game enables them. threadHand starts hidden at (-0.5,
		// -4.5).
		oiling.Nalkiyan = Row ("thread", 0, 3, -3, null, typeof (SpriteRenderer), typeof (BoxCollider2D), typeof (ThreadSelected));
		oiling.threadHand = Hidden (Hand ("threadHand", null, oiling.Nalkiyan[0]));
		GameObject spool = new GameObject ("Spool", typeof (SpriteRenderer));
		GameObject chock = Hidden (Add ("Chock", null, 2, 0, typeof (BoxCollider2D), typeof (Animator), typeof (AudioSource), typeof (ChockMover)));
		// These sprites replace the thread-0 to thread-2 sprites that Row assigned, so thread0
		// shows thread-red.
		string[] threads = { "thread-red", "thread-blue", "thread-yellow" };
		for (int n = 0; n < threads.Length; n++) {
			oiling.Nalkiyan[n].GetComponent<SpriteRenderer> ().sprite = Art (threads[n]);
			oiling.Nalkiyan[n].GetComponent<BoxCollider2D> ().enabled = false;
			ThreadSelected thread = oiling.Nalkiyan[n].GetComponent<ThreadSelected> ();
			thread.Target = spool;
			thread.next = chock;
		}
		ChockMover mover = chock.GetComponent<ChockMover> ();
		// line0 to line3 first show line-0 to line-3. The four threaded sprites, numbered 1 to 4,
		// and four times of 0.4 each, match them one for one.
		mover.threadLine = Row ("line", 0, 4, 1, null, typeof (SpriteRenderer));
		mover.sp = Enumerable.Range (1, 4).Select (n => Art ("threaded-line-" + n)).ToArray ();
		mover.time_Array = new float[] { 0.4f, 0.4f, 0.4f, 0.4f };
		// sew-btn starts locked, with its collider and Animator off, until the chock's work
		// enables it.
		GameObject sew = Locked (Add ("sew-btn", null, 5, -4, typeof (BoxCollider2D), typeof (Animator), typeof (Buttons)));
		mover.next = sew;

		// The Timer is made before the Cloth, whose ClothDetect reads it in Update.
		GameObject sewing = Hidden (new GameObject ("Sewing"));
		// The Timer's SewTimer starts at 60.
		GameObject timer = Add ("Timer", sewing, 5, 4, typeof (Text), typeof (SewTimer));
		timer.GetComponent<SewTimer> ().timer = 60;
		// This cloth, unlike level2's, is a child of the hidden Sewing object and has a collider,
		// so it stays out of reach until Sewing is activated.
		GameObject cloth = Cloth (sewing, typeof (BoxCollider2D), typeof (AudioSource), typeof (MoveInTwo), typeof (ClothDetect));
		// ClothEnd is an empty marker at (0, -2) that MoveInTwo moves the cloth toward at speed
		// 0.3.
		GameObject clothEnd = Add ("ClothEnd", sewing, 0, -2);
		cloth.GetComponent<MoveInTwo> ().Position = clothEnd;
		cloth.GetComponent<MoveInTwo> ().speed = 0.3f;
		ClothDetect detect = cloth.GetComponent<ClothDetect> ();
		detect.needle = Add ("Needle", sewing, 0, 0, typeof (Animator));
		detect.text = timer;
		foreach (string side in new[] { "left", "right" }) {
			// left-btn at x -5 and right-btn at x 5 carry their side as the tag, which is the only
			// difference between their ClothController scripts.
			GameObject button = Add (side + "-btn", sewing, side == "left" ? -5 : 5, -4, typeof (BoxCollider2D), typeof (AudioSource), typeof (ClothController));
			button.tag = side;
			button.GetComponent<ClothController> ().Target = cloth;
			button.GetComponent<ClothController> ().Target2 = clothEnd;
		}
		// Clamp is hidden and tagged clamp; it becomes the sew button's phase target.
		GameObject clamp = Hidden (Add ("Clamp", null, 0, -1, typeof (BoxCollider2D)));
		clamp.tag = "clamp";
		Buttons sewButton = sew.GetComponent<Buttons> ();
		sewButton.Phase = sewing;
		sewButton.Phase_Target = clamp;
		detect.next = Done ("levelselect");
	}

	// Spraying the cloth and ironing it.
	static void Level4 () {
		GM_Iron gm = new GameObject ("GM", typeof (GM_Iron)).GetComponent<GM_Iron> ();
		gm.bpress_gameobject = new GameObject ("ClothBefore", typeof (SpriteRenderer));
		gm.apress_gameobject = new GameObject ("ClothAfter", typeof (SpriteRenderer));
		// Here the corners get renderers only, without the Animation components of level2.
		gm.cornors = Row ("corner", 1, 4, 2, null, typeof (SpriteRenderer));
		gm.bpress = PerColour ("cloth-before");
		gm.apress = PerColour ("cloth-after");
		gm.finishedCloth = PerColour ("dress");
		// There are five arrays of four sprites, in Colours order. corners[0] is dark blue, with
		// corner-dark-blue-1 to corner-dark-blue-4.
		Sprite[][] corners = Colours.Select (c => Enumerable.Range (1, 4).Select (n => Art ("corner-" + c + "-" + n)).ToArray ()).ToArray ();
		gm.Dark_Blue_Corners = corners[0];
		gm.Green_Corners = corners[1];
		gm.Light_Blue_Corners = corners[2];
		gm.Pink_Corners = corners[3];
		gm.Brown_Corners = corners[4];

		// splash1 to splash3 sit at x -2, 0 and 2. Their renderers start off, so no sprite shows,
		// but their colliders stay enabled and tagged splash.
		GameObject[] splashes = Row ("splash", 1, 3, 0, null, typeof (SpriteRenderer), typeof (BoxCollider2D));
		foreach (GameObject splash in splashes) {
			splash.tag = "splash";
			splash.GetComponent<SpriteRenderer> ().enabled = false;
		}
		GameObject spray = Add ("Spray", null, 5, 2, typeof (BoxCollider2D), typeof (DragItem), typeof (Animator));
		// Nozzle is a child of Spray at (5, 3), so the two are active together.
		SprayDetect nozzle = Add ("Nozzle", spray, 5, 3, typeof (BoxCollider2D), typeof (AudioSource), typeof (SprayDetect)).GetComponent<SprayDetect> ();
		GameObject iron = Locked (Add ("iron-btn", null, 5, -4, typeof (BoxCollider2D), typeof (Animator), typeof (Buttons)));
		nozzle.next = iron;
		Buttons ironButton = iron.GetComponent<Buttons> ();
		// IronHand is placed from splash1, at (-0.5, -1.5).
		ironButton.Phase_Target = Hidden (Hand ("IronHand", null, splashes[0]));
		// Iron is hidden, and IronBase is its child, so neither takes input until the iron button
		// shows them.
		ironButton.Phase = Hidden (Add ("Iron", null, 5, 0, typeof (BoxCollider2D), typeof (DragItem)));
		IronDetect ironBase = Add ("IronBase", ironButton.Phase, 5, -1, typeof (BoxCollider2D), typeof (AudioSource), typeof (IronDetect)).GetComponent<IronDetect> ();
		ironBase.bPress = gm.bpress_gameobject;
		// finish-btn sits where iron-btn is, at (5, -4), and starts locked like it.
		ironBase.next = Locked (Add ("finish-btn", null, 5, -4, typeof (BoxCollider2D), typeof (Animator), typeof (Buttons)));
		Buttons finish = ironBase.next.GetComponent<Buttons> ();
		// One hidden FinalDress object is both the GM's final dress and the finish button's phase.
		finish.Phase = gm.final_dress = Hidden (new GameObject ("FinalDress", typeof (SpriteRenderer)));
		finish.Phase_Target = Done ("dressup");
	}

	// Dressing the girl up, then going home.
	static void DressUp () {
		new GameObject ("Music", typeof (AudioSource));
		Praising ();
		// The first two parts are set by the GM; the last three are set by the buttons, through
		// index n + 2.
		string[] parts = { "Hair", "Dress", "Necklace", "Shoes", "Bag" };
		GameObject[] targets = parts.Select (p => new GameObject (p, typeof (SpriteRenderer))).ToArray ();
		targets[0].GetComponent<SpriteRenderer> ().sprite = Art ("hair");
		targets[1].GetComponent<SpriteRenderer> ().sprite = Art ("dress");
		_GM_DressUp gm = new GameObject ("GM", typeof (_GM_DressUp)).GetComponent<_GM_DressUp> ();
		gm.Hair = targets[0];
		gm.DressColor = targets[1];
		gm.sp1 = Art ("hair-1");
		gm.sp2 = Art ("hair-2");
		gm.colorCode = PerColour ("dress");
		gm.Buttons = new GameObject[3];
		for (int n = 0; n < gm.Buttons.Length; n++) {
			string part = parts[n + 2].ToLowerInvariant ();
			// The buttons are necklace-btn, shoes-btn and bag-btn at x -5 and y 2, 0 and -2. For
			// example, the necklace button gets sprites necklace-1 to necklace-3.
			gm.Buttons[n] = Add (part + "-btn", null, -5, 2 - 2 * n, typeof (BoxCollider2D), typeof (DressButtonWork));
			DressButtonWork button = gm.Buttons[n].GetComponent<DressButtonWork> ();
			button.Target = targets[n + 2];
			button.sp = Enumerable.Range (1, 3).Select (k => Art (part + "-" + k)).ToArray ();
		}
		// Home starts hidden and leads back to the menu.
		gm.Home = Hidden (Add ("Home", null, 5, 4, typeof (BoxCollider2D), typeof (BackHome)));
		gm.Home.GetComponent<BackHome> ().levelName = "menu";
		Ads ("last", "dressup");
	}

	// The praise pictures and sounds of level1 and dressup.
	static void Praising () {
		Praiser praiser = new GameObject ("Praising", typeof (AudioSource), typeof (Praiser)).GetComponent<Praiser> ();
		// Praise1 and Praise2 sit at (-1, 3) and (1, 3) and start hidden.
		praiser.MoveIns = Row ("Praise", 1, 2, 3, null, typeof (SpriteRenderer));
		foreach (GameObject picture in praiser.MoveIns) Hidden (picture);
		praiser.sp = new[] { Art ("praise-great"), Art ("praise-perfect") };
		// The clips only carry names and hold no sound.
		praiser.clips = new[] { new AudioClip { name = "great" }, new AudioClip { name = "perfect" } };
	}

	static void Ads (string currentScene, string scenename) {
		// GoogleAnalyticsV3 is added in the same constructor as ShowAdmob, so the GetComponent
		// below finds it.
		ShowAdmob ads = new GameObject ("Ads", typeof (GoogleAnalyticsV3), typeof (ShowAdmob)).GetComponent<ShowAdmob> ();
		ads.currentScene = currentScene;
		ads.scenename = scenename;
		ads.googleAnalytics = ads.GetComponent<GoogleAnalyticsV3> ();
	}

	// The cloth in the chosen colour.
	static GameObject Cloth (GameObject parent, params Type[] components) {
		// SpriteRenderer and SpriteChanger always come first, with any extra components after
		// them. sp holds the five cloth sprites in Colours order.
		GameObject cloth = Add ("Cloth", parent, 0, 2, new[] { typeof (SpriteRenderer), typeof (SpriteChanger) }.Concat (components).ToArray ());
		cloth.GetComponent<SpriteChanger> ().sp = PerColour ("cloth");
		return cloth;
	}

	static GameObject Done (string levelname) {
		// done-btn starts hidden at (5, -4). A scene builds at most one, since GameObject.Find
		// takes the first match by name.
		GameObject done = Hidden (Add ("done-btn", null, 5, -4, typeof (BoxCollider2D), typeof (AnyLevel)));
		done.GetComponent<AnyLevel> ().levelname = levelname;
		return done;
	}

	// A hint hand gliding to its target.
	static GameObject Hand (string name, GameObject parent, GameObject target) {
		Vector3 p = target.transform.position;
		// The offset is fixed at build time, so moving the target later does not move the hand's
		// start.
		GameObject hand = Add (name, parent, p.x + 1.5f, p.y - 1.5f, typeof (HandHoldingScript));
		hand.GetComponent<HandHoldingScript> ().Position = target;
		return hand;
	}

	// name + first, name + (first + 1), ... side by side, each with its own sprite where it has a renderer.
	static GameObject[] Row (string name, int first, int count, float y, GameObject parent, params Type[] components) {
		// x = 2k - count + 1 centres the row on 0. With count 4, the x values are -3, -1, 1 and 3;
		// with count 5 they are -4 to 4. The sprite name is lowercased: Level with first 1 gives
		// level-1.
		GameObject[] row = new GameObject[count];
		for (int k = 0; k < count; k++) {
			row[k] = Add (name + (first + k), parent, 2 * k - count + 1, y, components);
			SpriteRenderer r = row[k].GetComponent<SpriteRenderer> ();
			if (r) r.sprite = Art (name.ToLowerInvariant () + "-" + (first + k));
		}
		return row;
	}

	/// <summary>
	/// The position is set before any parent is linked, and it stays as given. The parent only ties
	/// activation, so hiding the parent hides the child.
	/// </summary>
	static GameObject Add (string name, GameObject parent, float x, float y, params Type[] components) {
		GameObject g = new GameObject (name, components);
		g.transform.position = new Vector3 (x, y, 0);
		if (parent) g.transform.parent = parent.transform;
		return g;
	}

	/// <summary>
	/// Hidden returns the same object, so it can wrap an Add call.
	/// </summary>
	static GameObject Hidden (GameObject g) {
		g.SetActive (false);
		return g;
	}

	// A button that the game unlocks by enabling its collider and Animator.
	static GameObject Locked (GameObject g) {
		// The object must carry both a BoxCollider2D and an Animator; otherwise GetComponent gives
		// null and this line throws.
		g.GetComponent<BoxCollider2D> ().enabled = false;
		g.GetComponent<Animator> ().enabled = false;
		return g;
	}

	static Sprite Art (string name) => new Sprite { name = name };

	/// <summary>
	/// There are five named blank sprites in Colours order. For example, cloth gives
	/// cloth-dark-blue through cloth-brown.
	/// </summary>
	static Sprite[] PerColour (string name) => Colours.Select (c => Art (name + "-" + c)).ToArray ();
}
