using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RulesTests
{
	[Fact]
	public void Progress_is_saved_per_difficulty_and_its_record_never_goes_back () {
		var play = Play.Level("medium", 2, ("Medium", 5)).Do("wait 15.1", "send HeroUIController Attack1Down");
		foreach (GameObject prisoner in play.Spawned())
			play.Hit(play["Player/Fist"], prisoner, 5);
		play.Do("wait 3.1");
		Assert.True(play.Active("Exit2"));
		play.Do("touch Exit2 Player");
		Assert.Equal(3, PlayerPrefs.GetInt("locked_m"));
		Assert.Equal(8, PlayerPrefs.GetInt("locked"));
		Assert.Equal(5, PlayerPrefs.GetInt("Medium"));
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
	public void Level_setup_follows_difficulty_and_level () {
		var play = Play.Level("hard", 7).Do("wait 15.1");
		Assert.True(play.Active("Warden"));
		Assert.False(play.Active("Guard1"));
		GameObject[] police = System.Array.FindAll(GameObject.FindGameObjectsWithTag("Man"), p => p.name == "Police(Clone)");
		Assert.Equal(10, police.Length);
		GameObject[] prisoners = play.Spawned();
		Assert.Equal(10, prisoners.Length);
		var followed = new System.Collections.Generic.HashSet<GameObject>();
		for (int i = 0; i < 10; i++) {
			Assert.Contains(prisoners[i].GetComponent<NavAgentMove>().FollowObject, police);
			followed.Add(prisoners[i].GetComponent<NavAgentMove>().FollowObject);
			Assert.Equal(2f, prisoners[i].GetComponent<AIEnemyHit>().attackCoolDown);
			Assert.Equal(250f, prisoners[i].GetComponent<HealthScript>().MaxHealth);
			Assert.True(prisoners[i].GetComponent<Animator>().GetBool("Sword"));
		}
		Assert.Equal(10, followed.Count);
		Assert.False(play.Active("Hint"));
		Assert.Equal("0 / 12", play.Get<Text>("PrisonerCount").text);

		play = Play.Level("medium", 2);
		Assert.True(play.Active("Hint"));
		Assert.Equal(play["Exit1"].transform.position + new Vector3(3, 0, 0), play["Player"].transform.position);
		play = Play.Level("medium", 3);
		Assert.False(play.Active("Hint"));
		Assert.Equal(new Vector3(180.73f, 0.1f, 233.15f), play["Player"].transform.position);
		Assert.True(play.Active("Level3Prisoner"));

		play = Play.Level("easy", 8).Do("wait 0.2");
		Assert.True(play.Active("Lazers"));
		Assert.Equal(6f, play.Get<NavMeshAgent>("Gangster").speed);
		Assert.Equal(3f, play.Get<AIEnemyHit>("Gangster").attackCoolDown);
		Assert.Equal(play["Exit7"].transform.position, play["Player"].transform.position);
	}

	[Fact]
	public void Damage_depends_on_weapon_and_side_and_spares_friends () {
		var play = Play.Level("easy", 1).Do("wait 0.2", "send HeroUIController Attack1Down");
		string prisoner = play.Spawned()[0].name;
		play.Get<Animator>("Inmate1").SetBool("Attack1", true);
		play.Do("wait 0.1").Hit("Inmate1/Fist", prisoner);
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
		Assert.Equal(0.97f, play["Gangster/BarHolder/Bar"].transform.localScale.y, 3);
	}

	[Fact]
	public void Only_one_guard_shoots_until_the_player_leaves () {
		var play = Play.Level("easy", 1).Do("touch Guard1/Cone Player", "touch Guard2/Cone Player");
		Assert.True(play.Get<Animator>("Guard1").GetBool("IsShooting"));
		Assert.False(play.Get<Animator>("Guard2").GetBool("IsShooting"));
		Assert.Equal(0.8f, play.Get<Slider>("AlertSlider").value, 3);
		Assert.Equal(0.9f, play.Get<Slider>("HealthSlider").value, 3);
		play.Do("leave Guard1/Cone Player", "leave Guard2/Cone Player", "touch Guard2/Cone Player");
		Assert.True(play.Get<Animator>("Guard2").GetBool("IsShooting"));
	}
}
