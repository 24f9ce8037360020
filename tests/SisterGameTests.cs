/*
 * Checks the other game's scenes, Milk1, Milk3, Bank, Ship and Car, each loaded straight with new
 * Play instead of through the menu. Tests drive triggers with touch and leave, call handlers with
 * send, set UI values with set, and press keys. Some write a transform or a Rigidbody velocity by
 * hand. They then assert on component fields, UI text, active objects, Time.timeScale and the
 * loaded level index.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SisterGameTests
{
	[Fact]
	public void Milk_truck_fills_at_the_shop_and_delivers_to_every_house () {
		var play = new Play("Milk1").Do("touch MilkShop MilkTruck", "wait 2.1");
		var shop = play.Get<MilkManager>("MilkShop");
		// A 2.1-second stop at the shop loads two bottles and hides the shop's renderer and its
		// fill slider.
		Assert.Equal(2, shop.MilkBottles_Current);
		Assert.True(shop.isFilled);
		Assert.False(play.Get<Renderer>("MilkShop").enabled);
		Assert.False(play.Active("FillSlider"));
		// The truck leaves the shop trigger before reaching House1. One delivery there brings the
		// bottle count and the drop points left down to 1 and disables House1's collider.
		play.Do("leave MilkShop MilkTruck", "touch House1 MilkTruck", "wait 3.1");
		Assert.Equal(1, shop.DropPointsLeft);
		Assert.Equal("1", play.Get<Text>("MilkBottleNum").text);
		Assert.Equal("1/2", play.Get<Text>("DropPoints_Num").text);
		Assert.False(play.Get<Collider>("House1").enabled);
		play.Do("touch House2 MilkTruck", "wait 3.1");
		// LevelComplete is still hidden 3.1 seconds after the last delivery and appears within the
		// next 2 seconds.
		Assert.False(play.Active("LevelComplete"));
		play.Do("wait 2");
		Assert.True(play.Active("LevelComplete"));
	}

	[Fact]
	public void Milk_is_delivered_only_from_a_filled_truck_standing_still () {
		var play = new Play("Milk1").Do("touch House2 MilkTruck", "wait 4");
		// Without a stop at the shop the truck carries no milk, so four seconds at House2 show no
		// delivery slider.
		Assert.False(play.Active("House2Slider"));
		play.Do("leave House2 MilkTruck", "touch MilkShop MilkTruck", "wait 2.1", "leave MilkShop MilkTruck");
		// The velocity is written straight to the truck's Rigidbody so that it is moving as it
		// enters House1's trigger.
		play.Get<Rigidbody>("MilkTruck").velocity = new Vector3(0, 0, 3);
		play.Do("touch House1 MilkTruck", "wait 4");
		Assert.Equal(0, play.Get<MilkManager>("MilkShop").DropPointsLeft);
	}

	[Fact]
	public void Milk_tank_fills_at_the_farm_and_empties_at_the_shop () {
		var play = new Play("Milk1").Do("touch Farm Player", "wait 5");
		// The farm fills the tank to about half in 5 seconds and fully by 10.1, then turns off its
		// collider and particle emission. The shop drains the tank at the same pace down to 0.
		Assert.Equal(0.5f, play.Get<Image>("TankFill").fillAmount, 1);
		play.Do("wait 5.1");
		Assert.Equal(1f, play.Get<Image>("TankFill").fillAmount);
		Assert.False(play.Get<Collider>("Farm").enabled);
		Assert.False(play.Get<ParticleEmitter>("Farm").emit);
		play.Do("touch MilkShop Player", "wait 5");
		Assert.Equal(0.5f, play.Get<Image>("TankFill").fillAmount, 1);
		play.Do("wait 5.1");
		Assert.Equal(0f, play.Get<Image>("TankFill").fillAmount);
		Assert.False(play.Get<Collider>("MilkShop").enabled);
	}

	[Fact]
	public void Milk3_tank_empties_in_three_stages_one_at_each_shop () {
		var play = new Play("Milk3").Do("touch MilkShop Player", "wait 5.1");
		// Each 5.1-second shop stop empties one stage: 0.7 after the first shop, 0.3 after the
		// second and 0 after the third, which are drops of 0.3, 0.4 and 0.3. The first and last
		// shops' colliders turn off once used.
		Assert.Equal(0.7f, play.Get<Image>("TankFill").fillAmount, 3);
		Assert.False(play.Get<Collider>("MilkShop").enabled);
		play.Do("wait 3", "touch MilkShop2 Player", "wait 5.1");
		Assert.Equal(0.3f, play.Get<Image>("TankFill").fillAmount, 3);
		play.Do("wait 3", "touch MilkShop3 Player", "wait 5.1");
		Assert.Equal(0f, play.Get<Image>("TankFill").fillAmount);
		Assert.False(play.Get<Collider>("MilkShop3").enabled);
	}

	[Fact]
	public void Bank_heist_reveals_each_cash_place_then_the_car_and_opens_the_doors () {
		var play = new Play("Bank");
		Assert.True(play.Active("Cash1"));
		Assert.False(play.Active("Cash2"));
		Assert.False(play.Active("DrivePlace"));
		// Each CashPlaceDone followed by 2.1 seconds reveals the next cash place. After the third,
		// Cash3 and DrivePlace are both active.
		play.Do("send BankGameManager CashPlaceDone", "wait 2.1");
		Assert.True(play.Active("Cash2"));
		play.Do("send BankGameManager CashPlaceDone", "wait 2.1", "send BankGameManager CashPlaceDone", "wait 2.1");
		Assert.True(play.Active("Cash3"));
		Assert.True(play.Active("DrivePlace"));
		play.Do("send BankGameManager OpenFirstDoor", "send BankGameManager OpenSecondDoor", "wait 3.1");
		// After 3.1 seconds the first door sits at its local origin, and the second door and its
		// frame rest at 270 and 90 degrees of yaw.
		Assert.Equal(Vector3.zero, play["Door1"].transform.localPosition);
		Assert.Equal(270f, play["Door2Frame/Door2"].transform.localEulerAngles.y, 1);
		Assert.Equal(90f, play["Door2Frame"].transform.localEulerAngles.y, 1);
		play.Do("send BankGameManager DrivePlaceReached", "wait 0.6");
		Assert.False(play.Active("GameplayUI"));
		// Panels such as LevelSuccess are shown by moving them to the local origin, not by
		// activating them.
		Assert.Equal(Vector3.zero, play["LevelSuccess"].transform.localPosition);
	}

	[Fact]
	public void Bank_pause_resume_restart_next_and_home_with_sound_on () {
		var play = new Play("Bank", ("Sound", 1)).Do("send BankGameManager PauseBtnPressed", "wait 0.6");
		// Sound set to 1 makes the tap sound play. With Time.timeScale at 0 the pause panel still
		// reaches the origin within 0.6 seconds, and resume slides it back to y -400.
		Assert.Equal(0f, Time.timeScale);
		Assert.True(play.Get<AudioSource>("BtnTap").isPlaying);
		Assert.Equal(Vector3.zero, play["PausePanel"].transform.localPosition);
		Assert.False(play.Active("GameplayUI"));
		play.Do("send BankGameManager ResumeBtnPressed", "wait 0.6");
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(new Vector3(0, -400, 0), play["PausePanel"].transform.localPosition);
		Assert.True(play.Active("GameplayUI"));
		play.Do("send BankGameManager CashPlaceDone", "send BankGameManager RestartBtnPressed", "wait 2.2");
		// A cash place completed right before Restart does not carry over, because after level 6
		// reloads Cash2 is hidden. Next loads level 1 and writes CurrentLevel 1.
		Assert.Equal(6, Application.loadedLevel);
		Assert.False(play.Active("Cash2"));
		play.Do("send BankGameManager NextBtnPressed", "wait 0.1");
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal(1, PlayerPrefs.GetInt("CurrentLevel"));
		// Next has left the Bank scene, so the fail and Home path needs a new Play. Home loads
		// level 0.
		play = new Play("Bank", ("Sound", 1)).Do("send BankGameManager ShowLevelFail", "wait 0.6");
		Assert.Equal(Vector3.zero, play["LevelFail"].transform.localPosition);
		play.Do("send BankGameManager HomeBtnPressed", "wait 0.1");
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void Jet_ski_starts_after_the_crane_camera_rides_turns_and_fails_on_the_mountain () {
		var play = new Play("Ship").Do("send CraneCam OnCraneCamAnimComplete", "set SteeringWheel SteeringWheel angle 200", "wait 1");
		Assert.True(play.Active("GameplayUI"));
		// Finishing the crane animation removes CraneCam and shows GameplayUI. Steering at 200
		// with the speed slider untouched leaves the heading at 0.
		Assert.Null(play["CraneCam"]);
		Assert.Equal(0f, play["JetSki"].transform.eulerAngles.y);
		play.Do("set SteeringWheel SteeringWheel angle 0");
		play.Do("set SpeedSlider Slider value 1", "wait 2");
		GameObject jetSki = play["JetSki"];
		Assert.True(jetSki.transform.position.z > 5);
		play.Do("set SteeringWheel SteeringWheel angle 200", "wait 1");
		// Full right steer for 1 second turns the ski to between 30 and 50 degrees. Full left for
		// 2 seconds brings it to between 310 and 330, which is 30 to 50 degrees on the other side
		// of zero.
		Assert.InRange(jetSki.transform.eulerAngles.y, 30, 50);
		play.Do("set SteeringWheel SteeringWheel angle -200", "wait 2");
		Assert.InRange(jetSki.transform.eulerAngles.y, 310, 330);
		play.Do("press w", "wait 0.1");
		// Holding w raises the engine sound's pitch to 1.2. Touching Mountain10 then hides
		// GameplayUI and moves LevelFail to the origin.
		Assert.Equal(1.2f, play.Get<AudioSource>("JetSki").pitch);
		play.Do("release w", "touch JetSki Mountain10", "wait 0.6");
		Assert.False(play.Active("GameplayUI"));
		Assert.Equal(Vector3.zero, play["LevelFail"].transform.localPosition);
	}

	[Fact]
	public void Jet_ski_floats_back_up_to_the_water () {
		var play = new Play("Ship");
		// The ski is set 1 unit below the origin and must be back between -0.5 and 2.5 in height
		// within 3 seconds.
		play["JetSki"].transform.position = new Vector3(0, -1, 0);
		play.Do("wait 3");
		Assert.InRange(play["JetSki"].transform.position.y, -0.5f, 2.5f);
	}

	[Fact]
	public void Car_driving_buttons_drive_brake_steer_and_switch_cameras () {
		var play = new Play("Car").Do("wait 0.1", "send DrivingUI Drive");
		// CarMain sits on DrivingUI. Forward reads 1 after Drive and Reverse reads -1 after
		// ReverseBrake, and Idle is checked through their sum.
		var car = play.Get<CarMain>("DrivingUI");
		Assert.Equal(1, car.Forward);
		Assert.Equal(0f, play.Get<Light>("Bus/BrakeLight1").intensity);
		Assert.Equal(Color.red, play.Get<Light>("Bus/BrakeLight2").color);
		play.Do("send DrivingUI ReverseBrake");
		Assert.Equal(-1, car.Reverse);
		// While driving, brake light 1 is dark and brake light 2 is red. ReverseBrake brings brake
		// light 2 to intensity 8.
		Assert.Equal(8f, play.Get<Light>("Bus/BrakeLight2").intensity);
		play.Do("send DrivingUI Idle");
		Assert.Equal(0, car.Forward + car.Reverse);
		play.Do("send DrivingUI RightSteer");
		Assert.Equal(1f, car.tempSteer);
		play.Do("send DrivingUI LeftSteer");
		Assert.Equal(-1f, car.tempSteer);
		// The steer handlers set tempSteer to 1, -1 or 0, and sending isBrake true stores the
		// integer 1.
		play.Do("send DrivingUI IdleSteer", "send DrivingUI isBrake true");
		Assert.Equal(0f, car.tempSteer);
		Assert.Equal(1, car.isBrake);
		play.Do("send DrivingUI ChangeCam");
		Assert.True(play.Active("CarCameras/TopCam"));
		Assert.False(play.Active("Main Camera"));
		// ChangeCam switches to TopCam and deactivates Main Camera. changeCamera toggles DriveCam,
		// with Main Camera's far clip at 1 while DriveCam is on and 200 after it turns off.
		play.Do("send DrivingUI ChangeCam", "send DrivingUI changeCamera");
		Assert.True(play.Active("Bus/DriveCam"));
		Assert.Equal(1f, play.Get<Camera>("Main Camera").far);
		play.Do("send DrivingUI changeCamera");
		Assert.False(play.Active("Bus/DriveCam"));
		Assert.Equal(200f, play.Get<Camera>("Main Camera").far);
	}

	[Fact]
	public void Passenger_walks_and_boards_the_car_on_the_first_levels () {
		var play = new Play("Car").Do("wait 0.1");
		// The passenger walks at Speed 1 with rotation frozen. Touching the car starts EnterCar,
		// turns off its gravity and collider, and enables car2's animator.
		Assert.Equal(1f, play.Get<Animator>("Passenger").GetFloat("Speed"));
		Assert.Equal(RigidbodyConstraints.FreezeRotation, play.Get<Rigidbody>("Passenger").constraints);
		play.Do("touch Passenger CarRoot/PlayerCar");
		Assert.True(play.Get<Animator>("Passenger").GetBool("EnterCar"));
		Assert.False(play.Get<Rigidbody>("Passenger").useGravity);
		Assert.False(play.Get<Collider>("Passenger").enabled);
		Assert.True(play.Get<Animator>("CarRoot/car2").enabled);
		Assert.Equal(0, play.Get<Animator>("CarRoot/car2").playedState);
		// With CurrentLevel at 4, the passenger is gone within 0.1 seconds of touching the car, so
		// the lookup returns null.
		play = new Play("Car", ("CurrentLevel", 4)).Do("touch Passenger CarRoot/PlayerCar", "wait 0.1");
		Assert.Null(play["Passenger"]);
	}
}
