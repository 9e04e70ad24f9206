/*
 * Plays rounds frame by frame and checks the riding camera and controls: field of view against
 * speed, the cycle of camera views, the police light key, where the camera looks after a crash,
 * how held keys combine into input, the reset key and the position marker.
 */
using UnityEngine;
using Xunit;

public class RideTests {
	[Fact]
	public void chaseCameraWidensWithSpeedWithinItsBounds() {
		GameScript round = Play.round(6, "Yamaha R1");
		Camera camera = round.cameraController.GetComponent<Camera>();
		// 200 frames of 1/40 s give 5 s of throttle, enough to hold the R1 at its 180 speed limit,
		// where the view has widened to about 80 and vehicleHighSpeedParameter is 2.
		Play.hold(200, KeyCode.UpArrow);
		Assert.Equal(180f, Registry.vehicleSpeed, 3);
		Assert.InRange(camera.fieldOfView, 79.9f, 80f);
		Assert.Equal(2, Registry.vehicleHighSpeedParameter);
		Play.hold(120, KeyCode.Space);
		Assert.Equal(0f, Registry.vehicleSpeed);
		Assert.InRange(camera.fieldOfView, 60f, 60.1f);
		Assert.Equal(0, Registry.vehicleHighSpeedParameter);
	}

	[Fact]
	public void cameraSwitchCyclesTheViewsAndBackToTheFollowCamera() {
		BikeCamera camera = Play.round(6).cameraController;
		Play.press(KeyCode.C);
		Play.press(KeyCode.C);
		Assert.Equal(2, camera.Switch);
		// The camera moves on the next frame, as its Update runs before the GameScript's.
		Play.frames(1);
		// After two presses the view in use is cameraSwitchView[1]; the positions are compared by
		// their text forms rather than as raw floats.
		Assert.Equal(camera.cameraSwitchView[1].position.ToString(), camera.transform.position.ToString());
		Play.press(KeyCode.C);
		Assert.Equal(0, camera.Switch);
	}

	[Fact]
	public void policeLightTogglesOnlyOnABikeThatHasOne() {
		BikeCamera camera = Play.round(6).cameraController;
		Transform bike = camera.target;
		// A target without PoliceLights must not make PoliceLightSwitch throw; the real bike is
		// put back before the E key is tried.
		camera.target = new GameObject("Plain").transform;
		camera.PoliceLightSwitch();
		camera.target = bike;
		Play.press(KeyCode.E);
		Assert.True(bike.GetComponent<PoliceLights>().activeLight);
		Play.press(KeyCode.E);
		Assert.False(bike.GetComponent<PoliceLights>().activeLight);
	}

	[Fact]
	public void afterACrashTheCameraFacesTheRider() {
		GameScript round = Play.round(6);
		Play.hold(40, KeyCode.UpArrow, KeyCode.RightArrow);
		Play.crash(round);
		Transform camera = round.cameraController.transform;
		Vector3 toRider = round.cameraController.BikerMan.position - camera.position;
		// Scaling the camera's forward axis by the distance to the rider gives a point that lands
		// on the rider only if the camera looks straight at them.
		Vector3 facing = camera.rotation * Vector3.forward * Vector3.Distance(toRider, new Vector3());
		Assert.InRange(Vector3.Distance(facing, toRider), 0f, 0.01f);
	}

	[Fact]
	public void reverseWinsOverForwardAndOppositeSteeringCancels() {
		// Up and down are held together, as are left and right, without loading a round, since the
		// input is read from the held keys alone.
		Engine.held.UnionWith(new[] { KeyCode.UpArrow, KeyCode.DownArrow, KeyCode.LeftArrow, KeyCode.RightArrow });
		GameScript.VehicleInput input = GameScript.getVehicleInput();
		Engine.held.Clear();
		Assert.Equal(-1f, input.accelInput);
		Assert.Equal(0f, input.steerInput);
		Assert.Equal(0f, GameScript.getVehicleInput().accelInput);
	}

	[Fact]
	public void refreshKeySetsTheBikeUprightAtRest() {
		GameScript round = Play.round(6);
		Play.hold(40, KeyCode.UpArrow);
		Transform bike = round.cameraController.target;
		bike.rotation = Quaternion.Euler(30, 90, 20);
		bike.GetComponent<BikeControl>().crash = true;
		Play.press(KeyCode.R);
		Play.frames(1);
		Assert.False(bike.GetComponent<BikeControl>().crash);
		Assert.Equal(0f, Registry.vehicleSpeed);
		Assert.Equal(1f, (bike.rotation * Vector3.up).y, 4);
		Assert.Equal(90f, bike.eulerAngles.y, 3);
	}

	[Fact]
	public void positionMarkerPulsesOnlyNearTheVehicle() {
		GameScript round = Play.round(6);
		Transform marker = GameObject.Find("Marker").transform;
		Play.frames(5);
		Assert.True(marker.localScale.x > 1.1f);
		round.cameraController.target.position = new Vector3(0, 1, 200);
		Play.frames(1);
		float scale = marker.localScale.x;
		Play.frames(5);
		Assert.Equal(scale, marker.localScale.x);
	}
}
