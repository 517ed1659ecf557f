// A plain stand-in for the Unity engine: only the members that the scripts, the example and the tests
// call, each in its plainest working form. No hierarchy, no rendering.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 right => new Vector3(1, 0, 0);
		public static Vector3 up => new Vector3(0, 1, 0);
		public static Vector3 down => new Vector3(0, -1, 0);
		public static Vector3 forward => new Vector3(0, 0, 1);
		public float this[int i] => i == 0 ? x : i == 1 ? y : z;
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static Vector3 Scale(Vector3 a, Vector3 b) => new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
		public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

		// Degrees, applied about z, then x, then y.
		public static Quaternion Euler(Vector3 e) => Axis(e.y, Vector3.up) * Axis(e.x, Vector3.right) * Axis(e.z, Vector3.forward);

		static Quaternion Axis(float degrees, Vector3 a)
		{
			double r = degrees * Math.PI / 360;
			float s = (float)Math.Sin(r);
			return new Quaternion(a.x * s, a.y * s, a.z * s, (float)Math.Cos(r));
		}

		public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
			a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
			a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
			a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			Quaternion r = q * new Quaternion(v.x, v.y, v.z, 0) * new Quaternion(-q.x, -q.y, -q.z, q.w);
			return new Vector3(r.x, r.y, r.z);
		}
	}

	public struct Color
	{
		public float r, g, b;
		public Color(float r, float g, float b) { this.r = r; this.g = g; this.b = b; }
		public override string ToString() => $"RGB({r:F3}, {g:F3}, {b:F3})";
	}

	public struct Bounds
	{
		public Vector3 center, size;
		public Bounds(Vector3 center, Vector3 size) { this.center = center; this.size = size; }
		public Vector3 min => center + size * -0.5f;
		public Vector3 max => center + size * 0.5f;

		public bool Intersects(Bounds b) => min.x <= b.max.x && max.x >= b.min.x && min.y <= b.max.y && max.y >= b.min.y && min.z <= b.max.z && max.z >= b.min.z;
	}

	public struct Ray
	{
		public Vector3 origin, direction;
	}

	public struct RaycastHit
	{
		public Transform transform;
	}

	public static class Physics
	{
		// The nearest collider that the ray meets.
		public static bool Raycast(Ray ray, out RaycastHit hit)
		{
			hit = new RaycastHit();
			float nearest = float.PositiveInfinity;
			foreach (GameObject go in GameObject.all)
			{
				Collider c = go.GetComponent<Collider>();
				if (c == null)
				{
					continue;
				}
				// Starting near at 0 counts a collider that contains the ray's origin as a hit at
				// distance 0, unlike Unity, whose raycasts do not detect colliders they start
				// inside.
				float near = 0, far = float.PositiveInfinity;
				for (int i = 0; i < 3; i++)
				{
					float t1 = (c.bounds.min[i] - ray.origin[i]) / ray.direction[i];
					float t2 = (c.bounds.max[i] - ray.origin[i]) / ray.direction[i];
					near = Math.Max(near, Math.Min(t1, t2));
					far = Math.Min(far, Math.Max(t1, t2));
				}
				if (near <= far && near < nearest)
				{
					nearest = near;
					hit.transform = go.transform;
				}
			}
			return hit.transform != null;
		}
	}

	public class RequireComponent : Attribute
	{
		/// <summary>
		/// The type argument is ignored here, so adding a script never adds the component it
		/// requires, unlike Unity, which adds it automatically.
		/// </summary>
		public RequireComponent(Type type) { }
	}

	public class GameObject
	{
		internal static List<GameObject> all = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		public string name;
		/// <summary>
		/// Any string can be assigned as a tag in this stub, whereas Unity throws for a tag that is
		/// not defined.
		/// </summary>
		public string tag = "Untagged";
		public Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			all.Add(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			// No Awake runs when a component is added here, unlike Unity, which calls Awake during
			// AddComponent.
			T c = new T { gameObject = this };
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
		public Light light => GetComponent<Light>();
		public static GameObject Find(string name) => all.Find(g => g.name == name);
		public static GameObject[] FindGameObjectsWithTag(string tag) => all.FindAll(g => g.tag == tag).ToArray();

		// How the host's messages arrive: calls the method on every script of this object.
		public void SendMessage(string methodName, object value = null)
		{
			// An object with no method of that name does nothing here, while Unity's SendMessage
			// reports an error when it has no receiver.
			foreach (MonoBehaviour script in components.OfType<MonoBehaviour>())
			{
				script.Call(methodName, value);
			}
		}
	}

	public class Component
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public Light light => gameObject.light;
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = new Quaternion(0, 0, 0, 1);

		// Both in local space.
		public void Translate(Vector3 translation) => position = position + rotation * translation;
		public void Rotate(Vector3 eulers) => rotation = rotation * Quaternion.Euler(eulers);
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		internal void Call(string methodName, object value = null)
		{
			MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null)
			{
				object[] args = method.GetParameters().Select(p => Convert.ChangeType(value, p.ParameterType)).ToArray();
				method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
			}
		}
	}

	public class Light : Behaviour
	{
		public float intensity = 1;
		public Color color = new Color(1, 1, 1);
	}

	// A unit box around its object's position, as Unity's default cube.
	public class Collider : Component
	{
		public Bounds bounds => new Bounds(transform.position, new Vector3(1, 1, 1));
	}

	public class Camera : Behaviour
	{
		public static Camera main => GameObject.FindGameObjectsWithTag("MainCamera").FirstOrDefault()?.GetComponent<Camera>();

		// Screen points start at the bottom left.
		public Ray ScreenPointToRay(Vector2 point)
		{
			float t = (float)Math.Tan(Math.PI / 6); // a 60 degree vertical field of view
			Vector3 d = new Vector3((2 * point.x / Screen.width - 1) * t * Screen.width / Screen.height, (2 * point.y / Screen.height - 1) * t, 1);
			// The direction is left unnormalized, unlike Unity's Ray, so the distances Raycast
			// compares are in units of this vector's length.
			return new Ray { origin = transform.position, direction = transform.rotation * d };
		}
	}

	public static class Screen
	{
		public static int width, height;
	}

	public static class Time
	{
		public static float deltaTime, time;
	}

	public static class Random
	{
		static System.Random random = new System.Random();

		// Both ends included.
		public static float Range(float min, float max) => Mathf.Lerp(min, max, random.Next(0x1000001) / (float)0x1000000);
	}

	public static class Mathf
	{
		public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0, 1);

		// Gradient noise, in 0..1.
		public static float PerlinNoise(float x, float y)
		{
			int i = (int)Math.Floor(x), j = (int)Math.Floor(y);
			float u = Fade(x - i);
			float bottom = Lerp(Gradient(i, j, x, y), Gradient(i + 1, j, x, y), u);
			return 0.5f + 0.7071f * Lerp(bottom, Lerp(Gradient(i, j + 1, x, y), Gradient(i + 1, j + 1, x, y), u), Fade(y - j));
		}

		static float Fade(float t) => t * t * t * (t * (t * 6 - 15) + 10);

		static float Gradient(int gx, int gy, float x, float y)
		{
			int h = gx * 374761393 + gy * 668265263;
			h = (h ^ (h >> 13)) * 1274126177;
			double angle = (h & 0xffff) * Math.PI / 32768;
			return (float)(Math.Cos(angle) * (x - gx) + Math.Sin(angle) * (y - gy));
		}
	}

	// The engine's own part, which no script calls.
	public static class Engine
	{
		public static void NewScene()
		{
			GameObject.all.Clear();
			Time.time = 0;
		}

		// Each script's Start runs once, before its first Update.
		public static void Frame(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			MonoBehaviour[] scripts = GameObject.all.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToArray();
			foreach (MonoBehaviour script in scripts.Where(s => !s.started))
			{
				script.started = true;
				script.Call("Start");
			}
			// Start and Update also run on scripts whose enabled is false, which Unity skips.
			foreach (MonoBehaviour script in scripts)
			{
				script.Call("Update");
			}
		}
	}
}
