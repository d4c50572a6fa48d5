/*
 * Checks the main menu's level buttons, the follow camera's eased yaw and final pose behind its
 * target, and the camera changer's swap of car and camera pairs with its accelerometer toggle,
 * which takes effect only on a phone platform. Buttons are pressed by label through Host.Click and
 * handled in the next frame.
 */
using UnityEngine;
using Xunit;

public class MenuAndCameraTests : SceneTest
{
	[Fact]
	public void MainMenuCarLoadsLevelOneAndMotorbikeLevelTwo ()
	{
		Thing("Menu").AddComponent<MainMenu>();
		Host.Click("Car");
		Host.Frame();
		Assert.Equal("1", Application.loadedLevelName);
		Host.Click("Motorbike");
		Host.Frame();
		Assert.Equal("2", Application.loadedLevelName);
	}

	[Fact]
	public void FollowCameraEasesItsYawBehindTheTargetAndLooksAtIt ()
	{
		Transform car = Thing("Car").transform;
		car.position = new Vector3(10, 0, 10);
		car.eulerAngles = new Vector3(0, 90, 0);
		CameraStandart follow = Thing("Camera").AddComponent<CameraStandart>();
		follow.target = car;
		Host.Frame();
		float yaw = follow.transform.eulerAngles.y;
		// After one frame the yaw has left 0 but is still far from the car's 90, so the turn is
		// eased.
		Assert.InRange(yaw, 0.1f, 45);
		Host.Frames(200);

		Vector3 offset = follow.transform.position - car.position;
		// After 200 frames the camera sits 5 behind the car along -x and looks along +x, the car's
		// heading.
		Assert.Equal(-5, offset.x, 3);
		Assert.Equal(0, offset.z, 3);
		Assert.Equal(1, (follow.transform.rotation * new Vector3(0, 0, 1)).x, 3);
	}

	[Fact]
	public void CameraButtonsSwapTheCarsAndTheAccelerometerShowsOnlyOnPhones ()
	{
		// CameraCheck and Accelerometer are static, so both are set before the changer is made.
		CameraChanger.CameraCheck = true;
		CarEngine.Accelerometer = false;
		CameraChanger changer = Thing("Changer").AddComponent<CameraChanger>();
		changer.CarIn = Thing("CarIn");
		changer.CamIn = Thing("CamIn");
		changer.CarOut = Thing("CarOut");
		changer.CamOut = Thing("CamOut");
		Host.Click("Camera: CamIn");
		Host.Click("Accelerometer: ON");
		Host.Frame();
		Assert.True(changer.CarIn.activeSelf && changer.CamIn.activeSelf);
		Assert.False(changer.CarOut.activeSelf || changer.CamOut.activeSelf);
		Assert.False(CarEngine.Accelerometer);
		Host.Click("Camera: CamOut");
		Host.Frame();
		Assert.False(changer.CarIn.activeSelf || changer.CamIn.activeSelf);
		Assert.True(changer.CarOut.activeSelf && changer.CamOut.activeSelf);

		Application.platform = RuntimePlatform.IPhonePlayer;
		Host.Click("Accelerometer: ON");
		Host.Frame();
		Assert.True(CarEngine.Accelerometer);
		Host.Click("Accelerometer: OFF");
		Host.Frame();
		Assert.False(CarEngine.Accelerometer);
	}
}
