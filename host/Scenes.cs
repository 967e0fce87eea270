// The example host's levels, as the engine's scene files would hold them: each builder makes the
// objects that its level's scripts look up and wires their fields. What a child taps has a box
// collider and a TouchArea; clips are named after their fields. The camera shows x from -13.3 to
// 13.3 and y from -10 to 10; the parental gate waits above the view until it slides down.
using ParticlePlayground;
using UnityEngine;

public static class Scenes {
	/// <summary>
	/// Each key is a level name as Engine.Load and Application.LoadLevel receive it, and the store
	/// level is named "IAP". Program.Load calls this before every load. Indexer assignment
	/// overwrites, so repeated calls still leave one builder per name.
	/// </summary>
	public static void Register () {
		Engine.Levels["Menu"] = MenuScene;
		Engine.Levels["Settings"] = SettingsScene;
		Engine.Levels["IAP"] = StoreScene;
		Engine.Levels["Blackboard"] = BlackboardScene;
		Engine.Levels["Castle"] = CastleScene;
		Engine.Levels["FerrisWheel"] = FerrisWheelScene;
		Engine.Levels["MudKitchen"] = MudKitchenScene;
		Engine.Levels["PirateShip"] = PirateShipScene;
		Engine.Levels["Sandbox"] = SandboxScene;
	}

	/// <summary>
	/// Sets the parent first, then the local position, so x, y and z are offsets from the parent.
	/// For example, the blue chalk at x -8 under Colors at (0, -8) ends up at world (-8, -8). With
	/// no parent the object is a root, which Program.Find needs as the first part of a path.
	/// </summary>
	static GameObject Make (string name, GameObject parent = null, float x = 0, float y = 0, float z = 0) {
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	/// <summary>
	/// Reuses a box the object already has instead of adding a second one, then sizes it in world
	/// units. A TouchArea is added on every call, so call this once per object or the object gets
	/// two. MethodName is the method on target that a tap calls, such as "LoadCastle" on Menu.
	/// </summary>
	static GameObject Tappable (GameObject go, MonoBehaviour target, string method, float width = 2, float height = 2) {
		BoxCollider2D box = go.GetComponent<BoxCollider2D>() ?? go.AddComponent<BoxCollider2D>();
		box.size = new Vector2(width, height);
		TouchArea area = go.AddComponent<TouchArea>();
		area.target = target;
		area.MethodName = method;
		return go;
	}

	/// <summary>
	/// A root object with the script, which a tap on it calls.
	/// </summary>
	static T Actor<T> (string name, float x, float y, string method, float width = 2, float height = 2) where T : MonoBehaviour {
		// With no parent the actor sits at world (x, y). The returned script is both the tap
		// target and what the builders wire fields into.
		GameObject go = Make(name, null, x, y);
		T script = go.AddComponent<T>();
		Tappable(go, script, method, width, height);
		return script;
	}

	/// <summary>
	/// Only the name is set. Every call makes a new clip, so fields given the same name, such as
	/// audioPlant on the pot and on each plant, still hold separate clips.
	/// </summary>
	static AudioClip Clip (string name) { return new AudioClip { name = name }; }

	/// <summary>
	/// Tints white with the given alpha. Alpha 0, used for the pot's and the cup's cherries, makes
	/// the sprite start clear, and Program.Show prints it as "alpha 0.00".
	/// </summary>
	static tk2dSprite Sprite (GameObject go, string name, float alpha = 1) {
		tk2dSprite sprite = go.AddComponent<tk2dSprite>();
		sprite.spriteName = name;
		sprite.color = new Color(1, 1, 1, alpha);
		return sprite;
	}

	/// <summary>
	/// Returns the component, not the new child, because that is what the fields below take. The
	/// child still exists under parent with the given name.
	/// </summary>
	static T Part<T> (GameObject parent, string name, float x = 0, float y = 0) where T : Component {
		return Make(name, parent, x, y).AddComponent<T>();
	}

	/// <summary>
	/// The camera and the parental gate, which every level has, the settings button of the levels
	/// outside Settings, and the back button of the levels outside Menu and IAP.
	/// </summary>
	static void Common (bool back, bool settingsButton = true) {
		// The camera sits at z -10 with orthographic size 10. The MainCamera tag is what lets
		// Camera.main find it, and so Program.ScreenPoint and CPKPicture.
		GameObject camera = Make("Main Camera", null, 0, 0, -10);
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>().orthographicSize = 10;

		// The gate's root starts at y 30, so every key is above the view: key 5 sits at local (-8,
		// -5), which is world (-8, 25).
		GameObject gate = Make("Parental Control", null, 0, 30);
		ParentalGate parental = gate.AddComponent<ParentalGate>();
		gate.AddComponent<Animator>();
		parental.questionLabel = Part<tk2dTextMesh>(gate, "Question", 0, 6);
		parental.answerLabel = Part<tk2dTextMesh>(gate, "Answer", 0, 4);
		// Eleven keys named "0" to "9" and "X", in rows of five. Column key % 5 gives x -8 to 8 in
		// steps of 4, and row key / 5 gives y -2, -5 or -8, so "7" lands at (0, -5) and "X" at
		// (-8, -8). Unlike Tappable objects, the keys get no TouchArea, only a box and
		// KeyboardKey.
		for (int key = 0; key < 11; key++) {
			GameObject button = Make(key < 10 ? key.ToString() : "X", gate, -8 + 4 * (key % 5), -2 - 3 * (key / 5));
			button.AddComponent<BoxCollider2D>().size = new Vector2(2, 2);
			button.AddComponent<KeyboardKey>();
		}
		// The 26 by 20 box covers nearly the whole 26.6 by 20 view once the gate's root is at 0.
		// It sits at local z 1 while the keys stay at 0, and a tap on it calls OverlayTap.
		Tappable(Make("Overlay", gate, 0, 0, 1), parental, "OverlayTap", 26, 20);

		// Both buttons are placed at (0, 8.5). The settings button calls ShowParental on
		// LoadSettingsScene, and the back button calls BackToMenu on BackButton.
		if (settingsButton) {
			GameObject settings = Make("Settings Button", null, 0, 8.5f);
			settings.AddComponent<SettingsButton>();
			Tappable(settings, settings.AddComponent<LoadSettingsScene>(), "ShowParental");
		}
		if (back) {
			GameObject button = Make("Back Button", null, 0, 8.5f);
			Tappable(button, button.AddComponent<BackButton>(), "BackToMenu");
		}
	}

	static void MenuScene () {
		Common(false);
		// Startup, "#Destroy on Launch" and Swipe are made only in this level; "#Destroy on
		// Launch" is an empty object with no components.
		Make("Startup").AddComponent<Startup>();
		Make("#Destroy on Launch");
		Make("Swipe").AddComponent<SwipeManager>();

		GameObject menu = Make("Menu");
		Menu script = menu.AddComponent<Menu>();
		string[] levels = { "Blackboard", "Castle", "FerrisWheel", "MudKitchen", "PirateShip", "Sandbox" };
		GameObject locks = Make("#Locks");
		LoadStoreScene store = locks.AddComponent<LoadStoreScene>();
		// The tiles form two rows of three, at x -8, 0 and 8 and at y 3 then -4; for example,
		// PirateShip (index 4) is at (0, -4). Each tile calls Menu's "Load" plus its name, such as
		// "LoadSandbox".
		for (int i = 0; i < levels.Length; i++) {
			float x = -8 + 8 * (i % 3), y = 3 - 7 * (i / 3);
			Tappable(Make(levels[i], null, x, y), script, "Load" + levels[i], 6, 5);
			// From index 2 on (FerrisWheel to Sandbox), a lock of the same name and size sits
			// under "#Locks" at z -1, one unit nearer the camera, and calls LoadStoreScene.Load.
			// Its path is "#Locks/FerrisWheel", while the tile's is just "FerrisWheel"; Blackboard
			// and Castle get no lock.
			if (i >= 2) Tappable(Make(levels[i], locks, x, y, -1), store, "Load", 6, 5);
		}

		// A 5 by 2 button at the top right, at (10, 8.5), that also opens the store through
		// LoadStoreScene.Load. LockedControl sits on the same object.
		GameObject unlock = Make("Unlock", null, 10, 8.5f);
		unlock.AddComponent<LockedControl>();
		Tappable(unlock, unlock.AddComponent<LoadStoreScene>(), "Load", 5, 2);
	}

	static void SettingsScene () {
		Common(true, false);
		Settings settings = Make("Settings").AddComponent<Settings>();
		GameObject apps = Make("Apps");
		// The iOS row has six apps and the Android row four, so the rows start at different x: -10
		// to 10 at y 4, and -6 to 6 at y 0. Taps call "OpenIos" or "OpenAndroid" plus the code,
		// for example "OpenIosVroom", and paths look like "Apps/iOS/AT".
		string[] ios = { "AT", "PaS", "SS", "ST", "TtT", "Vroom" }, android = { "AT", "ST", "TtT", "Vroom" };
		GameObject iosApps = Make("iOS", apps, 0, 4), androidApps = Make("Android", apps, 0, 0);
		for (int i = 0; i < ios.Length; i++) Tappable(Make(ios[i], iosApps, -10 + 4 * i, 0), settings, "OpenIos" + ios[i]);
		for (int i = 0; i < android.Length; i++) Tappable(Make(android[i], androidApps, -6 + 4 * i, 0), settings, "OpenAndroid" + android[i]);
		// These are parallel arrays: buttons[i] calls methods[i], so both must keep the same
		// length and order. The buttons sit at y -5, from x -6 to 6, and Play calls LoadGame.
		string[] buttons = { "Facebook", "Rate", "Support", "Play" }, methods = { "OpenFacebook", "OpenRate", "OpenSupport", "LoadGame" };
		for (int i = 0; i < buttons.Length; i++) Tappable(Make(buttons[i], null, -6 + 4 * i, -5), settings, methods[i]);
	}

	/// <summary>
	/// Makes a text object holding its starting string, with a TranslateTextMesh beside it. It
	/// returns the object because the store's fields take GameObjects.
	/// </summary>
	static GameObject Text (string name, GameObject parent, float x, float y, string text) {
		GameObject go = Make(name, parent, x, y);
		go.AddComponent<TextMesh>().text = text;
		go.AddComponent<TranslateTextMesh>();
		return go;
	}

	static void StoreScene () {
		Common(false);
		GameObject storeObject = Make("Store");
		IAPStore store = storeObject.AddComponent<IAPStore>();
		store.androidPublicKey = "PUBLIC_KEY";
		store.androidSku = store.iosProductId = "unlock_all";
		store.SceneAfterPurchase = "Menu";

		GameObject purchaseUI = Make("Purchase UI", storeObject);
		GameObject buy = Tappable(Make("Buy", purchaseUI, 0, 2), store, "Purchase", 8, 3);
		store.textPurchase = Text("Text", buy, 0, 0, "Unlock all");
		store.spinnerPurchase = Make("Spinner", buy);
		store.spinnerPurchase.SetActive(false);
		// Buy, its label and its spinner (itself inactive) all start inside an inactive Purchase
		// UI. PurchaseButton holds a reference to that parent.
		purchaseUI.SetActive(false);

		// Price gets PurchaseButton and UIButton but no collider or TouchArea here. Its spinner
		// and error label are root objects at (0, 2) and (0, -2), and the error label starts
		// hidden.
		GameObject price = Make("Price", null, 0, 5);
		PurchaseButton button = price.AddComponent<PurchaseButton>();
		price.AddComponent<UIButton>();
		button.store = store;
		button.spinner = Make("Spinner", null, 0, 2);
		button.errorMessage = Text("Error", null, 0, -2, "Cannot connect to store.");
		button.errorMessage.SetActive(false);
		button.purchaseUI = purchaseUI;
		button.connectionTimeout = 5;

		GameObject restore = Tappable(Make("Restore", null, 0, -6), store, "Restore", 8, 2);
		restore.AddComponent<TextMesh>();
		restore.AddComponent<UIButton>();
		restore.AddComponent<RestoreButton>();
		store.textRestore = Text("Label", restore, 0, 1.5f, "Already purchased?");
		store.spinnerRestore = Make("Spinner", restore);
		// The store's own back button sits at the top left and calls BackTap; Common(false) added
		// no BackButton here.
		Tappable(Make("Back", null, -11.3f, 8.5f), store, "BackTap");
	}

	static void BlackboardScene () {
		Common(true);
		// The 20 by 12 box spans x -10 to 10 and y -5 to 7, and CPKPicture splits it into 16 by 12
		// cells of 1.25 by 1. A finger at world (0, 1) gives column (0 + 10) / 20 * 16 = 8 and row
		// (1 + 5) / 12 * 12 = 6, which is cell 6 * 16 + 8 = 104. The board has no TouchArea;
		// CPKPicture reads touches itself.
		GameObject board = Make("Blackboard", null, 0, 1);
		CPKPicture picture = board.AddComponent<CPKPicture>();
		board.AddComponent<BoxCollider2D>().size = new Vector2(20, 12);

		Colors colors = Make("Colors", null, 0, -8).AddComponent<Colors>();
		colors.blackboard = picture;
		colors.AudioChalk = Clip("AudioChalk");
		// The chalks sit at y -8, from x -8 to 8, with their shadows one unit lower. Only White's
		// shadow starts active, matching CPKPicture's starting white brush. Paths look like
		// "Colors/Blue" and "Colors/Blue Shadow".
		GameObject[] chalks = new GameObject[5], shadows = new GameObject[5];
		string[] names = { "Blue", "Green", "Pink", "White", "Yellow" };
		for (int i = 0; i < names.Length; i++) {
			chalks[i] = Tappable(Make(names[i], colors.gameObject, -8 + 4 * i, 0), colors, "Set" + names[i], 3, 1.5f);
			shadows[i] = Make(names[i] + " Shadow", colors.gameObject, -8 + 4 * i, -1);
			if (names[i] != "White") shadows[i].SetActive(false);
		}
		// The fields are filled by index, so names must keep its order: 0 Blue, 1 Green, 2 Pink, 3
		// White, 4 Yellow.
		colors.blueChalk = chalks[0]; colors.blueShadow = shadows[0];
		colors.greenChalk = chalks[1]; colors.greenShadow = shadows[1];
		colors.pinkChalk = chalks[2]; colors.pinkShadow = shadows[2];
		colors.whiteChalk = chalks[3]; colors.whiteShadow = shadows[3];
		colors.yellowChalk = chalks[4]; colors.yellowShadow = shadows[4];

		// The sponge sits at the bottom right, at (11, -8), and is wired to the same CPKPicture as
		// the chalks. A tap calls SpongeTap.
		Sponge sponge = Actor<Sponge>("Sponge", 11, -8, "SpongeTap");
		sponge.blackboard = picture;
		sponge.AudioSponge = Clip("AudioSponge");
	}

	static void CastleScene () {
		Common(true);
		Animator castle = Make("Castle", null, 0, 2).AddComponent<Animator>();
		Children children = Make("Children").AddComponent<Children>();

		// The three children get different part trees, one for each script added below. Child 1's
		// parts are direct children, Child 2 nests "All/Leg - Top/Holder/Leg - Bottom", and Child
		// 3 has four parts under All.
		GameObject child1 = Make("Child 1", null, -10, -6);
		foreach (string part in new[] { "Arm - Left", "Arm - Right", "Leg - Left", "Leg - Right", "Ponytail", "Smile" }) Make(part, child1);
		GameObject child2 = Make("Child 2", null, 10, -6);
		GameObject all2 = Make("All", child2);
		Make("Arm", all2); Make("Body", all2); Make("Head", all2);
		Make("Leg - Bottom", Make("Holder", Make("Leg - Top", all2)));
		GameObject child3 = Make("Child 3", null, -3, -6);
		GameObject all3 = Make("All", child3);
		Make("Arm", all3); Make("Body", all3); Make("Head", all3); Make("Leg", all3);

		// jumpers and moveBy pair by index: Child 1 at x -10 gets 7, Child 2 at x 10 gets -7, and
		// Child 3 at x -3 gets 3. All three share the castle Animator and the Children object, and
		// a tap calls StartJump.
		ChildBehaviour[] jumpers = { child1.AddComponent<Child1>(), child2.AddComponent<Child2>(), child3.AddComponent<Child3>() };
		float[] moveBy = { 7, -7, 3 };
		for (int i = 0; i < jumpers.Length; i++) {
			ChildBehaviour child = jumpers[i];
			child.audioBounce = Clip("audioBounce");
			child.audioShout1 = Clip("audioShout1");
			child.audioShout2 = Clip("audioShout2");
			child.parent = children;
			child.castle = castle;
			child.moveBy = moveBy[i];
			Tappable(child.gameObject, child, "StartJump", 3, 4);
		}
	}

	static void FerrisWheelScene () {
		Common(true);
		// The wheel is 8 by 8 at (-4, 2). Its joint motor starts at speed 5, which Program.Show
		// prints as "motor speed 5.00".
		Wheel wheel = Actor<Wheel>("Wheel", -4, 2, "WheelTap", 8, 8);
		wheel.audioCentrifuge = Clip("audioCentrifuge");
		wheel.gameObject.AddComponent<WheelJoint2D>().motor = new JointMotor2D { motorSpeed = 5 };
		Sprite(Make("Lights", wheel.gameObject), "Lights_Off");

		Pair pair = Actor<Pair>("Pair", -11, -5, "Shake", 3, 3);
		GameObject pairObject = pair.gameObject;
		pair.AudioCabin = Clip("AudioCabin");
		pair.AudioCry = Clip("AudioCry");
		pair.AudioLaugh = Clip("AudioLaugh");
		// Boy and Girl each get two arms and a head whose sprite name is built from the person,
		// such as "Pair_Girl_Head_1".
		foreach (string person in new[] { "Boy", "Girl" }) {
			GameObject body = Make(person, pairObject);
			Make("Arm 1", body); Make("Arm 2", body);
			Sprite(Make("Head", body), "Pair_" + person + "_Head_1");
		}
		GameObject cabin = Make("Cabin", pairObject);
		// The cabin's body has gravity scale 0. Pair reaches the cabin through its Cabin script.
		cabin.AddComponent<Rigidbody2D>().gravityScale = 0;
		pair.cabin = cabin.AddComponent<Cabin>();

		GameObject ticketsObject = Make("Tickets");
		Tickets tickets = ticketsObject.AddComponent<Tickets>();
		tickets.AudioBalloon1 = Clip("AudioBalloon1");
		tickets.AudioBalloon2 = Clip("AudioBalloon2");
		tickets.AudioSalesman = Clip("AudioSalesman");
		tickets.AudioSpeaker = Clip("AudioSpeaker");
		// Three kinematic balloons sit at local x -1, 0 and 1 under Balloons at (6, 6), so at
		// world x 5 to 7. Their gravity scale of -0.5 only takes effect once a body is no longer
		// kinematic.
		GameObject balloons = Tappable(Make("Balloons", ticketsObject, 6, 6), tickets, "BalloonsTap", 3, 3);
		string[] colours = { "Blue", "Red", "Yellow" };
		for (int i = 0; i < colours.Length; i++) {
			GameObject balloon = Make("Balloon " + colours[i], balloons, i - 1, 0);
			Rigidbody2D body = balloon.AddComponent<Rigidbody2D>();
			body.isKinematic = true;
			body.gravityScale = -0.5f;
			Sprite(balloon, "Ballon_" + colours[i]);
		}
		// The speaker's Body and its two Wave children each get a sprite animator. Speaker and
		// Salesman both call the one Tickets script, through SpeakerTap and SalesmanTap.
		GameObject speaker = Tappable(Make("Speaker", ticketsObject, 11, 2), tickets, "SpeakerTap");
		Part<tk2dSpriteAnimator>(speaker, "Body"); Part<tk2dSpriteAnimator>(speaker, "Wave 1"); Part<tk2dSpriteAnimator>(speaker, "Wave 2");
		GameObject salesman = Tappable(Make("Salesman", ticketsObject, 7, -2), tickets, "SalesmanTap");
		salesman.AddComponent<tk2dSpriteAnimator>();

		IceCream iceCream = Actor<IceCream>("IceCream", 2, -7, "Fall", 2, 3);
		GameObject iceCreamObject = iceCream.gameObject;
		iceCream.AudioCry = Clip("AudioCry");
		iceCream.AudioFall = Clip("AudioFall");
		Make("Arm", iceCreamObject);
		// The cone is a kinematic body one unit above the actor, with sorting order 26, which
		// Program.Show prints as "order 26".
		GameObject cone = Make("Ice Cream", iceCreamObject, 0, 1);
		cone.AddComponent<Rigidbody2D>().isKinematic = true;
		Sprite(cone, "Ice_Cream").SortingOrder = 26;
		Part<tk2dSpriteAnimator>(iceCreamObject, "Body");

		WavingGirl girl = Actor<WavingGirl>("Waving Girl", -5, -7, "Wave", 2, 3);
		girl.AudioWaving = Clip("AudioWaving");
		Make("Arm", girl.gameObject);
		Part<tk2dSpriteAnimator>(girl.gameObject, "Body");
	}

	static void MudKitchenScene () {
		Common(true);
		// Mud, Rock and Sand under Bottles share their names with the ground children of the pot
		// and the cup, and, lowercased, with each Ground's type.
		Bottles bottles = Actor<Bottles>("Bottles", -11, 6, "ShakeBottles");
		bottles.audioShake = Clip("audioShake");
		string[] grounds = { "Mud", "Rock", "Sand" };
		foreach (string ground in grounds) Make(ground, bottles.gameObject);
		Cups cups = Make("Cups").AddComponent<Cups>();

		// The pot's tap calls its own ShakeBottles. The pot is wired to the same bottles and cups
		// that Ground, Plant and Cup also receive.
		Pot pot = Actor<Pot>("Pot", 0, 0, "ShakeBottles", 4, 3);
		GameObject potObject = pot.gameObject;
		pot.bottles = bottles;
		pot.cups = cups;
		pot.audioPlant = Clip("audioPlant");
		GameObject potGround = Make("Ground", potObject);
		// Each ground layer in the pot starts at scale (0, 0, 1), so it has no width or height
		// until something scales it.
		foreach (string ground in grounds) Make(ground, potGround).transform.localScale = new Vector3(0, 0, 1);
		GameObject potCherries = Make("Cherries", potObject, 0, 3);
		foreach (string group in new[] { "Berries", "Flowers", "Leaves" }) {
			GameObject groupObject = Make(group, potCherries);
			// Each group has six slots from x -2.5 to 2.5 (i - 3.5), and each slot holds a clear
			// "Sprite" named after the group. A path looks like "Pot/Cherries/Berries/Berries
			// 3/Sprite".
			for (int i = 1; i <= 6; i++) Sprite(Make("Sprite", Make(group + " " + i, groupObject, i - 3.5f, 0)), group, 0);
		}

		for (int i = 0; i < grounds.Length; i++) {
			// The ground actors sit at x -11, -8 and -5, y -7. type is the lowercased name ("mud",
			// "rock" or "sand"), and nextGround is its index, 0 to 2.
			Ground ground = Actor<Ground>("Ground " + grounds[i], -11 + 3 * i, -7, "Drop", 2.5f, 2);
			ground.type = grounds[i].ToLower();
			ground.nextGround = i;
			ground.pot = pot;
			ground.cups = cups;
			ground.audioGround = Clip("audioGround");
			Make("Sprite", Make("Head", ground.gameObject));
		}

		string[] plants = { "Berries", "Flowers", "Leaves" };
		for (int i = 0; i < plants.Length; i++) {
			// The plants sit at x 5, 8 and 11, y 7, each with four children from x -1.5 to 1.5.
			// nextCherry is the index into plants (0 for Berries, 2 for Leaves), in the same order
			// as the pot's cherry groups.
			Plant plant = Actor<Plant>("Plant " + plants[i], 5 + 3 * i, 7, "Drop", 2.5f, 2);
			plant.pot = pot;
			plant.cups = cups;
			plant.nextCherry = i;
			plant.audioPlant = Clip("audioPlant");
			GameObject leaves = Make("Children", plant.gameObject);
			for (int j = 1; j <= 4; j++) Make("Child " + j, leaves, j - 2.5f, 0);
		}

		Cup cup = Actor<Cup>("Cup", 4, -7, "Touched", 2.5f, 2);
		GameObject cupObject = cup.gameObject;
		cup.cups = cups;
		cup.bottles = bottles;
		cup.audioCreate = Clip("audioCreate");
		cup.audioDestroy = Clip("audioDestroy");
		GameObject cupGround = Make("Ground", cupObject);
		foreach (string ground in grounds) Make(ground, cupGround);
		GameObject cupCherries = Make("Cherries", cupObject, 0, 2);
		// items[i] belongs to plants[i]: three items per group, each a clear sprite named after
		// itself, as in "Cup/Cherries/Flowers/Flower White".
		string[][] items = { new[] { "Berry 1", "Berry 2", "Berry 3" }, new[] { "Flower Pink", "Flower White", "Flower Yellow" }, new[] { "Leaf 1", "Leaf 2", "Leaf 3" } };
		for (int i = 0; i < plants.Length; i++) {
			GameObject groupObject = Make(plants[i], cupCherries);
			foreach (string item in items[i]) Sprite(Make(item, groupObject), item, 0);
		}

		// Mug, Glass, Plate and Kitchen Tool each call Shake on their own scripts. Only Mug gets a
		// Head/Sprite child; Glass and Plate get a Body.
		Mug mug = Actor<Mug>("Mug", -11, 1, "Shake", 2.5f, 2);
		Make("Sprite", Make("Head", mug.gameObject));
		mug.audioMug = Clip("audioMug");
		Glass glass = Actor<Glass>("Glass", -8, 2, "Shake", 2.5f, 2);
		Make("Body", glass.gameObject);
		glass.audioGlass = Clip("audioGlass");
		Plate plate = Actor<Plate>("Plate", -5, 2, "Shake", 2.5f, 2);
		Make("Body", plate.gameObject);
		plate.audioPlate = Clip("audioPlate");
		Actor<KitchenTool>("Kitchen Tool", -7, 6, "Shake", 2.5f, 2).audioTool = Clip("audioTool");

		GameObject weightObject = Make("Weight", null, 8, 0);
		Weight weight = weightObject.AddComponent<Weight>();
		weight.audioLeft = Clip("audioLeft");
		weight.audioRight = Clip("audioRight");
		GameObject arms = Make("Arms", weightObject);
		// Tappable returns the arm, which becomes the Bowl's parent, giving
		// "Weight/Arms/Left/Bowl". Each arm calls its own side's method on the one Weight.
		Make("Bowl", Tappable(Make("Left", arms, -2, 0), weight, "LeftSide"));
		Make("Bowl", Tappable(Make("Right", arms, 2, 0), weight, "RightSide"));

		GameObject drop = Actor<DropBottle>("Drop Bottle", 8, -7, "Drop", 2, 3).gameObject;
		drop.AddComponent<AudioSource>();
		Part<PlaygroundParticlesC>(drop, "Drop");
		Make("Lever", drop);

		FumeBottle fume = Actor<FumeBottle>("Fume Bottle", 11, -7, "Fume", 2, 3);
		fume.audioBottle = Clip("audioBottle");
		Part<PlaygroundParticlesC>(fume.gameObject, "Fume");
	}

	static void PirateShipScene () {
		Common(true);
		Anchor anchor = Actor<Anchor>("Anchor", -11, -2, "AnchorTap", 2, 3);
		anchor.AudioMove = Clip("AudioMove");
		anchor.AudioSwing = Clip("AudioSwing");
		GameObject rope = Make("Rope", anchor.gameObject);
		// The rope's children sit at local y -2 and -1 below the anchor actor at (-11, -2), so at
		// world y -4 and -3.
		Make("Anchor", rope, 0, -2); Make("Middle", rope, 0, -1);

		Flag flag = Actor<Flag>("Flag", 0, 7, "FlagTap");
		flag.AudioShow = Clip("AudioShow");
		flag.AudioHide = Clip("AudioHide");
		// The flag actor holds an inner "Flag" with the Skull sprite, so the path is
		// "Flag/Flag/Skull".
		Sprite(Make("Skull", Make("Flag", flag.gameObject)), "Skull");

		Helm helm = Actor<Helm>("Helm", 4, 0, "WheelTap");
		helm.AudioHelm = Clip("AudioHelm");
		Make("Wheel", helm.gameObject);

		// The 4 by 4 sail at (0, 2) covers y 0 to 4, clear of the 2 by 2 flag at y 6 to 8.
		Sail sail = Actor<Sail>("Sail", 0, 2, "SailTap", 4, 4);
		sail.AudioDown = Clip("AudioDown");
		sail.AudioUp = Clip("AudioUp");
		Part<tk2dSpriteAnimator>(sail.gameObject, "Sail");
		foreach (string animal in new[] { "Crab", "Octopus", "Whale" }) Sprite(Make(animal, sail.gameObject), animal);

		HatBoy hatBoy = Actor<HatBoy>("Hat Boy", -6, -2, "FlyAway", 2, 3);
		hatBoy.AudioFlewAway = Clip("AudioFlewAway");
		hatBoy.AudioPutOn = Clip("AudioPutOn");
		// Three hat holders, all at the same local (0, 1.5), each a kinematic body with a Hat
		// child, as in "Hat Boy/Hat 2/Hat".
		for (int i = 1; i <= 3; i++) {
			GameObject holder = Make("Hat " + i, hatBoy.gameObject, 0, 1.5f);
			holder.AddComponent<Rigidbody2D>().isKinematic = true;
			Make("Hat", holder);
		}
		Make("Arm", hatBoy.gameObject);

		// Pirate Boy and Parrot both call WindowTap, each on its own script.
		PirateBoy pirate = Actor<PirateBoy>("Pirate Boy", 8, 0, "WindowTap");
		pirate.AudioSing = Clip("AudioSing");
		Make("Arm", pirate.gameObject);

		Parrot parrot = Actor<Parrot>("Parrot", 11, 3, "WindowTap");
		parrot.AudioParrot = Clip("AudioParrot");
		Part<tk2dSpriteAnimator>(parrot.gameObject, "Body");

		TelescopeBoy telescope = Actor<TelescopeBoy>("Telescope Boy", -4, 4, "BoyTap");
		telescope.AudioTelescope1 = Clip("AudioTelescope1");
		telescope.AudioTelescope2 = Clip("AudioTelescope2");
		Make("Arm", telescope.gameObject); Make("Head", telescope.gameObject);

		Swimmers swimmers = Actor<Swimmers>("Swimmers", 0, -6, "Swim", 6, 3);
		GameObject swimmersObject = swimmers.gameObject;
		swimmers.AudioDown = Clip("AudioDown");
		swimmers.AudioSplash = Clip("AudioSplash");
		// Five swimmers at the same local (0, 1). number is the string "1" to "5", and the sprite
		// names are built from it, such as "Swimmer_3_1" and "Swimmer_3_Black".
		for (int i = 1; i <= 5; i++) {
			GameObject swimmer = Make("Swimmer " + i, swimmersObject, 0, 1);
			swimmer.AddComponent<Swimmer>().number = i.ToString();
			Sprite(Make("Body", swimmer), "Swimmer_" + i + "_1");
			Sprite(Make("Body Black", swimmer), "Swimmer_" + i + "_Black");
		}
		Part<PlaygroundParticlesC>(swimmersObject, "Splash");
	}

	static FormDrag Form (string name, GameObject parent, float x, float y, PolygonCollider2D area) {
		GameObject go = Make(name, parent, x, y);
		FormDrag form = go.AddComponent<FormDrag>();
		// No box is added here; this reads the one already on the object right after FormDrag is
		// added. Tappable below then finds and keeps that same box.
		form.GetComponent<BoxCollider2D>().size = new Vector2(2, 2);
		form.spriteName = name;
		form.droppableArea = area;
		// The position is taken in world space after parenting: (-11, 4) for the original square,
		// (-11, 0) for the circle, and (0, 0) for the copies under Prefabs.
		form.defaultPosition = go.transform.position;
		form.audioCreate = Clip("audioCreate");
		form.audioDestroy = Clip("audioDestroy");
		form.audioMove = Clip("audioMove");
		Sprite(Make("Body", go), name + "-1");
		Tappable(go, form, "FormTouch", 2, 2);
		return form;
	}

	static Ball Kickable (string name, float x, string tag, bool isBall) {
		// Kickables start at (x, 7) with mass 2. The ball is tagged "Ball", matching the
		// trampoline Trigger's Tag, while the toy is "Untagged".
		GameObject go = Make(name, null, x, 7);
		go.tag = tag;
		go.AddComponent<BoxCollider2D>();
		go.AddComponent<Rigidbody2D>().mass = 2;
		Ball ball = go.AddComponent<Ball>();
		ball.isBall = isBall;
		ball.audioBounce = Clip("audioBounce");
		return ball;
	}

	static void SandboxScene () {
		Common(true);
		// The corners lie 5 units either side of (-3, -1), so the area spans x -8 to 2 and y -6 to
		// 4. The forms start at x -11, outside it.
		PolygonCollider2D area = Make("Droppable Area", null, -3, -1, 5).AddComponent<PolygonCollider2D>();
		area.points = new[] { new Vector2(-5, -5), new Vector2(5, -5), new Vector2(5, 5), new Vector2(-5, 5) };
		GameObject forms = Make("Forms"), prefabs = Make("Prefabs");
		// Prefabs is inactive, so its copies stay hidden, and Program.Find, which needs an active
		// root, cannot reach "Prefabs/Square".
		prefabs.SetActive(false);
		string[] shapes = { "Square", "Circle" };
		// Each shape yields two FormDrags: a visible original under Forms, marked as not a copy,
		// and an inactive twin under Prefabs that the original holds as newPrefab.
		for (int i = 0; i < shapes.Length; i++) {
			FormDrag original = Form(shapes[i], forms, -11, 4 - 4 * i, area);
			original.isCopy = false;
			original.newPrefab = Form(shapes[i], prefabs, 0, 0, area).gameObject;
		}

		Ball ball = Kickable("Ball", 5, "Ball", true);
		Kickable("Toy", 6, "Untagged", false);
		GameObject trampoline = Make("Trampoline", null, 5, -7);
		trampoline.AddComponent<BoxCollider2D>().size = new Vector2(3, 2);
		trampoline.GetComponent<BoxCollider2D>().isTrigger = true;
		// The trampoline at (5, -7) is a 3 by 2 trigger box whose Trigger targets the ball, with
		// the method name "Kick".
		Trigger trigger = trampoline.AddComponent<Trigger>();
		trigger.Tag = "Ball";
		trigger.Target = ball;
		trigger.MethodName = "Kick";

		GameObject row = Make("Ground Row", null, -13, -9.5f);
		TileTexture tiles = row.AddComponent<TileTexture>();
		// The tile is a live, active child of the row, with a 3 by 1 sprite named Ground.
		tiles.prefab = Make("Tile", row);
		Sprite(tiles.prefab, "Ground").size = new Vector2(3, 1);

		// The theatre is 5 by 5 at (10, 2). Princess, Claun and Wizard are built under it and
		// deactivated at the end, so only the curtains start active.
		Peekaboo peekaboo = Actor<Peekaboo>("Theatre", 10, 2, "PeekabooTap", 5, 5);
		GameObject theatre = peekaboo.gameObject;
		peekaboo.AudioClaun = Clip("AudioClaun");
		peekaboo.AudioPrincess = Clip("AudioPrincess");
		peekaboo.AudioWizard = Clip("AudioWizard");
		GameObject curtains = Make("Curtains", theatre);
		Part<tk2dSpriteAnimator>(curtains, "Curtain - Left"); Part<tk2dSpriteAnimator>(curtains, "Curtain - Right");
		GameObject princess = Make("Princess", theatre);
		Part<tk2dSpriteAnimator>(princess, "Body");
		GameObject claun = Make("Claun", theatre);
		Make("Arm - Left", claun); Make("Arm - Right", claun);
		GameObject balls = Make("Balls", claun);
		foreach (string colour in new[] { "Blue", "Green", "Yellow" }) Make(colour, balls, -0.2f, 0);
		GameObject wizard = Make("Wizard", theatre);
		Make("Arm - Left", wizard);
		Part<PlaygroundParticlesC>(Make("Arm - Right", wizard), "Magic").emit = false;
		princess.SetActive(false); claun.SetActive(false); wizard.SetActive(false);

		// Peek at (11, -6) calls BoyTap, the same method name Telescope Boy uses on its own
		// script.
		Peek peek = Actor<Peek>("Peek", 11, -6, "BoyTap", 2, 3);
		peek.AudioPeek = Clip("AudioPeek");
		Make("Body", peek.gameObject);
	}
}
