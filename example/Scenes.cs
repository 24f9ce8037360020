// The scenes, built in code the way Unity would load them: only the objects that the scripts look up
// by name or tag or are handed, with the values an Inspector would hold. Art is blank.
using System;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	/// <summary>
	/// Makes Register add the scenes only once, however often it is called.
	/// </summary>
	static bool registered;

	/// <summary>
	/// MilkScene tells Milk3 apart by index 3, the fourth scene added here. Adding a scene ahead of
	/// it changes which Milk scene that check picks.
	/// </summary>
	public static void Register () {
		if (registered) return;
		registered = true;
		Engine.AddScene("MainMenu", MainMenuScene);
		// The four Milk scenes share one builder and differ only through that index check.
		for (int i = 1; i <= 4; i++)
			Engine.AddScene("Milk" + i, MilkScene);
		Engine.AddScene("Level1New", LevelScene);
		Engine.AddScene("Bank", BankScene);
		Engine.AddScene("Ship", ShipScene);
		Engine.AddScene("Car", CarScene);
	}

	/// <summary>
	/// The tag is set on construction and the active flag last. A child is put at its parent's
	/// origin; a later At call sets the world position and overrides that.
	/// </summary>
	static GameObject Obj (string name, GameObject parent = null, bool active = true, string tag = "Untagged") {
		var go = new GameObject(name) { tag = tag };
		if (parent != null) {
			go.transform.parent = parent.transform;
			go.transform.localPosition = Vector3.zero;
		}
		go.SetActive(active);
		return go;
	}

	static GameObject At (this GameObject go, float x, float y, float z) {
		go.transform.position = new Vector3(x, y, z);
		return go;
	}

	/// <summary>
	/// The setter runs on the new component before Add returns, so a setter may build further
	/// objects, as LevelScene's setters do.
	/// </summary>
	static T Add<T> (this GameObject go, Action<T> set = null) where T : Component, new() {
		T c = go.AddComponent<T>();
		if (set != null) set(c);
		return c;
	}

	/// <summary>
	/// Adds one cube Collider with edge length size. Solid() gives a solid 1-unit cube; Solid(true,
	/// 6) gives a 6-unit trigger.
	/// </summary>
	static GameObject Solid (this GameObject go, bool trigger = false, float size = 1f) {
		go.Add<Collider>(c => { c.isTrigger = trigger; c.size = new Vector3(size, size, size); });
		return go;
	}

	/// <summary>
	/// make runs for indices 0 to count - 1 in order, so any objects it creates appear in that
	/// order. A count of 0 gives an empty array.
	/// </summary>
	static T[] Many<T> (int count, Func<int, T> make) {
		var all = new T[count];
		for (int i = 0; i < count; i++) all[i] = make(i);
		return all;
	}

	static Texture Tex (string name) { return new Texture { name = name }; }
	/// <summary>
	/// Each call makes a new object, even for a name already in use.
	/// </summary>
	static Text Label (string name, GameObject parent = null) { return Obj(name, parent).Add<Text>(); }
	static AudioSource Sound (string name, GameObject parent = null) { return Obj(name, parent).Add<AudioSource>(); }

	// What slides in starts at its tween's from, off screen.
	static TweenPosition Slide (GameObject go, bool playing = false) {
		// The tween runs 0.5 seconds from (0, -400, 0) to the origin. With playing false it stays
		// disabled until PlayForward.
		TweenPosition tween = go.Add<TweenPosition>(t => { t.from = new Vector3(0, -400, 0); t.to = Vector3.zero; t.duration = 0.5f; t.enabled = playing; });
		// A disabled tween never samples, so without this line the object would stay where Obj put
		// it instead of at from.
		go.transform.localPosition = tween.from;
		return tween;
	}

	/// <summary>
	/// Scale zero keeps the popup hidden even while active. PlayForward on its tween grows it to
	/// full size over 0.3 seconds.
	/// </summary>
	static GameObject PopUp (string name, bool active = false) {
		GameObject go = Obj(name, null, active);
		go.transform.localScale = Vector3.zero;
		go.Add<TweenScale>(t => { t.from = Vector3.zero; t.to = Vector3.one; t.duration = 0.3f; t.enabled = false; });
		return go;
	}

	static void MainMenuScene () {
		GameObject splash = Obj("Splash");
		GameObject splashSound = Obj("SplashSound", null, false);
		splashSound.Add<AudioSource>();
		Obj("SplashAnimation", splash).Add<AudioSource>().gameObject.Add<LoadingTimer>(l => { l.SoundObj = splashSound; l.Sound = new AudioClip { name = "splash2" }; });

		Obj("Main Camera", null, true, "MainCamera").At(0, 1, -10).Add<Camera>();
		Obj("BGsound").Add<AudioSource>().gameObject.Add<BGSoundScript>();

		GameObject logo = Obj("Logo");
		// The logo slides in and swings from 30 degrees about z to level, both over 0.5 seconds
		// from the start. The rotation tween is left enabled, so it plays.
		Slide(logo, true);
		logo.Add<TweenRotation>(t => { t.from = new Vector3(0, 0, 30); t.to = Vector3.zero; t.duration = 0.5f; });
		string[] buttonNames = { "PlayBtn", "MoreBtn", "RateBtn", "ShopBtn", "BackBtn" };
		GameObject[] buttons = Many(5, i => Obj(buttonNames[i]));
		// Only the first three, Play, More and Rate, slide in at once. Shop and Back wait off
		// screen.
		for (int i = 0; i < 5; i++)
			Slide(buttons[i], i < 3);
		GameObject modeSelection = Obj("ModeSelection", null, false);
		foreach (string mode in new[] { "easy", "medium", "hard" })
			Obj(mode, modeSelection);
		GameObject levelSelect = Obj("LevelSelect", null, false);
		GameObject levelSelection = Obj("LevelSelection", levelSelect);
		Slide(levelSelection);
		GameObject[] levelsNo = Many(8, i => Obj("Level" + (i + 1), levelSelection));
		foreach (GameObject level in levelsNo)
			Slide(level);
		// Lock1 starts inactive and Lock2 to Lock8 active, each under its level, so only level 1
		// shows unlocked.
		GameObject[] locked = Many(8, i => Obj("Lock" + (i + 1), levelsNo[i], i > 0));
		GameObject popups = Obj("popups", null, false);
		GameObject sorry = Obj("Sorry", popups, false);
		GameObject prisoner = Obj("MenuPrisoner");
		prisoner.Add<Animator>();

		MainMenu menu = Obj("MainMenu").Add<MainMenu>(m => {
			m.logo = logo;
			m.buttons = buttons;
			m.SoundBtn = Obj("SoundBtn").Add<RawImage>().gameObject;
			m.MusicBtn = Obj("MusicBtn").Add<RawImage>().gameObject;
			m.SoundText = new[] { Tex("soundOff"), Tex("soundOn") };
			// Both popups are active but at scale zero, so they stay hidden until their tweens
			// play.
			m.settingsPopup = PopUp("SettingsPopup", true);
			m.feedbackPopup = PopUp("FeedbackPopup", true);
			m.popups = popups;
			m.locked = locked;
			m.levels_no = levelsNo;
			m.shop = Obj("Shop");
			m.Home = Obj("Home");
			m.mainScreen = Obj("MainScreen");
			m.modeScreen = Obj("ModeScreen");
			m.Indicators = Obj("Indicators");
			m.Loading = Obj("Loading", null, false);
			m.level_select = levelSelect;
			m.LevelSelection = levelSelection;
			m.modeSelection = modeSelection;
			m.Prisoner = prisoner;
			m.player = Obj("MenuPlayer");
			m.CrosspromoImage = Obj("Crosspromo");
			m.BlackImage = Obj("BlackImage").Add<Image>();
			m.removeBtn = Obj("RemoveAdsBtn");
		});
		popups.Add<popUps>(p => { p.mainMenu = menu.gameObject; p.sorry = sorry; });
		// play, more and rate are the first three buttons, in buttonNames order.
		Obj("On_Awake").Add<On_Awake>(o => { o.text = Label("CoinsText"); o.play = buttons[0]; o.more = buttons[1]; o.rate = buttons[2]; });

		foreach (string part in new[] { "Tops", "Bottoms", "Shoes", "Body", "Eyes" }) {
			GameObject cloth = Obj(part);
			cloth.Add<SkinnedMeshRenderer>();
			cloth.Add<Costume_for_menu>(c => {
				c.costumes = new[] { Tex(part + "1"), Tex(part + "2") };
				// Each part gets two textures and two outfits named after it, such as
				// "TopsOutfit1".
				c.other_outifts = Many(2, i => Obj(part + "Outfit" + (i + 1), cloth));
			});
		}
		Obj("Reset").Add<Reset>(r => r.hero = new[] { Obj("Hero1"), Obj("Hero2") });
		Obj("ztester").Add<ztester>(z => z.TTT = Label("TestText"));
	}

	static void MilkScene () {
		GameObject complete = Obj("LevelComplete", null, false);
		Obj("GameManager").Add<GameManager>(g => g.LevelCompletePanel = complete);
		Label("MilkBottleNum");
		Label("DropPoints_Num");
		Obj("FillSlider").Add<Slider>();
		GameObject tank = Obj("TankFill");
		// The tank starts empty.
		tank.Add<Image>(i => i.fillAmount = 0);
		// Milk3 empties the tank in three stages, one at each of its shops.
		for (int i = 1; i <= (Application.loadedLevel == 3 ? 3 : 1); i++) {
			// The first shop is "MilkShop" at x 0; the others are "MilkShop2" at -20 and
			// "MilkShop3" at -40. Every shop needs 2 bottles and shares one tank image.
			GameObject shop = Obj(i == 1 ? "MilkShop" : "MilkShop" + i).At(-20 * (i - 1), 0, 0).Solid(true, 4);
			shop.Add<Renderer>();
			shop.Add<MilkManager>(m => { m.MilkBottles_Required = 2; m.TankFill_Slider = tank; });
		}
		for (int i = 1; i <= 2; i++) {
			GameObject house = Obj("House" + i).At(20 * i, 0, 0).Solid(true, 4);
			house.Add<Renderer>();
			GameObject slider = Obj("House" + i + "Slider", null, false);
			slider.Add<Slider>();
			house.Add<MilkCustomer>(c => c.MilkDrop_Slider = slider);
		}
		GameObject farm = Obj("Farm").At(0, 0, 40).Solid(true, 4);
		farm.Add<ParticleEmitter>();
		// The farm takes the tank image instead of a drop slider of its own.
		farm.Add<MilkCustomer>(c => c.TankFill_Slider = tank);
		Obj("MilkTruck", null, true, "Vehicle").At(0, 0, -10).Solid().Add<Rigidbody>(r => r.useGravity = false);
		Obj("Player", null, true, "Player").At(5, 0, -10).Solid();
	}

	static void BankScene () {
		GameObject cash = Obj("CashPlaces");
		for (int i = 1; i <= 3; i++)
			Obj("Cash" + i, cash).At(10 * i, 0, 0);
		GameObject secondFrame = Obj("Door2Frame");
		secondFrame.Add<TweenRotation>(t => { t.to = new Vector3(0, 90, 0); t.enabled = false; });
		GameObject second = Obj("Door2", secondFrame);
		Obj("BtnTap").Add<AudioSource>();
		Obj("Player").Solid();
		Obj("BankGameManager").Add<BankGameManager>(b => {
			b.CashPlacesParent = cash;
			// Child 2 is Cash3, the last of the three places the loop above makes.
			b.LastCashPlace = cash.transform.GetChild(2).gameObject;
			b.DriveCarPlace = Obj("DrivePlace");
			b.GameplayUI = Obj("GameplayUI");
			b.LevelSuccessPanel = Obj("LevelSuccess");
			b.LevelFailPanel = Obj("LevelFail");
			b.PausePanel = Obj("PausePanel");
			// The three panels start off screen at (0, -400, 0).
			foreach (GameObject panel in new[] { b.LevelSuccessPanel, b.LevelFailPanel, b.PausePanel })
				Slide(panel);
			// Slide returns Door1's TweenPosition, so the door starts at (0, -400, 0) and moves to
			// its origin when played.
			b.FirstDoorAnimation = Slide(Obj("Door1"));
			// Door2 swings to -90 degrees about y, while its frame's own tween turns to 90. Both
			// start disabled.
			b.SecondDoorAnimation = second.Add<TweenRotation>(t => { t.to = new Vector3(0, -90, 0); t.enabled = false; });
		});
	}

	static void ShipScene () {
		// Hidden until ShipGameManager.StartBtnPressed. ShowLevelFail hides it again and plays the
		// fail panel's slide.
		GameObject gameplay = Obj("GameplayUI", null, false);
		GameObject fail = Obj("LevelFail");
		Slide(fail);
		Obj("GameManager").Add<ShipGameManager>(s => { s.GameplayUI = gameplay; s.LevelFailPanel = fail; });
		Obj("UIController").Add<UIController>();
		GameObject jetSki = Obj("JetSki").At(0, 0, 0).Solid();
		jetSki.Add<Rigidbody>(r => r.drag = 1);
		jetSki.Add<AudioSource>();
		jetSki.Add<BoatController>(b => {
			b.waterLevel = 0; b.floatHeight = 2; b.bounceDamp = 0.05f; b.rotationFactor = 40;
			b.jetSkiSpeed = 2000; b.jetSkiReverseSpeed = 10; b.stuntPower = 100;
			b.jetskiMesh = Obj("Mesh", jetSki);
			b.Steering = Obj("SteeringWheel").Add<SteeringWheel>();
			b.SpeedSlider = Obj("SpeedSlider").Add<Slider>();
		});
		Obj("Mountain10").At(0, 0, 200).Solid(false, 20);
		Obj("CraneCam").Add<AnimationCompleteMethods>();
	}

	static void CarScene () {
		GameObject bus = Obj("Bus");
		bus.Add<CarVisuals>(v => v.brakeLights = Many(2, i => Obj("BrakeLight" + (i + 1), bus).Add<Light>()));
		Obj("DriveCam", bus, false).Add<Camera>();
		Obj("GameManager").Add<GameManager>(g => g.Bus = bus);
		GameObject mainCamera = Obj("Main Camera", null, true, "MainCamera");
		mainCamera.Add<Camera>(c => c.far = 200);
		GameObject cameras = Obj("CarCameras");
		// The main camera, at index 0, is active and TopCam hidden. CarCameras.Next starts from
		// index 0, so the first call shows TopCam and the second brings back the main camera.
		CarCameras switcher = cameras.Add<CarCameras>(c => c.cameras = new[] { mainCamera, Obj("TopCam", cameras, false) });
		GameObject ui = Obj("DrivingUI");
		ui.Add<CarMain>(c => c.MainCamera = switcher);
		ui.Add<UIControllerEdy>(u => u.MainCamera = mainCamera);
		GameObject man = Obj("Passenger").At(5, 0, 0);
		man.Add<Animator>();
		man.Add<Rigidbody>(r => r.useGravity = false);
		man.Add<CapsuleCollider>();
		man.Add<ManWalk>();
		man.Add<ManCollision>(m => m.canCollide = true);
		GameObject carRoot = Obj("CarRoot");
		Obj("PlayerCar", carRoot, true, "Player").Solid();
		Obj("car2", carRoot).Add<Animator>(a => a.enabled = false);
	}
}
