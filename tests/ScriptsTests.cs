/*
 * Tests each script by building objects by hand, running frames through Engine.Frame and sending
 * messages the way the host does. xUnit makes a new instance for every test, so the constructor
 * clears the static scene and time and sets a 480 by 800 portrait screen before each one. Add
 * creates a named object with one component, and Cube adds a Collider so that raycasts can hit the
 * object it then gives a CubeMove.
 */
using System.Globalization;
using UnityEngine;
using Xunit;

// The engine's state is static, so the tests stay in one class, each on a fresh scene.
public class ScriptsTests
{
	public ScriptsTests()
	{
		Engine.NewScene();
		Screen.width = 480;
		Screen.height = 800;
	}

	static T Add<T>(string name, float x, float y, float z) where T : Component, new()
	{
		// Every object made here carries the CubeTag tag, the same one the example gives its
		// cubes.
		GameObject go = new GameObject(name) { tag = "CubeTag" };
		go.transform.position = new Vector3(x, y, z);
		return go.AddComponent<T>();
	}

	static CubeMove Cube(float x, float y, float z)
	{
		return Add<Collider>("Cube", x, y, z).gameObject.AddComponent<CubeMove>();
	}

	[Theory]
	[InlineData(CubeMove.MoveDir.X, 0)]
	[InlineData(CubeMove.MoveDir.Y, 1)]
	[InlineData(CubeMove.MoveDir.Z, 2)]
	public void CubeMovesAlongItsAxisAndTurnsBackPastEitherBound(CubeMove.MoveDir moveDir, int axis)
	{
		CubeMove cube = Cube(2, 2, 2);
		cube.moveDir = moveDir;
		cube.speed = 1;
		cube.offset = 0.5f;
		cube.distance = 3;
		// With one-second frames at speed 1, the cube is expected to move one unit per frame from
		// 2 up to 6, turn back down to 2, and then turn up again.
		foreach (float position in new float[] { 3, 4, 5, 6, 5, 4, 3, 2, 3 })
		{
			Engine.Frame(1);
			Assert.Equal(position, cube.transform.position[axis], 3);
		}
	}

	[Fact]
	public void RandomCubeMoveGivesItsCubeValuesWithinTheirRanges()
	{
		RandomCubeMove random = Add<RandomCubeMove>("Cube", 0, 0, 0);
		random.minSpeed = random.maxSpeed = 2;
		random.maxOffset = 3;
		random.minDistance = 4;
		random.maxDistance = 5;
		CubeMove cube = random.gameObject.AddComponent<CubeMove>();
		// A zero-length frame runs each script's Start once without advancing time.
		Engine.Frame(0);
		Assert.Equal(2, cube.speed);
		Assert.InRange(cube.offset, 0, 3);
		Assert.InRange(cube.distance, 4, 5);
	}

	// A camera at the origin looks along z; "240.0,123.0", y from the top, meets the cubes at height 2.
	static GameManager Touch()
	{
		new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
		GameManager manager = new GameObject("GameManager").AddComponent<GameManager>();
		manager.centerObjectSpeed = 1;
		manager.radiusToNeighborhoods = 2;
		manager.neighborhoodsSpeed = 0.1f;
		// A culture whose decimal separator is a comma makes the dotted coordinates parse
		// correctly only if the touch handling does not rely on the current culture.
		CultureInfo.CurrentCulture = new CultureInfo("de-DE");
		manager.gameObject.SendMessage("SendTouchXY", "240.0,123.0");
		return manager;
	}

	[Fact]
	public void TouchPushesTheTouchedCubeAndItsNeighbours()
	{
		CubeMove touched = Cube(0, 2, 5);
		CubeMove inverted = Cube(1.5f, 2, 5);
		inverted.invertTouchMoveDir = true;
		CubeMove far = Cube(3, 2, 5);
		Touch();
		// Half a second at the expected rates moves the touched cube 0.6 toward -x and the
		// inverted neighbour 0.1 toward +x; the cube at x = 3 lies farther than
		// radiusToNeighborhoods 2 from the touched one and stays put.
		Engine.Frame(0.5f);
		Assert.Equal(-0.6f, touched.transform.position.x, 3);
		Assert.Equal(1.6f, inverted.transform.position.x, 3);
		Assert.Equal(3, far.transform.position.x);
	}

	[Fact]
	public void TouchThatMeetsNoMovableCubeOrIsOffMovesNothing()
	{
		CubeMove cube = Cube(0, 2, 5);
		GameManager manager = Touch();
		// Each step should leave the cube alone: touch released, touch effect off, a blocker at
		// (0, 1.2, 3) on the same ray that is hit first (its front face at t = 2.5 against the
		// cube's at 4.5), and finally a touch at the screen centre, whose ray runs straight along
		// z and passes between the cube and the moved blocker.
		manager.SendTouchUp("");
		Engine.Frame(1);
		manager.setTouchEffect("no");
		manager.SendTouchXY("240,123");
		Engine.Frame(1);
		manager.setTouchEffect("yes");
		Collider blocker = Add<Collider>("Blocker", 0, 1.2f, 3);
		Engine.Frame(1);
		manager.SendTouchXY("240,400");
		blocker.transform.position = new Vector3(0, -2, 5);
		Engine.Frame(1);
		Assert.Equal(0, cube.transform.position.x);
	}

	[Theory]
	[InlineData("first", true, false, false)]
	[InlineData("second", false, true, false)]
	[InlineData("third", false, false, true)]
	[InlineData("first_second", true, true, false)]
	[InlineData("none", true, false, true)]
	public void LightModeTurnsOnJustItsLights(string mode, bool first, bool second, bool third)
	{
		Light[] lights = { Add<Light>("Directional light1", 0, 0, 0), Add<Light>("Directional light2", 0, 0, 0), Add<Light>("Directional light3", 0, 0, 0) };
		lights[1].enabled = false;
		Add<GameManager>("GameManager", 0, 0, 0).gameObject.SendMessage("SendLightMode", mode);
		Assert.Equal(new[] { first, second, third }, new[] { lights[0].enabled, lights[1].enabled, lights[2].enabled });
	}

	[Fact]
	public void LightColourIsSetFromRgb()
	{
		Light light = Add<Light>("Light", 0, 0, 0);
		light.gameObject.AddComponent<LightManager>().SendLightColor("255,128,0");
		Assert.Equal(1, light.color.r);
		// 128 / 255 = 0.50196, which rounds to 0.502.
		Assert.Equal(0.502f, light.color.g, 3);
		Assert.Equal(0, light.color.b);
	}

	[Fact]
	public void LightFlickersWithinItsIntensityRange()
	{
		Light light = Add<Light>("Light", 0, 0, 0);
		LightIntensivity flicker = light.gameObject.AddComponent<LightIntensivity>();
		flicker.minIntensity = 0.2f;
		flicker.maxIntensity = 0.8f;
		Engine.Frame(0.4f);
		float first = light.intensity;
		for (int i = 0; i < 30; i++)
		{
			Engine.Frame(0.1f);
			Assert.InRange(light.intensity, 0.2f, 0.8f);
		}
		Assert.NotEqual(first, light.intensity);
	}

	[Fact]
	public void PausedCubeKeepsItsPlaceUntilResumed()
	{
		CubeMove cube = Cube(0, 0, 0);
		cube.speed = 1;
		cube.distance = 10;
		// The first call is made directly and the second through SendMessage, so both routes must
		// pause and resume the cube.
		cube.gameObject.AddComponent<LightListener>().SendAnimateLight("no");
		Engine.Frame(1);
		Assert.Equal(0, cube.transform.position.x);
		cube.gameObject.SendMessage("SendAnimateLight", "yes");
		Engine.Frame(1);
		// The default direction moves along x, so speed 1 over a one-second frame gives x = 1.
		Assert.Equal(1, cube.transform.position.x);
	}

	[Fact]
	public void CameraFollowsScreenOrientation()
	{
		CameraByScreenOrientation camera = Add<CameraByScreenOrientation>("Main Camera", 0, 0, 0);
		camera.portraitPosition = new Vector3(0, 0, -14);
		camera.landscapePosition = new Vector3(0, 0, -10);
		// Setting the position needs no frame; the message alone must move the camera.
		camera.SendRotationChanged("Portrait");
		Assert.Equal(-14, camera.transform.position.z);
		camera.SendRotationChanged("Landscape");
		Assert.Equal(-10, camera.transform.position.z);
	}

	[Fact]
	public void RotatorTurnsAboutTheVerticalAxisWhileEnabled()
	{
		Rotate rotate = Add<Rotate>("Rotator", 0, 0, 0);
		rotate.speed = 90;
		Engine.Frame(1);
		// The string "true" is converted to the method's parameter type by MonoBehaviour.Call
		// before the call; the first frame ran with rotation off, so only the second frame's
		// quarter turn at 90 degrees per second is expected, leaving the rotator facing -x.
		rotate.gameObject.SendMessage("SetRotation", "true");
		Engine.Frame(1);
		Vector3 facing = rotate.transform.rotation * Vector3.forward;
		Assert.Equal(-1, facing.x, 3);
		Assert.Equal(0, facing.z, 3);
	}
}
