/*
 * Level play in the example is checked by feeding it command lines and reading back the scene, the
 * HUD texts, PlayerPrefs and the time scale. Each test may first set prefs, then starts a level
 * through Level, which writes CurrentLevel, loads Map_1 and waits a tenth of a second. The base
 * constructor clears prefs and resets the scripts' statics before each test. Play also returns the
 * console output, so a test can count printed lines to see that an input acted once.
 */
using System;
using UnityEngine;
using Xunit;

public class LevelTests : GameTest {
	[Fact]
	public void LevelStart_PicksWave_PlacesPlayer_ShowsHud_LevelSevenNote () {
		// Cash is written before the level loads, and the HUD is expected to show it once the
		// level starts.
		Play("pref Cash 250");
		Level(7);
		Assert.True(Active("Wave_7"));
		Assert.False(Active("Wave_1"));
		Assert.Equal(new Vector3(0, 1, -6), Find("Player").transform.position);
		// Wave 7 expects two enemies, with none killed yet.
		Assert.Equal("2", Text("TotalEnemies"));
		Assert.Equal("0", Text("CurrentEnemies"));
		Assert.Equal("250", Text("Cash"));
		Assert.True(Active("LevelSevenText"));
		// Only the wait of just over five seconds separates the shown note from the hidden one.
		Play("wait 5.1");
		Assert.False(Active("LevelSevenText"));
	}

	[Fact]
	public void WaveIntro_HidesEnemiesUntilProceed_TruckBringsItsEnemies () {
		Level(2);
		Assert.True(Active("Briefing_2"));
		// Before Proceed, Enemy_2_a stays hidden while Enemy_2_b is already active, and tapping
		// Proceed_2 closes the briefing and shows Enemy_2_a.
		Assert.False(Active("Enemy_2_a"));
		Assert.True(Active("Enemy_2_b"));
		Play("tap Proceed_2");
		Assert.False(Active("Briefing_2"));
		Assert.False(Active("Proceed_2"));
		Assert.True(Active("Enemy_2_a"));
	}

	[Fact]
	public void Fire_ByClickAndTouch_RemovesAndCountsTheEnemyHit () {
		Level(1);
		// Each shot removes one enemy, a before b, and adds one to the "enemy" pref.
		Play("tap Proceed_1", "tap Fire");
		Assert.False(Active("Enemy_1_a"));
		Assert.True(Active("Enemy_1_b"));
		Assert.Equal(1, PlayerPrefs.GetInt("enemy"));
		// Only the touch's output is captured here, so exactly one "fire." line shows that the
		// touch fired a single time.
		string printed = Play("touch Fire", "wait 0.1");
		Assert.Single(printed.Split(Environment.NewLine), line => line == "fire.");
		Assert.False(Active("Enemy_1_b"));
		Assert.Equal(2, PlayerPrefs.GetInt("enemy"));
	}

	[Fact]
	public void ChangeGun_TakesTheNext_WrapsRound () {
		Level(1);
		Play("tap Change", "wait 0.1");
		Assert.True(Active("Gun_1"));
		Assert.False(Active("Gun_0"));
		Assert.Equal("gun_1", Find("GunDisplay").GetComponent<GUITexture>().texture.name);
		// A tap and a touch before the wait are expected to end on Gun_0 and its texture, which
		// checks the wrap back to the first gun.
		Play("tap Change", "touch Change", "wait 0.1");
		Assert.True(Active("Gun_0"));
		Assert.Equal("gun_0", Find("GunDisplay").GetComponent<GUITexture>().texture.name);
	}

	[Fact]
	public void Pause_Resume_Restart_GoToMenuSkipsTheStory () {
		Level(1);
		Play("tap Pause");
		Assert.Equal(0, Time.timeScale);
		Assert.True(Active("PauseMenu"));
		// PauseBtnPressed hides the Player and the Controls, and Resume is expected to undo both
		// and to restore the time scale to 1.
		Play("send PauseButton PauseBtnPressed");
		Assert.False(Active("Player"));
		Assert.False(Active("Controls"));
		Play("send PauseButton Resume");
		Assert.True(Active("Player"));
		Assert.False(Active("PauseMenu"));
		Assert.Equal(1, Time.timeScale);

		// The old Player is kept so that, after Restart, Unity's null equality can show it
		// destroyed while a new Player is active.
		GameObject player = Find("Player");
		Play("tap Pause", "send PauseButton Restart");
		Assert.True(player == null);
		Assert.True(Active("Player"));
		Assert.Equal(1, Time.timeScale);

		Play("tap Pause", "send PauseButton GoToMenu");
		Assert.Equal("Story", Application.loadedLevelName);
		Assert.True(Active("Controls"));
	}

	[Fact]
	public void Prone_IgnoresHits () {
		Level(1);
		// The first Prone tap makes the 30 damage miss; the second tap ends it, and the same hit
		// takes health from 100 to 70.
		Play("tap Prone", "send Player Damage 30");
		Assert.Equal("100", Text("HealthText"));
		Play("tap Prone", "send Player Damage 30");
		Assert.Equal("70", Text("HealthText"));
	}

	[Fact]
	public void Move_RightForASecond_TapsWhileMovingIgnored () {
		Level(1);
		// The second Right tap comes while the player is still moving, so "Right" is printed once,
		// and Barrel_1 appears only after the one-second move.
		string printed = Play("tap Right", "tap Right");
		Assert.Single(printed.Split(Environment.NewLine), line => line == "Right");
		Assert.False(Active("Barrel_1"));
		Play("wait 1");
		Assert.True(Active("Barrel_1"));
		Vector3 position = Find("Player").transform.position;
		Assert.True(position.x > 1 && position.z > 1);
		Assert.False(Active("Right"));
	}

	[Fact]
	public void Health_DamageBloodMedicine_DeathAtZeroFailsTheWave () {
		Play("pref Cash 50");
		Level(1);
		Play("send Player Damage 30");
		Assert.Equal("70", Text("HealthText"));
		Assert.True(Active("BloodSplash"));
		Play("wait 1.6");
		Assert.False(Active("BloodSplash"));
		Assert.True(Active("BloodScreen"));
		Play("send Player Medicine");
		Assert.Equal("100", Text("HealthText"));

		// A hit of 100 from full health takes it to 0 at once, and after 1.1 seconds the wave
		// counts as failed, with no reward and Cash left at 50.
		Play("send Player Damage 100");
		Assert.Equal("0", Text("HealthText"));
		Assert.False(Active("Controls"));
		Assert.Equal("health_0", Find("HealthBar").GetComponent<GUITexture>().texture.name);
		Play("wait 1.1");
		Assert.False(Active("Player"));
		Assert.Equal("Level Reward: 0", Text("WaveMessage"));
		Assert.Equal("level_failed", Find("LevelStatus").GetComponent<UnityEngine.UI.Image>().sprite.name);
		Assert.Equal(50, PlayerPrefs.GetInt("Cash"));
		Play("send UI GoToMenu");
		Assert.True(Active("Controls"));
	}

	[Fact]
	public void WaveOver_EndScreenPays_NextLoadsTheNextLevel () {
		Play("pref Cash 50");
		Level(1);
		// Two shots clear both enemies of wave 1, and after 2 seconds the end screen pays 100, so
		// Cash goes from 50 to 150.
		Play("tap Proceed_1", "tap Fire", "tap Fire", "wait 2");
		Assert.False(Active("Player"));
		Assert.True(Active("WaveEndCamera"));
		Assert.Equal("Level Reward: 100", Text("WaveMessage"));
		Assert.Equal("Level # 1", Text("WaveNumber"));
		Assert.Equal(150, PlayerPrefs.GetInt("Cash"));
		Assert.True(Active("Next"));
		Play("send UI Next", "wait 0.1");
		Assert.Equal(2, PlayerPrefs.GetInt("CurrentLevel"));
		Assert.True(Active("Wave_2"));
	}

	[Fact]
	public void LastLevel_NextUnlocksTheNextMap_QuitEndsTheRun () {
		Level(7);
		// Quit only sets Engine.Quitted, so Next still works afterwards: it unlocks map 8, loads
		// LevelSelect and leaves the scene empty.
		Play("tap Proceed_7", "tap Fire", "tap Fire", "wait 2", "send UI Quit");
		Assert.True(Engine.Quitted);
		Play("send UI Next");
		Assert.Equal(1, PlayerPrefs.GetInt("Map_8_Available"));
		Assert.Equal("LevelSelect", Application.loadedLevelName);
		Assert.Empty(Engine.Scene);
	}

	[Fact]
	public void DirectStartNextWave_NextWaveInPlace_RefillsHealth () {
		Level(1);
		// The next wave starts in the same scene: Wave_1 is swapped for Wave_2 with 3 enemies, and
		// the earlier 30 damage is healed back to 100.
		Play("send Player Damage 30", "send WaveManager DirectStartNextWave");
		Assert.False(Active("Wave_1"));
		Assert.True(Active("Wave_2"));
		Assert.True(Find("NextWave").GetComponent<GUITexture>().enabled);
		Assert.Equal("100", Text("HealthText"));
		Assert.Equal("3", Text("TotalEnemies"));
	}

	[Fact]
	public void DirectStartNextWave_AfterTheLastWave_LoadsLevelSelection () {
		Level(7);
		Play("send WaveManager DirectStartNextWave");
		Assert.Equal("LevelSelection", Application.loadedLevelName);
	}

	[Fact]
	public void NextWave_AfterTheEndScreen_TakesTheNextWavesTarget () {
		Level(1);
		Play("tap Proceed_1", "tap Fire", "tap Fire", "wait 2");
		// NextWave is sent straight through Unity's SendMessage instead of Play, and the wave
		// target is expected to become wave 2's count of 3.
		GameObject.Find("WaveManager").SendMessage("NextWave");
		Assert.Equal(3, Find("WaveManager").GetComponent<WaveManager>().NumEnemyInWave);
		Assert.True(Active("Player"));
		Assert.False(Active("UI"));
		Assert.True(Active("Wave_2"));
	}

	[Theory]
	[InlineData(0, true)]
	[InlineData(1, false)]
	public void SoundObject_OnlyWhileMusicIsZero (int music, bool on) {
		Play("pref Music " + music);
		Level(1);
		Assert.Equal(on, Active("Sound"));
	}

	[Fact]
	public void TimedDestroy_DestroysItsObjectAfterDestroyTime () {
		Level(1);
		// The object is made after the level has loaded; it is still alive at 0.5 seconds, and by
		// 1.2 seconds, past its destroyTime of 1, Unity's null equality shows it gone.
		GameObject smoke = new GameObject("Smoke");
		smoke.AddComponent<SM_destroyThisTimed>().destroyTime = 1;
		Play("wait 0.5");
		Assert.True(smoke);
		Play("wait 0.7");
		Assert.True(smoke == null);
	}
}
