/*
 * Exercises single parts of a level through Play: pickups, the alarm, guards and their view cones,
 * lights, sneak attacks, lasers, waypoints, weapons, the bus controls and idle animations. Contact
 * is simulated with "touch" and "leave" steps that name the two objects, blows with Hit, and
 * messages and time with Do. Results are read from animator flags, sliders, rigidbody constraints,
 * active flags and saved PlayerPrefs values. Fixed numbers such as slider steps of 0.1 and waits
 * slightly past a timer's length recur throughout.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Linq;
using Xunit;

public class PartsTests
{
	[Fact]
	public void Coin_pays_and_key_opens_the_door () {
		var play = Play.Level("easy", 2, ("currencyPref", 100)).Do("wait 0.2");
		Assert.Equal(RigidbodyConstraints.FreezeAll, play.Get<Rigidbody>("CellDoor").constraints);
		play.Do("touch 3DCoin Player", "wait 0.1");
		Assert.Null(play["3DCoin"]);
		Assert.Equal(112, PlayerPrefs.GetInt("currencyPref"));
		Assert.Equal("12", play.Get<Text>("CoinsText").text);
		play.Do("send HeroUIController Attack1Down").Hit("Player/Fist", play.Spawned()[0].name, 4).Do("wait 3.1");
		play.Do("touch Key(Clone) Player", "wait 0.1");
		Assert.Null(play["Key(Clone)"]);
		Assert.Null(play["Door2"]);
		Assert.Equal(RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationZ, play.Get<Rigidbody>("CellDoor").constraints);
	}

	[Fact]
	public void Alarm_cone_calls_police_who_count_towards_the_exit () {
		var play = Play.Level("easy", 2).Do("touch AlarmCamera Player", "wait 0.1");
		GameObject police = play["AlarmPolice(Clone)"];
		Assert.True(police.activeInHierarchy);
		Assert.True(Vector3.Distance(new Vector3(-10, 0, 70), police.transform.position) < 2);
		Assert.NotNull(police.transform.FindChild("RadarMarker(Clone)"));
		Assert.Equal(1, HealthScript.temp_police);
		Assert.Equal("0 / 5", play.Get<Text>("PrisonerCount").text);
		play.Do("wait 15.1", "send HeroUIController Attack1Down");
		foreach (GameObject fighter in play.Spawned())
			play.Hit(play["Player/Fist"], fighter, 3);
		play.Do("wait 3.1");
		Assert.True(play.Active("Exit2"));
	}

	[Fact]
	public void One_guard_at_a_time_shoots_the_player_in_its_cone_and_walks_on_when_left () {
		var play = Play.Level("easy", 1).Do("touch Guard2/Cone Player", "touch Guard1/Cone Player");
		Assert.Equal(0.8f, play.Get<Slider>("AlertSlider").value, 3);
		Assert.Equal(0.9f, play.Get<Slider>("HealthSlider").value, 3);
		Assert.True(play.Get<Animator>("Player").GetBool("GettingHit"));
		Assert.True(play.Get<Animator>("Guard2").GetBool("IsShooting"));
		Assert.False(play.Get<Animator>("Guard1").GetBool("IsShooting"));
		Assert.False(play.Get<Rifle_police>("Guard2").enabled);
		play.Do("leave Guard2/Cone Player", "leave Guard1/Cone Player", "wait 0.1");
		Assert.False(play.Get<Animator>("Guard2").GetBool("IsShooting"));
		Assert.True(play.Get<Animator>("Guard2").GetBool("IsWalking"));
		Assert.True(play.Get<NavAgentMove>("Guard2").enabled);
		play.Do("touch Guard1/Cone Player");
		Assert.True(play.Get<Animator>("Guard1").GetBool("IsShooting"));
	}

	[Fact]
	public void Cone_that_empties_the_alert_bar_fails_the_level () {
		var play = Play.Level("easy", 1);
		for (int i = 0; i < 11 && play.Get<Slider>("AlertSlider").value > 0; i++)
			play.Do("touch Guard3/Cone Player", "leave Guard3/Cone Player");
		play.Do("wait 3.6");
		Assert.True(play.Get<Animator>("Player").GetBool("PersonDead"));
		Assert.True(play.Active("Player/EndCam"));
		Assert.False(play.Active("Main Camera"));
		Assert.Equal(Vector3.zero, play["LevelFail/FailButtons"].transform.localPosition);
	}

	[Fact]
	public void Guard_patrols_and_rests_at_each_end () {
		var play = Play.Level("easy", 1);
		play.Until(() => play.Get<Animator>("Guard1").GetBool("IsIdle"), 5);
		Assert.True(System.Math.Abs(play["Guard1"].transform.position.x) > 1.4f);
		Vector3 rest = play["Guard1"].transform.position;
		play.Do("wait 4.9");
		Assert.Equal(rest, play["Guard1"].transform.position);
		play.Do("wait 0.2");
		Assert.NotEqual(rest, play["Guard1"].transform.position);
		play.Until(() => play.Get<Animator>("Guard1").GetBool("IsIdle"), 5);
		rest = play["Guard1"].transform.position;
		play.Do("wait 4.9");
		Assert.Equal(rest, play["Guard1"].transform.position);
	}

	[Fact]
	public void Police_lights_flash () {
		var play = Play.Level("easy", 1).Do("wait 0.56");
		Assert.False(play["PoliceLight1"].activeSelf);
		Assert.True(play["PoliceLight3"].activeSelf);
		play.Do("wait 0.5");
		Assert.True(play["PoliceLight1"].activeSelf);
		Assert.False(play["PoliceLight3"].activeSelf);
	}

	[Fact]
	public void Police_see_the_player_and_turn_on_a_prisoner_who_hits_them () {
		var play = Play.Level("easy", 5).Do("wait 0.2", "touch Police(Clone)/Cone Player");
		Assert.True(play.Get<Animator>("Police(Clone)").GetBool("IsShooting"));
		string prisoner = play.Spawned()[0].name;
		play.Hit(prisoner + "/Fist", "Police(Clone)");
		Assert.Equal(prisoner, play.Get<NavAgentMove>("Police(Clone)").FollowObject.name);
		Assert.True(play.Get<Animator>("Police(Clone)").GetBool("GettingHit"));
		play.Hit("Player/Fist", "Police(Clone)");
		Assert.Equal(prisoner, play.Get<NavAgentMove>("Police(Clone)").FollowObject.name);
	}

	[Fact]
	public void Sneak_attack_chokes_the_guard_from_behind () {
		var play = Play.Level("easy", 1).Do("touch SneakSpots/3 Player");
		Assert.True(play.Active("SneakBtn"));
		play.Do("touch SneakSpots/5 Guard5", "send SneakSpots/3 clicked");
		Assert.Equal(play["SneakPos3"].transform.position, play["Player"].transform.position);
		Assert.True(play.Get<Animator>("Player").GetBool("fromBehind"));
		Assert.True(play.Get<Animator>("Guard3").GetBool("IsChoking"));
		play.Do("wait 2.1");
		Assert.True(play.Get<Animator>("Guard3").GetBool("IsDead"));
		play.Do("wait 1");
		Assert.False(play.Get<Animator>("Player").GetBool("fromBehind"));
		play.Do("wait 3");
		Assert.False(play.Active("Guard3"));
		play.Do("leave SneakSpots/3 Player");
		Assert.False(play.Active("SneakBtn"));
	}

	[Fact]
	public void Lasers_sweep_and_burn_the_player () {
		var play = Play.Level("easy", 8);
		Vector3 start = play["Lazers/Laser"].transform.position;
		play.Do("wait 2");
		Assert.NotEqual(start, play["Lazers/Laser"].transform.position);
		for (int i = 0; i < 11 && play.Get<Slider>("AlertSlider").value > 0; i++)
			play.Do("touch Lazers/Laser Player", "leave Lazers/Laser Player");
		Assert.Equal(0f, play.Get<Slider>("HealthSlider").value);
		play.Do("wait 2.6");
		Assert.True(play.Get<Animator>("Player").GetBool("PersonDead"));
		Assert.Equal(Vector3.zero, play["LevelFail/FailButtons"].transform.localPosition);
	}

	[Fact]
	public void Friend_prisoner_is_freed_once_the_prisoners_are_down () {
		var play = Play.Level("easy", 1).Do("wait 0.2");
		Assert.True(play.Get<Animator>("FriendPrisoner").GetBool("Yelling"));
		play.Do("send HeroUIController Attack1Down").Hit("Player/Fist", play.Spawned()[0].name, 3).Do("wait 3.2");
		Assert.False(play.Get<Animator>("FriendPrisoner").GetBool("Yelling"));
		Assert.True(play.Get<NavAgentMove>("prisoner").enabled);
		Assert.Equal(RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationZ, play.Get<Rigidbody>("FriendDoor").constraints);
		play.Do("wait 1");
		Assert.True(play.Get<Animator>("prisoner").GetBool("Walking"));
	}

	[Fact]
	public void Walking_prisoner_goes_round_the_waypoints () {
		var play = Play.Level("easy", 1).Do("wait 0.1");
		Assert.Equal("1", play.Get<NavAgentMove>("Prisoner123").FollowObject.name);
		play.Do("touch Waypoints/3 Prisoner123");
		Assert.Equal("4", play.Get<NavAgentMove>("Prisoner123").FollowObject.name);
		play.Do("touch Waypoints/5 Prisoner123");
		Assert.Equal("1", play.Get<NavAgentMove>("Prisoner123").FollowObject.name);
		play.Do("wait 5");
		Assert.True(Vector3.Distance(play["Waypoints/1"].transform.position, play["Prisoner123"].transform.position) < 1.6f);
	}

	[Fact]
	public void Closed_door_warns_the_player_for_two_seconds () {
		var play = Play.Level("easy", 1).Do("touch DoorWarning Player");
		Assert.True(play.Active("WarningPanel"));
		play.Do("wait 2.1");
		Assert.False(play.Active("WarningPanel"));
	}

	[Fact]
	public void Hit_button_draws_the_chosen_weapon_then_swings () {
		var play = Play.Level("easy", 1, ("WeaponsNo", 1)).Do("send HitBtn hitBtnClick");
		Assert.True(play.Get<Animator>("Player").GetBool("Sword"));
		Assert.True(play.Active("Player/Weapon1"));
		Assert.False(play.Active("Player/Weapon0"));
		Assert.False(play.Get<Animator>("Player").GetBool("Attack1"));
		play.Do("wait 2.1");
		Assert.True(play.Get<Animator>("Player").GetBool("Attack1"));
	}

	[Fact]
	public void Weapon_toggle_draws_and_sheathes_and_the_shield_blocks () {
		var play = Play.Level("easy", 1).Do("wait 0.2", "send HeroUIController WeaponTogDown", "wait 0.1");
		Assert.True(play.Active("Player/Weapon0"));
		Assert.Equal("bat", play.Get<Image>("AttackBtn").overrideSprite.name);
		string prisoner = play.Spawned()[0].name;
		play.Do("send HeroUIController AttackWeaponDown").Hit("Player/Weapon0", prisoner).Do("send HeroUIController AttackWeaponUp");
		Assert.Equal(10f, play.Get<HealthScript>(prisoner).currentHealth);
		play.Do("send HeroUIController WeaponTogUp", "send HeroUIController ChangePlayerWeaponState", "wait 0.1");
		Assert.False(play.Active("Player/Weapon0"));
		Assert.Equal("punch", play.Get<Image>("AttackBtn").overrideSprite.name);
		play.Until(() => play.Get<IsHittingScript>(prisoner).isHitting).Do("send HeroUIController ShieldBtnDown").Hit(prisoner + "/Fist", "Player");
		Assert.True(play.Get<Animator>("Player").GetBool("isBlocking"));
		Assert.Equal(1f, play.Get<Slider>("HealthSlider").value);
		play.Do("send HeroUIController ShieldBtnUp").Hit(prisoner + "/Fist", "Player");
		Assert.Equal(0.9f, play.Get<Slider>("HealthSlider").value, 3);
	}

	[Fact]
	public void Wall_close_in_front_of_the_camera_switches_to_the_hero_s_wall_camera () {
		var play = Play.Level("easy", 1).Do("wait 0.1");
		Assert.False(play.Active("WallCam2"));
		play.Do("set Wall Transform localPosition (0,50,10)", "wait 0.1");
		Assert.True(play.Active("WallCam2"));
		Assert.False(play.Active("WallCam1"));
	}

	[Fact]
	public void Lifter_engine_lights_siren_horn_and_intro_camera () {
		var play = Play.Level("easy", 1, ("Sound", 1)).Do("send UIManager LiftUpBtnPressed", "wait 10");
		Animation lifter = play.Get<Animation>("Bus/Lifter");
		Assert.True(lifter.isPlaying);
		Assert.Equal("liftDown", play.Get<RawImage>("LiftBtn").texture.name);
		play.Do("send UIManager LiftUpBtnPressed", "wait 10.1");
		Assert.False(lifter.isPlaying);
		play.Do("send UIManager LiftUpBtnPressed", "wait 1");
		Assert.Equal(-0.1f, lifter["Liftup"].speed);
		Assert.Equal(1.9f, lifter["Liftup"].time, 3);
		Assert.Equal("liftUp", play.Get<RawImage>("LiftBtn").texture.name);

		play.Do("send UIManager EngineStart EngineBtn");
		Assert.True(play.Get<AudioSource>("Bus").isPlaying);
		play.Do("wait 2.6");
		Assert.False(play.Active("EngineBtn"));
		Assert.Equal(Vector3.zero, play["TopBar"].transform.localPosition);

		play.Do("send UIManager LightsToggle LightBtn");
		Assert.True(play.Get<Light>("Bus/BusLight1").enabled);
		Assert.Equal("lightOff", play.Get<RawImage>("LightBtn").texture.name);
		play.Do("send UIManager LightsToggle LightBtn");
		Assert.False(play.Get<Light>("Bus/BusLight1").enabled);

		play.Do("send UIManager SirenToggle", "send UIManager hornSoundPlay");
		Assert.True(play.Get<AudioSource>("Siren").isPlaying);
		Assert.True(play.Get<AudioSource>("Horn").isPlaying);
		play.Do("send UIManager hornSoundStop");
		Assert.False(play.Get<AudioSource>("Horn").isPlaying);
		Assert.True(play.Get<AudioSource>("Siren").isPlaying);
		play.Do("send UIManager SirenToggle");
		Assert.False(play.Get<AudioSource>("Siren").isPlaying);

		play.Do("send UIManager PauseBtnPressed", "send IntroCam OnAnimationComplete");
		Assert.True(play.Active("GameplayUI"));
		Assert.True(play.Active("Map"));
	}

	[Fact]
	public void Idle_prisoners_change_their_idle_every_ten_seconds_until_a_blow_wakes_them_all () {
		var play = Play.Level("easy", 3).Do("wait 15.1");
		GameObject[] prisoners = play.Spawned();
		Animator anim = prisoners[0].GetComponent<Animator>();
		Assert.Contains(true, new[] { 0, 1, 2, 3, 4 }.Select(i => anim.GetBool("RandomIdle" + i)));
		play.Do("send HeroUIController Attack1Down").Hit(play["Player/Fist"], prisoners[0]).Do("send HeroUIController Attack1Up");
		foreach (GameObject prisoner in prisoners)
			play.Until(() => prisoner.GetComponent<Animator>().GetBool("Attack1"));
		play = Play.Level("easy", 1).Do("wait 0.5");
		Assert.False(play.Get<RandomIdleAnim>(play.Spawned()[0].name).enabled);
	}
}
