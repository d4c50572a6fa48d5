/*
 * Tests the car's networked parts and some Photon helper scripts. The owner's pose and wheel
 * angles are written to a stream and read by a remote copy, and the test checks what a remote copy
 * turns off. It also covers a server-time fetch on click, a single kept support logger, and team
 * properties on the local player.
 */
using System.Reflection;
using UnityEngine;
using Xunit;

public class MultiplayerTests : RaceSceneTest
{
	static Transform[] Wheels (AxisCarController body)
	{
		return new[] { body.frontLeftWheel, body.frontRigthWheel, body.backLeftWheel, body.backRigthWheel };
	}

	/// <summary>Photon's part: it calls the observed script's OnPhotonSerializeView with the stream.</summary>
	static void Serialize (AxisCarController body, PhotonStream stream)
	{
		// OnPhotonSerializeView is non-public, so reflection calls it with the stream and an empty
		// message info.
		typeof(AxisCarController).GetMethod("OnPhotonSerializeView", BindingFlags.Instance | BindingFlags.NonPublic)
			.Invoke(body, new object[] { stream, new PhotonMessageInfo() });
	}

	[Fact]
	public void RemoteCopyTakesThePoseAndWheelAnglesTheCarSends ()
	{
		AxisCarController mine = Car();
		mine.transform.position = new Vector3(1, 2, 3);
		mine.transform.rotation = Quaternion.Euler(0, 30, 0);
		// The wheels get yaw angles of 15, 30, 45 and 60 degrees, in the order Wheels returns
		// them.
		for (int i = 0; i < 4; i++)
			Wheels(mine)[i].localEulerAngles = new Vector3(0, 15 * (i + 1), 0);
		// A writing stream records what the owner sends. Its bytes then feed a reading stream for
		// the remote copy.
		PhotonStream sent = new PhotonStream(true, null);
		Serialize(mine, sent);

		AxisCarController remote = Car(false);
		Serialize(remote, new PhotonStream(false, sent.ToArray()));
		Host.Frame();

		Assert.Equal(mine.transform.position, remote.transform.position);
		Assert.Equal(mine.transform.rotation, remote.transform.rotation);
		// Near allows for float error from Euler angles passing through rotations.
		for (int i = 0; i < 4; i++)
			Near(Wheels(mine)[i].localEulerAngles, Wheels(remote)[i].localEulerAngles);
	}

	[Fact]
	public void RemoteCarTurnsOffItsBodyWheelsAndDashboardWhileOwnCarKeepsThem ()
	{
		AxisCarController own = Car();
		AxisCarController remote = Car(false);
		foreach (AxisCarController body in new[] { own, remote })
		{
			bool mine = body == own;
			// A remote copy is kinematic, has the Wheel component on each model's holder disabled,
			// and hides its dashboard. The own car is the reverse on all three.
			Assert.Equal(!mine, body.rigidbody.isKinematic);
			Assert.All(Wheels(body), wheel => Assert.Equal(mine, wheel.parent.GetComponent<Wheel>().enabled));
			Assert.Equal(mine, body.deshbord.activeSelf);
		}
	}

	[Fact]
	public void ServerTimeFetchesOnlyWhenFetchIsClicked ()
	{
		Thing("ServerTime").AddComponent<ServerTime>();
		Host.Frame();
		Assert.Empty(Host.printed);

		Host.Click("fetch");
		Host.Frame();
		// Clicking fetch produces exactly one fetch, and nothing is printed before the click.
		Assert.Equal(new[] { "Photon: server time fetched (the local clock)" }, Host.printed);
	}

	[Fact]
	public void SupportLoggersMakeOneKeptLoggerWithTheFirstOnesSetting ()
	{
		Thing("Logger").AddComponent<SupportLogger>();
		Thing("Logger").AddComponent<SupportLogger>().LogTrafficStats = false;
		Host.Frame();
		Thing("Logger").AddComponent<SupportLogger>();
		Host.Frame();

		// Three loggers, one of them added after a frame, yield a single kept object. It keeps
		// LogTrafficStats true, the first logger's value, not the second logger's false.
		GameObject logger = Assert.Single(Host.keptOnLoad);
		Assert.Equal("PunSupportLogger", logger.name);
		Assert.True(logger.GetComponent<SupportLogging>().LogTrafficStats);
	}

	[Fact]
	public void TeamIsSetAndReadOnTheLocalPlayer ()
	{
		PhotonNetwork.player = new PhotonPlayer();
		Assert.Equal(PunTeams.Team.none, PhotonNetwork.player.GetTeam());
		// SetTeam on a fresh player is read back on PhotonNetwork.player. The warning is printed
		// because the client is disconnected.
		new PhotonPlayer().SetTeam(PunTeams.Team.red);
		Assert.Equal(PunTeams.Team.red, PhotonNetwork.player.GetTeam());
		PhotonNetwork.player.SetTeam(PunTeams.Team.blue);
		Assert.Equal(PunTeams.Team.blue, PhotonNetwork.player.GetTeam());
		Assert.Contains("warning: JoinTeam was called in state: Disconnected. Not connectedAndReady.", Host.printed);
	}
}
