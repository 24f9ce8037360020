// Level1New: the prison level, played as levels 1-8 on every difficulty.
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	/// <summary>
	/// Shared with the builders below. LevelScene sets key before its first Prisoner call and
	/// marker before it calls Hero, because those builders read the fields when they wire
	/// HealthScript and Radar.
	/// </summary>
	static GameObject key, particles, marker;

	// A fighter of the prisoners' side: health bar in a holder, fists, a bat, the chase and the swing.
	static GameObject Prisoner (string name, bool active, Vector3 at) {
		// Each fighter is tagged "Prisoner" and placed at a world position. Every caller here
		// passes active false, so each one starts hidden until something switches it on.
		GameObject p = Obj(name, null, active, "Prisoner").At(at.x, at.y, at.z);
		p.Add<CapsuleCollider>(c => c.size = new Vector3(1, 2, 1));
		p.Add<Animator>();
		p.Add<NavMeshAgent>(a => a.stoppingDistance = 1.5f);
		p.Add<IsHittingScript>();
		// AIEnemyHit looks up this object's Animator on each swing and at its end, so the Animator
		// added above must stay on the same object.
		p.Add<AIEnemyHit>();
		// The bar sits inside a holder, unlike the hero's, which hangs straight off the hero.
		// HealthScript gets only the inner bar.
		GameObject bar = Obj("Bar", Obj("BarHolder", p));
		p.Add<HealthScript>(h => { h.Bar = bar; h.Key = key; });
		p.Add<NavAgentMove>();
		p.Add<RandomIdleAnim>(r => r.enabled = false);
		Obj("Fist", p).Solid(true).Add<WeaponHit>();
		// The bat starts inactive, so its trigger is out of play until
		// ActiveWeapon.ChangeEnemyWeaponState sets the Sword flag and switches it on. The fist is
		// active from the start.
		GameObject bat = Obj("Bat", p, false).Solid(true);
		bat.Add<WeaponHit>(w => w.hasBat = true);
		p.Add<ActiveWeapon>(w => w.bat = bat);
		return p;
	}

	/// <summary>
	/// A standing guard whose NavAgentMove starts disabled. Its cone reports to the shared alert
	/// slider and calls the police it is handed.
	/// </summary>
	static GameObject Guard (string name, GameObject police, Slider alert, GameObject gameManager, GameObject cam, float x) {
		GameObject g = Obj(name, null, true, "Man").At(x, 0, 60).Solid();
		g.Add<Animator>();
		g.Add<Rifle_police>(r => r.horizontal = true);
		g.Add<NavMeshAgent>(a => a.stoppingDistance = 1.5f);
		g.Add<AIEnemyHit>();
		g.Add<NavAgentMove>(n => n.enabled = false);
		// Obj zeroes the local position, then At sets a world position, so the cone is a 6-unit
		// trigger box 4 units past its guard along z. For x 20 the guard stands at (20, 0, 60) and
		// the cone at (20, 0, 64). Each cone gets its own label named after the guard, such as
		// "Guard3Text".
		Obj("Cone", g).At(x, 0, 64).Solid(true, 6).Add<Camera_detection>(c => {
			c.slide = alert; c.gameManager = gameManager; c.Cam = cam; c.police = police; c.text = Label(name + "Text");
		});
		return g;
	}

	static GameObject Hero (int index, Slider healthSlider) {
		// Both copies are named and tagged "Player", but only index 1 starts active.
		GameObject hero = Obj("Player", null, index == 1, "Player").At(0, 0.1f, 0);
		hero.Add<CapsuleCollider>(c => c.size = new Vector3(1, 2, 1));
		hero.Add<Rigidbody>(r => r.useGravity = false);
		hero.Add<Animator>();
		hero.Add<HeroCtrl>();
		hero.Add<IsHittingScript>();
		// marker is the inactive template from LevelScene. Radar.createRadarObjects copies it,
		// parents the copy to its target and activates only the copy.
		hero.Add<Radar>(r => r.RadarMarker = marker);
		hero.Add<HealthScript>(h => { h.PlayerSlider = healthSlider; h.Bar = Obj("Bar", hero); });
		hero.Add<ActiveWeapon>(w => {
			// ChangePlayerWeaponState indexes this two-entry array with the saved "WeaponsNo", so
			// that value must be 0 or 1 in this level. Both weapons start hidden.
			w.playerWeapons = Many(2, i => Obj("Weapon" + i, hero, false).Solid(true));
			foreach (GameObject weapon in w.playerWeapons)
				weapon.Add<WeaponHit>(h => h.hasBat = true);
			// Hidden until ActiveWeapon.ShowShield, which also shows UIManager's shieldBtn.
			w.shield = Obj("Shield", hero, false);
		});
		Obj("Fist", hero).Solid(true).Add<WeaponHit>();
		Obj("EndCam", hero, false).Add<Camera>();
		GameObject tops = Obj("Tops", hero);
		tops.Add<SkinnedMeshRenderer>();
		tops.Add<CostumeChanger>(c => c.costumes = new[] { Tex("jacket1"), Tex("jacket2") });
		GameObject body = Obj("Body", hero);
		body.Add<SkinnedMeshRenderer>();
		body.Add<CostumeChanger>(c => c.other_outifts = new[] { Obj("Hat1", body, false), Obj("Hat2", body, false) });
		return hero;
	}

	static void LevelScene () {
		// The key and the hit effect are prefab assets, active and out of the scene: HealthScript and
		// WeaponHit do not activate their copies.
		key = Engine.Prefab(Obj("Key", null, true, "Key").Solid());
		marker = Obj("RadarMarker", null, false);
		GameObject mainCamera = Obj("Main Camera", null, true, "MainCamera").At(0, 50, 0);
		mainCamera.Add<Camera>();
		mainCamera.Add<raycasting_wall>(r => { r.camera1 = Obj("WallCam1", null, false); r.camera2 = Obj("WallCam2", null, false); });
		// Placed at the main camera's height, 30 units ahead along z, with a solid collider and
		// the "wall" tag.
		Obj("Wall", null, true, "wall").At(0, 50, 30).Solid();

		// Both heroes share this one health slider. Both sliders start full at 1.
		Slider health = Obj("HealthSlider").Add<Slider>(s => s.value = 1);
		Slider alert = Obj("AlertSlider").Add<Slider>(s => s.value = 1);
		GameObject[] heroes = { Hero(0, health), Hero(1, health) };
		// The active hero. The laser, the weapon shop and HitBtn below are wired to it, not to
		// heroes[0].
		GameObject hero = heroes[1];

		GameObject audios = Obj("Audios");
		foreach (string clip in new[] { "Buzzer", "LevelFailSound", "LevelSuccessSound" })
			Sound(clip, audios);
		Sound("BtnTap");
		GameObject bus = Obj("Bus");
		// GameManager.EngineStarted plays this source.
		bus.Add<AudioSource>();
		Obj("Lifter", bus).Add<Animation>(a => a["Liftup"].length = 2);
		// Both lights start off. GameManager.lightActions flips its own flag, which starts false,
		// so the first call turns both on and the next turns both off.
		Light[] lights = Many(2, i => Obj("BusLight" + (i + 1), bus).Add<Light>(l => l.enabled = false));
		GameObject gameManager = Obj("GameManager");
		gameManager.Add<GameManager>(g => { g.Bus = bus; g.Map = Obj("Map", null, false); g.SirenSound = Sound("Siren"); g.BusLights = lights; });

		GameObject door = Obj("CellDoor");
		door.Add<Rigidbody>(r => r.useGravity = false);
		GameObject door2 = Obj("Door2");
		Obj("3DCoin").At(3, 0, 3).Solid().Add<OnCollisionScript>(c => {
			c.door = door; c.door2 = door2; c.text = Label("KillCoins"); c.main_coin_value = Label("CoinsText");
		});
		// Added to the key prefab itself, so every copy of the key carries the same doors and coin
		// labels as the coin.
		key.Add<OnCollisionScript>(c => { c.door = door; c.door2 = door2; c.text = Label("KillCoins"); c.main_coin_value = Label("CoinsText"); });
		particles = Engine.Prefab(Obj("HitEffect"));
		particles.Add<ParticleEmitter>();
		Obj("ParticleList").Add<AssignPArticleList>(p => {
			// All nine entries are the same ParticleEmitter, the one on the HitEffect prefab, so
			// any index gives the same effect.
			p.particlesList = Many(9, i => particles.GetComponent<ParticleEmitter>());
			p.bloodParticle = particles;
			// This runs inside the setter, so the AudioSource goes on the ParticleList object
			// itself.
			p.HitSound = p.gameObject.Add<AudioSource>();
			// Three blank clips, named hit0 to hit2.
			p.soundList = Many(3, i => new AudioClip { name = "hit" + i });
		});

		GameObject police = Obj("Police", null, false, "Man").At(0, 0, 80).Solid();
		// The hero rig's own parts come first: GeneratePrisoners switches children 0 and 1 off on every copy.
		Obj("RigCamera", police);
		Obj("RigControls", police);
		// Child 2, after the two rig parts. With no At call it sits at the police's own position.
		// Unlike the guards' cones, it has no police or label set.
		Obj("Cone", police).Solid(true, 6).Add<Camera_detection>(c => { c.slide = alert; c.gameManager = gameManager; c.Cam = mainCamera; });
		GameObject policeBar = Obj("Bar", Obj("BarHolder", police));
		police.Add<Animator>();
		police.Add<NavMeshAgent>(a => a.stoppingDistance = 1.5f);
		police.Add<HeroCamera>();
		police.Add<HeroCtrl>();
		police.Add<IsHittingScript>();
		police.Add<AIEnemyHit>();
		police.Add<HealthScript>(h => h.Bar = policeBar);
		police.Add<NavAgentMove>(n => n.police = true);
		police.Add<Rifle_police>();
		police.Add<PolicePrefatHit>();

		// The police that a cone calls: a fighter that the player's blows hurt, as the prisoners are.
		GameObject alarmPolice = Prisoner("AlarmPolice", false, new Vector3(-10, 0, 70));
		// Guards 1 to 6 stand at x 0, 10, up to 50, all at z 60, and all call the same
		// alarmPolice.
		GameObject[] guards = Many(6, i => Guard("Guard" + (i + 1), alarmPolice, alert, gameManager, mainCamera, 10 * i));
		Obj("AlarmCamera").At(-20, 0, 60).Solid(true, 6).Add<Camera_detection>(c => {
			// Setting tag on the component sets the AlarmCamera object's tag to "cone". The
			// guards' cones keep "Untagged".
			c.tag = "cone"; c.slide = alert; c.gameManager = gameManager; c.Cam = mainCamera; c.police = alarmPolice;
		});
		GameObject sneakBtn = Obj("SneakBtn", null, false);
		GameObject spots = Obj("SneakSpots");
		GameObject[] sneakPositions = Many(6, i => Obj("SneakPos" + (i + 1)).At(10 * i, 0, 58));
		// Spot i stands at x 10i - 10 and z 57, one unit behind SneakPos i at z 58 and three
		// behind Guard i at z 60. For i 3 all three share x 20. Every spot gets the whole guards
		// and positions arrays, not only its own entry.
		for (int i = 1; i <= 6; i++)
			Obj(i.ToString(), spots).At(10 * i - 10, 0, 57).Solid(true).Add<Sneak_attack>(s => {
				s.button = sneakBtn; s.Prisoner = guards; s.positions = sneakPositions;
			});

		// Hidden templates that GeneratePrisoners receives as policePrefabs.
		GameObject[] templates = { Prisoner("Prisoner1", false, new Vector3(20, 0, 20)), Prisoner("Prisoner2", false, new Vector3(22, 0, 20)) };
		GameObject gangster = Prisoner("Gangster", false, new Vector3(40, 0, 40));
		GameObject lazers = Obj("Lazers", null, false);
		// farEnd lies 10 units along x from the laser, both at z 100, under the hidden Lazers
		// parent.
		Obj("Laser", lazers).At(0, 0, 100).Solid(true).Add<SlideBackFore>(s => {
			s.farEnd = Obj("LaserEnd", lazers).At(10, 0, 100).transform;
			s.slide = alert; s.player = hero; s.hero = hero.GetComponent<Animator>(); s.gameManager = gameManager; s.Cam = mainCamera;
		});

		GameObject controller = Obj("Controller");
		GameObject arrow = Obj("Arrow", null, false);
		GameObject success = Obj("LevelSuccess", null, false);
		Obj("Stars", success);
		Obj("Buttons", success);
		GameObject fail = Obj("LevelFail");
		// The fail panel is active, but its buttons start off screen at (0, -400, 0) until their
		// tween plays.
		Slide(Obj("FailButtons", fail));
		// Exit i stands at x 30i, so Exit1 is at 30 and Exit8 at 240. Each levelChanger and the
		// arrow get the whole array.
		GameObject[] exits = Many(8, i => Obj("Exit" + (i + 1), null, false).At(30 * i + 30, 0, 0).Solid());
		foreach (GameObject exit in exits)
			exit.Add<levelChanger>(l => { l.success_panel = success; l.arrow = arrow; l.Controller = controller; l.level = exits; l.police = police; });
		arrow.Add<arrow_for_destination>(a => a.level = exits);
		GameObject[] objectives = Many(7, i => Obj("Objective" + (i + 1), null, false));
		// Each OK button is handed its own objective as the panel.
		foreach (GameObject objective in objectives)
			Obj("OK", objective).Add<on_click_button>(o => { o.panel = objective; o.controller = controller; });

		Obj("UIManager").Add<UIManager>(u => {
			u.objective = objectives;
			u.Controller = controller;
			u.levels = exits;
			u.liftupbtn = Obj("LiftBtn");
			u.liftupbtn.Add<RawImage>();
			u.liftText = new[] { Tex("liftDown"), Tex("liftUp") };
			// LightBtn gets a RawImage but is not stored on the UIManager.
			Obj("LightBtn").Add<RawImage>();
			u.engineBtn = Obj("EngineBtn");
			// Left enabled, so the tween plays once from the scene's start. The button grows from
			// 1 to 1.2 over the default 1 second of unscaled time, then the tween stops.
			u.engineBtn.Add<TweenScale>(t => { t.from = Vector3.one; t.to = new Vector3(1.2f, 1.2f, 1.2f); });
			u.hornSound = Sound("Horn");
			u.GameplayUI = Obj("GameplayUI");
			u.PausePanel = Obj("PausePanel", null, false);
			u.LevelSuccessPanel = success;
			u.LevelFailPanel = fail;
			u.lightOn = Tex("lightOn");
			u.lightOff = Tex("lightOff");
			u.topBar = Obj("TopBar");
			u.bottomBar = Obj("BottomBar");
			// Both bars start off screen at (0, -400, 0), with their tweens disabled.
			Slide(u.topBar);
			Slide(u.bottomBar);
			u.weaponBtn = Obj("WeaponBtn");
			u.shieldBtn = Obj("ShieldBtn", null, false);
			u.RadarCam = Obj("RadarCam");
			u.loading = Obj("Loading", null, false);
			u.hint = Obj("Hint", null, false);
		});
		Obj("HeroUIController").Add<HeroUIController>(h => {
			h.attackBtn = Obj("AttackBtn");
			h.attackBtn.Add<Image>();
			// Blank sprites, told apart only by name.
			h.punchAttack = new Sprite { name = "punch" };
			h.batAttack = new Sprite { name = "bat" };
		});

		// Made after the hero and exits that its Start looks up.
		Obj("generatePrisons").Add<GeneratePrisoners>(g => {
			g.active_player = heroes;
			g.inMates = new[] { Prisoner("Inmate1", false, new Vector3(-5, 0, 5)), Prisoner("Inmate2", false, new Vector3(5, 0, 5)) };
			g.Warden = Prisoner("Warden", false, new Vector3(0, 0, 30));
			g.level3_prisoner = Obj("Level3Prisoner", null, false);
			g.lazers = lazers;
			g.level7_guards = guards;
			g.policePrefabs = templates;
			g.policeMan = police;
			g.Gangster = gangster;
			// Three positions at x 20, 25 and 30, all at z 20.
			g.PrisonerPosition = Many(3, i => Obj("PrisonerPosition" + (i + 1)).At(20 + 5 * i, 0, 20));
			g.PrisonerCountText = Label("PrisonerCount");
		});

		GameObject cellDoor = Obj("FriendDoor");
		cellDoor.Add<Rigidbody>(r => r.useGravity = false);
		GameObject friend = Obj("FriendPrisoner");
		friend.Add<Animator>();
		friend.Add<Friend_Prisoner>(f => f.door = cellDoor);
		// It has no collider, and its NavAgentMove starts disabled.
		GameObject freed = Obj("prisoner").At(-10, 0, 10);
		freed.Add<Animator>();
		freed.Add<NavMeshAgent>(a => a.stoppingDistance = 1.5f);
		freed.Add<AIEnemyHit>();
		freed.Add<NavAgentMove>(n => n.enabled = false);

		GameObject walker = Obj("Prisoner123").At(-20, 0, -20).Solid();
		walker.Add<Animator>();
		// A tighter stopping distance, 0.5, than the 1.5 of the fighters.
		walker.Add<NavMeshAgent>(a => a.stoppingDistance = 0.5f);
		walker.Add<AIEnemyHit>();
		walker.Add<NavAgentMove>();
		GameObject waypoints = Obj("Waypoints");
		// Waypoint i stands at x -20 - 10i, so "1" is at -30 and "5" at -70. Each is a trigger
		// whose ChangeDestination points at the walker.
		for (int i = 1; i <= 5; i++)
			Obj(i.ToString(), waypoints).At(-20 - 10 * i, 0, -20).Solid(true).Add<ChangeDestination>(c => c.PrisonerWalking = walker);

		Obj("DoorWarning").At(-5, 0, -5).Solid(true).Add<OnCollision_door>(o => o.warningPanel = Obj("WarningPanel", null, false));
		GameObject weapon = Obj("WeaponShop");
		// Hero ran its ActiveWeapon setter when the hero was built, so playerWeapons already
		// exists here. Shop gets the same array object, not a copy.
		weapon.Add<Shop>(s => s.allweapons = hero.GetComponent<ActiveWeapon>().playerWeapons);
		Obj("HitBtn").Add<LEvelScript>(l => { l.Player = hero; l.weapon = weapon; });
		Obj("PoliceLights").Add<PoliceLiteScript>(p => p.lights = Many(4, i => Obj("PoliceLight" + (i + 1))));
		Obj("IntroCam").Add<AnimationCamScript>();
	}
}
