/*
 * Builds a demo scene of a camera, a game manager, three flickering lights, a rotator and a 3 by 3
 * grid of moving cubes, then drives it from lines on standard input. A line "frames N" runs N
 * frames of 1/30 s through Engine.Frame and then prints every created object's position, adding on
 * or off, intensity and colour for lights and the facing direction for the rotator. Any other
 * line, in the form "Name: Method argument", is sent as a message to the named object, and an
 * exception the script throws is printed while the loop goes on.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

// The host's part: the scene, the app's messages from standard input, and frames of 1/30 s.
List<GameObject> scene = new List<GameObject>();
GameObject Create(string name, float x, float y, float z)
{
	GameObject go = new GameObject(name);
	go.transform.position = new Vector3(x, y, z);
	scene.Add(go);
	return go;
}

Screen.width = 480;
Screen.height = 800;
GameObject camera = Create("Main Camera", 0, 0, -10);
camera.tag = "MainCamera";
camera.AddComponent<Camera>();
CameraByScreenOrientation orientation = camera.AddComponent<CameraByScreenOrientation>();
orientation.landscapePosition = camera.transform.position;
orientation.portraitPosition = new Vector3(0, 0, -14);
GameManager manager = Create("GameManager", 0, 0, 0).AddComponent<GameManager>();
manager.centerObjectSpeed = 3;
manager.radiusToNeighborhoods = 2;
manager.neighborhoodsSpeed = 0.05f;
for (int i = 1; i <= 3; i++)
{
	GameObject light = Create("Directional light" + i, 0, 0, 0);
	light.AddComponent<Light>();
	light.AddComponent<LightIntensivity>().minIntensity = 0.3f;
	light.AddComponent<LightManager>();
}
Create("Rotator", 0, 0, 0).AddComponent<Rotate>();
for (int i = 0; i < 9; i++)
{
	// The column is i % 3 and the row is i / 3, each spaced 1.2 apart and centred on the origin;
	// for example, i = 5 gives x = 2 * 1.2 - 1.2 = 1.2 and y = 1 * 1.2 - 1.2 = 0.
	GameObject cube = Create("Cube " + i, i % 3 * 1.2f - 1.2f, i / 3 * 1.2f - 1.2f, 0);
	cube.tag = "CubeTag";
	cube.AddComponent<Collider>();
	RandomCubeMove random = cube.AddComponent<RandomCubeMove>();
	random.minSpeed = 0.5f;
	random.maxSpeed = 1.5f;
	random.minOffset = -0.5f;
	random.maxDistance = random.minDistance = 1;
	cube.AddComponent<CubeMove>().moveDir = CubeMove.MoveDir.Z;
	cube.AddComponent<LightListener>();
}

string line;
while ((line = Console.ReadLine()) != null)
{
	if (line.StartsWith("frames "))
	{
		for (int i = int.Parse(line.Substring(7)); i > 0; i--)
		{
			Engine.Frame(1 / 30f);
		}
		foreach (GameObject go in scene)
		{
			Light light = go.light;
			Console.WriteLine(go.name + " " + go.transform.position
				+ (light == null ? "" : (light.enabled ? " on " : " off ") + light.intensity.ToString("F2") + " " + light.color)
				+ (go.GetComponent<Rotate>() == null ? "" : " faces " + go.transform.rotation * Vector3.forward));
		}
		continue;
	}
	int colon = line.IndexOf(':');
	GameObject target = colon < 0 ? null : GameObject.Find(line.Substring(0, colon));
	if (target == null)
	{
		Console.WriteLine("No object for: " + line);
		continue;
	}
	// Splitting into at most two parts keeps everything after the method name as one argument, so
	// "GameManager: SendLightColor 255,128,0" calls SendLightColor with "255,128,0", and a bare
	// method name passes null.
	string[] message = line.Substring(colon + 1).Trim().Split(' ', 2);
	try
	{
		target.SendMessage(message[0], message.Length > 1 ? message[1] : null);
	}
	catch (Exception e)
	{
		Console.WriteLine(e.GetType().Name + ": " + e.Message);
	}
}
