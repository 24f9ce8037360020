/*
 * Checks all 24 level and difficulty pairs against expected tables, then drives fights, exits and
 * the pause menu through Play. Each row of the tables is one mode (0 easy, 1 medium, 2 hard), and
 * each column is a level minus one. Play advances time and sends messages with Do, lands blows
 * with Hit, and reads state back through Get, Active and Spawned. Static values such as
 * Time.timeScale, HealthScript.prisonerDeathCount and PlayerPrefs are read directly, so they carry
 * state between steps within one test.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests
{
	/// <summary>
	/// Counts of spawned prisoners. For example, hard level 4 expects 12.
	/// </summary>
	static readonly int[][] Prisoners = {
		new[] { 1, 4, 3, 6, 2, 4, 6, 1 },
		new[] { 2, 5, 6, 8, 4, 6, 6, 2 },
		new[] { 3, 3, 7, 12, 6, 8, 10, 5 },
	};
	/// <summary>
	/// Counts of Police(Clone) objects. There are none before level 5, and level 5 expects 2 on
	/// every mode.
	/// </summary>
	static readonly int[][] Police = {
		new[] { 0, 0, 0, 0, 2, 0, 5, 0 },
		new[] { 0, 0, 0, 0, 2, 4, 6, 0 },
		new[] { 0, 0, 0, 0, 2, 8, 10, 0 },
	};
	/// <summary>
	/// Max health that each spawned prisoner gets. For example, medium level 3 expects 170.
	/// </summary>
	static readonly float[][] Health = {
		new[] { 50f, 50, 100, 100, 130, 130, 130, 160 },
		new[] { 100f, 100, 170, 170, 170, 170, 170, 200 },
		new[] { 120f, 120, 200, 200, 200, 250, 250, 250 },
	};
	static readonly string[] Modes = { "easy", "medium", "hard" };

	/// <summary>
	/// Yields 3 × 8 = 24 cases, with mode used as an index into Modes and level counting from 1.
	/// </summary>
	public static TheoryData<int, int> EveryLevel () {
		var data = new TheoryData<int, int>();
		for (int mode = 0; mode < 3; mode++)
			for (int level = 1; level <= 8; level++)
				data.Add(mode, level);
		return data;
	}

	[Theory]
	[MemberData(nameof(EveryLevel))]
	public void Every_level_on_every_difficulty_is_set_up_and_spawns_its_prisoners (int mode, int level) {
		var play = Play.Level(Modes[mode], level).Do("wait 16");
		var generator = play.Get<GeneratePrisoners>("generatePrisons");
		Assert.Equal(level, generator.levelNumber);
		Assert.Equal(Prisoners[mode][level - 1], generator.prisonersCount);
		// Subtracting Extras separates the spawned prisoners from the Prisoner-tagged objects
		// already placed in the scene.
		Assert.Equal(Prisoners[mode][level - 1], GameObject.FindGameObjectsWithTag("Prisoner").Length - Extras(level, play));
		Assert.Equal(1f, Time.timeScale);
		// The counter's target adds the scene's own prisoners: 2 on levels 1 and 7, and 1 on level
		// 8. Easy level 1 gives 1 + 2, shown as "0 / 3".
		Assert.Equal("0 / " + (generator.prisonersCount + (level == 1 || level == 7 ? 2 : level == 8 ? 1 : 0)), play.Get<Text>("PrisonerCount").text);

		// Hint shows only on medium and hard in levels 1 and 2. WeaponBtn shows on medium and hard
		// in every level.
		Assert.Equal(mode > 0 && level <= 2, play.Active("Hint"));
		Assert.Equal(mode > 0, play.Active("WeaponBtn"));
		Assert.Equal(level == 3, play.Active("Level3Prisoner"));
		Assert.Equal(level == 7, play.Active("Warden"));
		Assert.Equal(level == 8, play.Active("Lazers"));
		// Guard1 is inactive on easy levels 2 to 6 and on hard level 7, and active for every other
		// pair.
		Assert.Equal(!(mode == 0 && level >= 2 && level <= 6 || mode == 2 && level == 7), play.Active("Guard1"));
		// The gangster's cooldown falls with difficulty: 3, 2 and 1.5. Spawned prisoners use 3,
		// 2.5 and 2.
		Assert.Equal(new[] { 3f, 2f, 1.5f }[mode], play.Get<AIEnemyHit>("Gangster").attackCoolDown);

		// Only clones named Police(Clone) count, so other objects tagged Man are left out.
		GameObject[] police = System.Array.FindAll(GameObject.FindGameObjectsWithTag("Man"), p => p.name == "Police(Clone)");
		Assert.Equal(Police[mode][level - 1], police.Length);
		var followed = new System.Collections.Generic.HashSet<GameObject>();
		foreach (GameObject prisoner in play.Spawned()) {
			Assert.Equal(new[] { 3f, 2.5f, 2f }[mode], prisoner.GetComponent<AIEnemyHit>().attackCoolDown);
			Assert.Equal(Health[mode][level - 1], prisoner.GetComponent<HealthScript>().MaxHealth);
			// The sword is drawn only on easy level 1 and on hard levels 6 and 7.
			Assert.Equal(mode == 0 && level == 1 || mode == 2 && level >= 6 && level <= 7, prisoner.GetComponent<Animator>().GetBool("Sword"));
			// Elsewhere NavAgentMove's Start sends every prisoner at the player.
			if (level == 5 || level == 7)
				Assert.Contains(prisoner.GetComponent<NavAgentMove>().FollowObject, police);
			// Collects the distinct follow targets, so the level 7 check can tell whether two
			// prisoners share one officer.
			followed.Add(prisoner.GetComponent<NavAgentMove>().FollowObject);
		}
		// With as many police as prisoners, each prisoner follows its own.
		if (level == 7 && police.Length == generator.prisonersCount)
			Assert.Equal(police.Length, followed.Count);

		// On level 2 the player starts 3 units along x from Exit1. On level 8 the player starts
		// exactly at Exit7, and the gangster moves at speed 6.
		if (level == 2)
			Assert.Equal(play["Exit1"].transform.position + new Vector3(3, 0, 0), play["Player"].transform.position);
		if (level == 3)
			Assert.Equal(new Vector3(180.73f, 0.1f, 233.15f), play["Player"].transform.position);
		if (level == 8) {
			Assert.Equal(play["Exit7"].transform.position, play["Player"].transform.position);
			Assert.Equal(6f, play.Get<NavMeshAgent>("Gangster").speed);
		}
	}

	// The prisoners that the scene holds beside the spawned ones.
	static int Extras (int level, Play play) {
		// For example, level 1 without an active gangster gives 2.
		return (level == 1 ? 2 : 0) + (level == 7 ? 1 : 0) + (play.Active("Gangster") ? 1 : 0);
	}
}

public class FightTests
{
	/// <summary>
	/// Two blows empty the bar (local scale y reaches 0) but leave the prisoner alive. The third
	/// blow kills it, and after "wait 3.1" the bar holder is gone, a key has dropped and the
	/// counter reads "1 / 3".
	/// </summary>
	[Fact]
	public void Player_kills_a_prisoner_with_the_blow_after_its_bar_is_empty () {
		var play = Play.Level("easy", 1).Do("wait 0.2", "send HeroUIController Attack1Down");
		string prisoner = play.Spawned()[0].name;
		play.Hit("Player/Fist", prisoner, 2);
		Assert.Equal(0f, play[prisoner + "/BarHolder/Bar"].transform.localScale.y);
		Assert.False(play.Get<HealthScript>(prisoner).isDead);
		play.Hit("Player/Fist", prisoner).Do("wait 3.1");
		Assert.True(play.Get<Animator>(prisoner).GetBool("PersonDead"));
		Assert.Null(play[prisoner + "/BarHolder"]);
		Assert.NotNull(play["Key(Clone)"]);
		Assert.Equal(1, HealthScript.prisonerDeathCount);
		Assert.Equal("1 / 3", play.Get<Text>("PrisonerCount").text);
	}

	/// <summary>
	/// Eleven swings in all. Each of the first ten lowers the health slider by 0.1, so it reads 0.9
	/// after the first and 0.0 after the tenth. The eleventh blow, landing on an empty bar, kills
	/// the player.
	/// </summary>
	[Fact]
	public void Prisoners_chase_and_hit_the_player_until_the_level_fails_and_picked_coins_stay () {
		var play = Play.Level("easy", 1, ("currencyPref", 100)).Do("wait 0.2", "touch 3DCoin Player");
		string prisoner = play.Spawned()[0].name;
		Animator swing = play.Get<Animator>(prisoner);
		for (int i = 0; i < 11; i++) {
			play.Until(() => swing.GetBool("Attack1") && play.Get<IsHittingScript>(prisoner).isHitting);
			// Each swing must land within 1.6 units, so the prisoner has to have closed in on the
			// player first.
			Assert.True(Vector3.Distance(play[prisoner].transform.position, play["Player"].transform.position) <= 1.6f);
			play.Hit(prisoner + "/Fist", "Player").Until(() => !swing.GetBool("Attack1"));
			Assert.Equal(i < 10 ? 0.9f - 0.1f * i : 0f, play.Get<Slider>("HealthSlider").value, 3);
		}
		Assert.True(play.Get<HealthScript>("Player").isDead);
		// Failing slows time to 0.3 rather than stopping it.
		Assert.Equal(0.3f, Time.timeScale);
		Assert.True(play.Active("Player/EndCam"));
		Assert.False(play.Active("GameplayUI"));
		play.Do("wait 10.1");
		Assert.True(play.Get<AudioSource>("Audios/LevelFailSound").isPlaying);
		Assert.Equal(Vector3.zero, play["LevelFail/FailButtons"].transform.localPosition);
		Assert.False(play.Get<AIEnemyHit>(prisoner).enabled);
		// The coin picked up before the fight raises 100 to 112, and the failed level keeps that
		// value.
		Assert.Equal(112, PlayerPrefs.GetInt("currencyPref"));
	}

	[Fact]
	public void Kills_open_the_exit_and_the_exit_completes_the_level () {
		var play = Play.Level("easy", 1).Do("wait 0.2", "send HeroUIController Attack1Down");
		Assert.False(play.Active("Exit1"));
		play.Hit("Player/Fist", play.Spawned()[0].name, 3).Do("wait 3.1");
		Assert.True(play.Active("Exit1"));
		Assert.False(play.Active("Arrow"));
		play.Hit("Player/Fist", "Inmate1", 3).Hit("Player/Fist", "Inmate2", 3).Do("wait 3.1");
		Assert.True(play.Active("Arrow"));
		Assert.True(OnCollision_door.open);
		// Only Y position and X and Z rotation stay frozen: 4 | 16 | 64 = 84, compared with 126
		// for FreezeAll.
		Assert.Equal(RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationZ, play.Get<Rigidbody>("CellDoor").constraints);
		play.Do("touch Exit1 Player");
		Assert.True(play.Active("Player/EndCam"));
		Assert.True(play.Get<AudioSource>("Audios/LevelSuccessSound").isPlaying);
		Assert.Equal(2, PlayerPrefs.GetInt("locked"));
		Assert.Equal(2, PlayerPrefs.GetInt("Easy"));
		play.Do("wait 1.1");
		Assert.True(play.Active("LevelSuccess"));
		play.Do("send UIManager NextBtnPressed", "wait 1.1");
		Assert.True(play.Active("ModeSelection"));
		play.Do("send MainMenu ModeSelect easy", "wait 1.1");
		Assert.False(play["Lock2"].activeSelf);
		Assert.True(play["Lock3"].activeSelf);
	}

	[Fact]
	public void Pause_resume_restart_home_and_the_objective () {
		var play = Play.Level("easy", 2, ("Sound", 1));
		Assert.False(play.Active("Objective2"));
		Assert.Equal(1f, Time.timeScale);
		play.Do("send UIManager PauseBtnPressed");
		Assert.Equal(0f, Time.timeScale);
		Assert.True(play.Active("PausePanel"));
		Assert.False(play.Active("GameplayUI"));
		Assert.True(play.Get<AudioSource>("BtnTap").isPlaying);
		play.Do("send UIManager ResumeBtnPressed");
		Assert.Equal(1f, Time.timeScale);
		Assert.True(play.Active("GameplayUI"));
		// The count is set to 3 so that the restart visibly resets it to 0.
		HealthScript.prisonerDeathCount = 3;
		play.Do("send UIManager RestartBtnPressed", "wait 0.1");
		Assert.Equal(5, Application.loadedLevel);
		Assert.Equal(0, HealthScript.prisonerDeathCount);
		Assert.True(play.Active("Objective2"));
		Assert.Equal(0f, Time.timeScale);
		play.Do("send UIManager HomeBtnPressed", "wait 0.1");
		Assert.Equal(0, Application.loadedLevel);
		Assert.Equal(1f, Time.timeScale);
	}
}
