/*
 * Plays the prison levels end to end through Play. Each test enters a level from the menu with
 * Play.Level, starts attacking with Attack1Down and lands blows with Play.Hit. It advances game
 * time with wait, then checks PlayerPrefs, HealthScript's static kill count, health values and
 * which objects are active.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RulesTests
{
	[Fact]
	public void Progress_is_saved_per_difficulty_and_a_replay_keeps_later_levels_open () {
		var play = Play.Level("medium", 2, ("Medium", 5)).Do("wait 15.1", "send HeroUIController Attack1Down");
		foreach (GameObject prisoner in play.Spawned())
			play.Hit(play["Player/Fist"], prisoner, 5);
		play.Do("wait 3.1");
		Assert.True(play.Active("Exit2"));
		play.Do("touch Exit2 Player");
		// Play.Level set locked, locked_m and locked_h to 8 before entering level 2, so finishing
		// it must leave them at 8 rather than lowering them, and Medium keeps its preset 5.
		Assert.Equal(8, PlayerPrefs.GetInt("locked_m"));
		Assert.Equal(8, PlayerPrefs.GetInt("locked"));
		Assert.Equal(5, PlayerPrefs.GetInt("Medium"));
	}

	[Fact]
	public void Finishing_level_8_opens_every_level_in_the_menu () {
		var play = Play.Level("easy", 8).Do("wait 0.2", "send HeroUIController Attack1Down");
		// Seven punches kill the one spawned prisoner, and the exit raises locked from the 8 that
		// Play.Level set to 9.
		play.Hit(play["Player/Fist"], play.Spawned()[0], 7).Do("wait 3.1", "touch Exit8 Player");
		Assert.Equal(9, PlayerPrefs.GetInt("locked"));
		play.Do("wait 1.1", "send UIManager NextBtnPressed", "wait 1.1", "send MainMenu ModeSelect easy", "wait 1.1");
		// new bool[8] is eight false entries, so the menu must show no level locked.
		Assert.Equal(new bool[8], MenuTests.Locks(play));
	}

	[Fact]
	public void A_kill_that_lands_after_the_exit_does_not_count_in_the_next_level () {
		var play = Play.Level("easy", 1).Do("wait 0.2", "send HeroUIController Attack1Down");
		play.Hit("Player/Fist", play.Spawned()[0].name, 3).Do("wait 3.1");
		// Inmate1 takes three more blows just before the exit. The count must stay at the one kill
		// and drop to 0 once Next is pressed.
		play.Hit("Player/Fist", "Inmate1", 3).Do("touch Exit1 Player", "wait 3.1");
		Assert.Equal(1, HealthScript.prisonerDeathCount);
		play.Do("send UIManager NextBtnPressed");
		Assert.Equal(0, HealthScript.prisonerDeathCount);
	}

	[Fact]
	public void Exit_touched_before_enough_kills_does_nothing () {
		var play = Play.Level("easy", 8).Do("wait 0.2");
		Assert.True(play.Active("Exit8"));
		play.Do("touch Exit8 Player", "wait 1.1");
		Assert.False(play.Active("LevelSuccess"));
		Assert.Equal(0, PlayerPrefs.GetInt("Easy"));
	}

	[Fact]
	public void Damage_depends_on_weapon_and_side_and_spares_friends () {
		var play = Play.Level("easy", 1).Do("wait 0.2", "send HeroUIController Attack1Down");
		string prisoner = play.Spawned()[0].name;
		// Until polls in 0.1-second steps, so the blow lands only once Inmate1's isHitting is set.
		// Traced health: the inmate's fist leaves the prisoner at 50 and the player at 90, and the
		// bat takes 20 more. The player's fist takes the prisoner from 50 to 20 and turns it to
		// follow Player.
		play.Until(() => play.Get<IsHittingScript>("Inmate1").isHitting).Hit("Inmate1/Fist", prisoner);
		Assert.Equal(50f, play.Get<HealthScript>(prisoner).currentHealth);
		play.Hit("Inmate1/Fist", "Player");
		Assert.Equal(90f, play.Get<HealthScript>("Player").currentHealth);
		play.Do("send Inmate1 ChangeEnemyWeaponState").Hit("Inmate1/Bat", "Player");
		Assert.Equal(70f, play.Get<HealthScript>("Player").currentHealth);
		play.Hit("Player/Fist", prisoner);
		Assert.Equal(20f, play.Get<HealthScript>(prisoner).currentHealth);
		Assert.Equal("Player", play.Get<NavAgentMove>(prisoner).FollowObject.name);
		play.Do("send HeroUIController Attack1Up", "wait 0.1").Hit("Player/Fist", "Inmate2");
		Assert.Equal(50f, play.Get<HealthScript>("Inmate2").currentHealth);
	}

	[Fact]
	public void Gangster_and_warden_lose_a_thousandth_of_their_bar_per_point () {
		var play = Play.Level("easy", 8).Do("wait 0.2", "send HeroUIController Attack1Down").Hit("Player/Fist", "Gangster");
		// At a thousandth per point, a bar at 0.97 means one 30-point punch.
		Assert.Equal(0.97f, play["Gangster/BarHolder/Bar"].transform.localScale.y, 3);
	}
}
