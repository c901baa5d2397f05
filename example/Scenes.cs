// The two scenes that the scripts load, built in code as the scene files would hold them. Textures,
// sprites and clips are blank placeholders that carry a name only.
using UnityEngine;

public static class Scenes {
	/// <summary>
	/// Every per-level array in Map is sized by this and filled by one loop, so all of them have
	/// the same length.
	/// </summary>
	const int Levels = 7;

	public static void Story () {
		GameObject[] envoirnments = new GameObject[3];
		// Only Env_1 starts active; ChangeCameraPositions.ActivateEnvoirnments later picks the
		// shown one by index.
		for(int i = 0; i < 3; i++) {
			envoirnments[i] = Make("Env_" + (i + 1), null, i == 0);
			Picture("story_" + (i + 1), envoirnments[i], 0.5f, 0.5f, 1, 1);
		}
		// HideLastStory looks up story_3 under the third environment and reads both its GUITexture
		// and this Fader, so both must be there.
		envoirnments[2].transform.FindChild("story_3").gameObject.AddComponent<Fader>();
		// Text_3 carries the GUIText, AudioSource and AutoTypeText that both the typing and
		// HideLastStory need; AutoTypeText takes the text set below when it starts.
		GameObject text = Make("Text_3", envoirnments[2]);
		text.AddComponent<GUIText>().text = "Hold the border.";
		text.AddComponent<AudioSource>();
		text.AddComponent<AutoTypeText>().sound = new AudioClip { name = "type_click" };
		// ChangeCameraPositions.Start finds this object by name and sends it a message that needs
		// no receiver, so the object only has to exist and be active.
		Make("AdsController");
		ChangeCameraPositions story = Make("Camera").AddComponent<ChangeCameraPositions>();
		story.envoirnments = envoirnments;
		// Three positions and rotations, indexed by ChangeCameraPositions.Position from 0 to 2.
		story.cameraPositions = new[] { new Vector3(0, 1, -10), new Vector3(20, 1, -10), new Vector3(40, 1, -10) };
		story.cameraRotations = new[] { new Vector3(0, 0, 0), new Vector3(0, 30, 0), new Vector3(10, 60, 0) };
		// The objects that EnableControls shows and hides when the story ends.
		story.Controls = Make("Controls", null, false);
		story.skipBtn = Picture("Skip", null, 0.9f, 0.1f).gameObject;
	}

	public static void Map () {
		GameObject player = Make("Player");
		// HealthRefill finds the player by this tag.
		player.tag = "Player";
		// ChangePositionController runs this component's TouchController to move the player.
		player.AddComponent<FPSinput>();
		player.AddComponent<FPScontroller>();
		GameObject playerCamera = Make("PlayerCamera", player);
		GameObject weapons = Make("WeaponManager", playerCamera);
		weapons.tag = "WeaponManager";
		WeaponManager weaponManager = weapons.AddComponent<WeaponManager>();
		weaponManager.guns = new GameObject[3];
		for(int i = 0; i < 3; i++) {
			// Only Gun_0 starts active, matching WeaponManager.index at 0, so only that gun's
			// WeaponScript updates and fires.
			weaponManager.guns[i] = Make("Gun_" + i, weapons, i == 0);
			weaponManager.guns[i].AddComponent<WeaponScript>();
		}
		ShowSelectedGun gunDisplay = Picture("GunDisplay", null, 0.8f, 0.9f).gameObject.AddComponent<ShowSelectedGun>();
		gunDisplay.GunDisplay = gunDisplay.gameObject;
		gunDisplay.Weapon0 = Blank("gun_0");
		gunDisplay.Weapon1 = Blank("gun_1");
		gunDisplay.Weapon2 = Blank("gun_2");

		GameObject controls = Make("Controls");
		// Added after FPScontroller, which fetches it in every Update; the build frame runs no
		// Update, so it is present before the first one.
		PlayerHealth health = player.AddComponent<PlayerHealth>();
		health.healthBar = Picture("HealthBar", null, 0.2f, 0.9f).gameObject;
		health.healthBarList = new Texture[11];
		// Eleven textures, health_0 to health_10, since the loop includes 10.
		for(int i = 0; i <= 10; i++) {
			health.healthBarList[i] = Blank("health_" + i);
		}
		health.bloodSplash = Make("BloodSplash", null, false);
		health.showBloodSplash = true;
		health.bloodScreen = Make("BloodScreen", null, false);
		health.showBloodScreen = true;
		health.controls = controls;
		health.HealthText = Label("HealthText", null, "100");

		GameObject sound = Make("Sound");
		sound.AddComponent<AudioSource>();
		GameObject pauseMenu = Make("PauseMenu", null, false);
		string[] buttons = { "Fire", "Change", "Pause" };
		for(int i = 0; i < 3; i++) {
			// Fire, Change and Pause stack at x 0.9 with y 0.2, 0.4 and 0.6; each button's
			// btn_type is its own name.
			TouchButtons button = Picture(buttons[i], controls, 0.9f, 0.2f + 0.2f * i).gameObject.AddComponent<TouchButtons>();
			button.btn_type = buttons[i];
			button.OnNorml = Blank(buttons[i] + "_normal");
			button.OnClick = Blank(buttons[i] + "_click");
			button.pauseMenu = pauseMenu;
			button.sound = sound;
		}
		ProneController prone = Picture("Prone", controls, 0.1f, 0.4f).gameObject.AddComponent<ProneController>();
		prone.btn_type = "Prone";
		prone.onNorml = Blank("prone_on");
		prone.onClick = Blank("prone_on_click");
		prone.offNorml = Blank("prone_off");
		prone.offClick = Blank("prone_off_click");
		GameObject[] barrels = { Make("Barrel_1"), Make("Barrel_2") };
		GameObject left = Picture("Left", controls, 0.1f, 0.2f).gameObject;
		GameObject right = Picture("Right", controls, 0.25f, 0.2f).gameObject;
		// Left and Right get the same setup; btn_type comes from the object's name, which
		// action_perform_on_btns compares with Right and Left.
		foreach(GameObject side in new[] { left, right }) {
			ChangePositionController move = side.AddComponent<ChangePositionController>();
			move.btn_type = side.name;
			move.BtnGuiTexture = side.GetComponent<GUITexture>();
			move.normalBtnImage = Blank("move_normal");
			move.SelecterBtnImage = Blank("move_selected");
			move.player = player;
			move.btn_Right = right;
			move.btn_Left = left;
			// Right moves along moveTowards_1 and Left along moveTowards_2.
			move.moveTowards_1 = "ForwardRight";
			move.moveTowards_2 = "ForwardLeft";
			// Both the FPSinput movement and the wait before the buttons unlock last this many
			// seconds.
			move.movingValue = 1;
			move.Barrels = barrels;
		}

		GameObject endCamera = Make("WaveEndCamera", null, false);
		GameObject pauseButton = Make("PauseButton");
		pauseButton.AddComponent<ButtonController>().pauseMenu = pauseMenu;
		PauseMenuController pauseMenuController = pauseButton.AddComponent<PauseMenuController>();
		// Stays off until ButtonController.PauseBtnPressed enables it.
		pauseMenuController.enabled = false;
		pauseMenuController.pauseMenu = pauseMenu;
		pauseMenuController.player = player;
		pauseMenuController.WaveEndCamera = endCamera;
		pauseMenuController.controls = controls;

		GameObject managerObject = Make("WaveManager");
		WaveManager waveManager = managerObject.AddComponent<WaveManager>();
		HealthRefill refill = managerObject.AddComponent<HealthRefill>();
		GameObject ui = Make("UI", null, false);
		WaveEndController waveEnd = ui.AddComponent<WaveEndController>();
		waveEnd.enabled = false;
		waveManager.Waves = new GameObject[Levels];
		waveManager.NumEenemyWave = new int[Levels];
		waveManager.PlayerPosition = new Vector3[Levels];
		waveManager.PlayerRotation = new Vector3[Levels];
		refill.refillOnWave = new bool[Levels];
		waveEnd.CashToAdd = new int[Levels];
		// Level n uses index n - 1: level 2 (i = 1) gets 3 enemies, a refill, 200 cash and the
		// start (0, 1, -1); level 3 gets 2 enemies, no refill and 300 cash. PlayerRotation keeps
		// its zero vectors.
		for(int i = 0; i < Levels; i++) {
			waveManager.Waves[i] = Wave(i + 1);
			waveManager.NumEenemyWave[i] = 2 + i % 2;
			waveManager.PlayerPosition[i] = new Vector3(0, 1, -i);
			refill.refillOnWave[i] = i % 2 == 1;
			waveEnd.CashToAdd[i] = 100 * (i + 1);
		}
		waveManager.player = player;
		waveManager.playerCamera = playerCamera;
		waveManager.WaveEndMenu = ui;
		waveManager.WaveEndCamera = endCamera;
		waveManager.controls = controls;
		waveManager.CurrentEnemies = Label("CurrentEnemies", null, "0");
		waveManager.TotalEnemies = Label("TotalEnemies", null, "0");
		waveManager.CashObj = Label("Cash", null, "0");
		waveManager.LevelSevenText = Make("LevelSevenText", null, false);
		// The NextWave object is active, but its picture starts switched off.
		Picture("NextWave", null, 0.5f, 0.7f).enabled = false;

		waveEnd.levelStatus = Make("LevelStatus", ui).AddComponent<UnityEngine.UI.Image>();
		waveEnd.MissionBegin = new Sprite { name = "mission_begin" };
		waveEnd.lvl_complete = new Sprite { name = "level_complete" };
		waveEnd.lvl_failed = new Sprite { name = "level_failed" };
		waveEnd.btn_home = Make("Home", ui);
		waveEnd.btn_next = Make("Next", ui);
		waveEnd.btn_quit = Make("Quit", ui);
		waveEnd.btn_restart = Make("Restart", ui);
		waveEnd.WaveMessageTxt = Label("WaveMessage", ui, "");
		waveEnd.WaveNumber = Label("WaveNumber", ui, "");
		waveEnd.WaveManagerObj = managerObject;
	}

	// A level's wave: the intro (briefing, proceed button and an enemy that waits for it) and a
	// second enemy further along the player's line of fire; in level 2 it rides on a truck.
	static GameObject Wave (int level) {
		// Inactive, so its enemies are neither updated nor hit by Raycast until the wave is
		// activated.
		GameObject wave = Make("Wave_" + level, null, false);
		GameObject intro = Make("Intro_" + level, wave);
		intro.AddComponent<WaveIntro>();
		Picture("Briefing_" + level, intro, 0.5f, 0.6f, 0.6f, 0.4f);
		// This button's btn_type is set here, not taken from its name.
		Picture("Proceed_" + level, intro, 0.5f, 0.2f).gameObject.AddComponent<btnProceedToWave>().btn_type = "btn_proceed";
		// The first enemy waits under the intro at distance 10; the second sits at 20 directly in
		// the wave, or in level 2 on the truck.
		Enemy("Enemy_" + level + "_a", intro, 10);
		if(level != 2) {
			Enemy("Enemy_" + level + "_b", wave, 20);
		} else {
			GameObject truck = Make("Truck", wave);
			GameObject rider = Enemy("Enemy_2_b", truck, 20);
			// The rider starts inactive and is handed to TruckInitializeEnemies, so Raycast skips
			// it until it is activated.
			rider.SetActive(false);
			truck.AddComponent<TruckInitializeEnemies>().enemies = new[] { rider };
		}
		return wave;
	}

	static GameObject Enemy (string name, GameObject parent, float distance) {
		GameObject enemy = Make(name, parent);
		// WeaponScript counts a hit only on an object with this tag.
		enemy.tag = "Enemy";
		// Set after parenting, so this is a world position; the transform stores it relative to
		// the parent.
		enemy.transform.position = new Vector3(0, 1, distance);
		// A ray along z from height 1 meets an enemy at distance 10 at 9, one radius short of its
		// centre.
		enemy.AddComponent<SphereCollider>().radius = 1;
		return enemy;
	}

	static GameObject Make (string name, GameObject parent = null, bool active = true) {
		GameObject made = new GameObject(name);
		// Parented before activation so that activeInHierarchy already reflects the parent.
		if(parent != null) made.transform.parent = parent.transform;
		made.SetActive(active);
		return made;
	}

	// A picture on the screen, centred at x, y with the width and height given, as fractions of the screen.
	static GUITexture Picture (string name, GameObject parent, float x, float y, float width = 0.1f, float height = 0.1f) {
		GameObject made = Make(name, parent);
		made.transform.position = new Vector3(x, y, 0);
		made.transform.localScale = new Vector3(width, height, 1);
		GUITexture picture = made.AddComponent<GUITexture>();
		// The texture is named after the object, which the show command prints in brackets.
		picture.texture = Blank(name);
		return picture;
	}

	static UnityEngine.UI.Text Label (string name, GameObject parent, string text) {
		UnityEngine.UI.Text label = Make(name, parent).AddComponent<UnityEngine.UI.Text>();
		label.text = text;
		return label;
	}

	static Texture2D Blank (string name) {
		return new Texture2D { name = name };
	}
}
