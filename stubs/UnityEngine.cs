// Stand-in for the Unity engine, its ad SDKs and Play Games: the members that src/ calls. What can't happen here prints a line.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using N = System.Numerics;

namespace UnityEngine
{
	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}

	public class MonoBehaviour
	{
		public Transform transform = new Transform();
	}

	public class Transform
	{
		public Vector3 position;
		public Quaternion rotation;
		public Transform transform => this;
		/// <summary>
		/// Returns the stored angles unwrapped, so yaw can read -4, whereas Unity's eulerAngles
		/// reports 0 to 360.
		/// </summary>
		public Vector3 eulerAngles => rotation.euler;
		public Vector3 TransformDirection(Vector3 direction) => rotation * direction;
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero => new Vector3(0, 0, 0);
		public static Vector3 up => new Vector3(0, 1, 0);
		public static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public override string ToString() => $"({x:0.00}, {y:0.00}, {z:0.00})";
	}

	// Keeps its Euler angles; turns z, then x, then y, as Unity does.
	public struct Quaternion
	{
		public Vector3 euler;
		public static Quaternion identity => new Quaternion();
		public static Quaternion Euler(float x, float y, float z) => new Quaternion { euler = new Vector3(x, y, z) };
		public static Vector3 operator *(Quaternion r, Vector3 v)
		{
			const float rad = MathF.PI / 180;
			N.Vector3 t = N.Vector3.Transform(new N.Vector3(v.x, v.y, v.z), N.Quaternion.CreateFromYawPitchRoll(r.euler.y * rad, r.euler.x * rad, r.euler.z * rad));
			return new Vector3(t.X, t.Y, t.Z);
		}
	}

	public struct Matrix4x4
	{
		public Vector3 scale;
		/// <summary>
		/// Keeps only the scale and drops position and rotation, unlike Unity, which builds the
		/// full matrix.
		/// </summary>
		public static Matrix4x4 TRS(Vector3 pos, Quaternion q, Vector3 s) => new Matrix4x4 { scale = s };
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public bool Contains(Vector2 p) => p.x >= x && p.x < x + width && p.y >= y && p.y < y + height;
		public override string ToString() => $"({x:0.##}, {y:0.##}, {width:0.##}, {height:0.##})";
	}

	public static class Mathf
	{
		public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max);
		public static float Clamp01(float value) => Math.Clamp(value, 0, 1);
	}

	public enum TouchPhase { Began, Moved }

	public struct Touch
	{
		public Vector2 position, deltaPosition;
		public float deltaTime;
		public TouchPhase phase;
	}

	public static class Input
	{
		public static Touch[] touches = new Touch[0];
	}

	public static class Time
	{
		public static float deltaTime;
		public static int frameCount;
	}

	public static class Screen
	{
		public static int width, height;
	}

	public class Texture2D
	{
		public string name;
		public int width, height;
	}

	public class GUIStyle { }

	public class GUITexture
	{
		public Rect pixelInset;
		/// <summary>
		/// Tests the inset rectangle alone and ignores the transform position that Unity adds to
		/// it.
		/// </summary>
		public bool HitTest(Vector2 p) => pixelInset.Contains(p);
	}

	public static class GUI
	{
		public static Matrix4x4 matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(1, 1, 1));
		public static void DrawTexture(Rect position, Texture2D image) { Vector3 s = matrix.scale; Console.WriteLine($"draw {image.name} {new Rect(position.x * s.x, position.y * s.y, position.width * s.x, position.height * s.y)}"); }
		// Touches count from the bottom, GUI rows from the top.
		public static bool Button(Rect position, Texture2D image, GUIStyle style) =>
			Input.touches.Any(t => t.phase == TouchPhase.Began && position.Contains(new Vector2(t.position.x / matrix.scale.x, (Screen.height - t.position.y) / matrix.scale.y)));
	}

	public class GameObject
	{
		public string name;
		public void SetActive(bool value) { Console.WriteLine(name + (value ? " shown" : " hidden")); }
	}

	public class AsyncOperation
	{
		int startFrame = Time.frameCount;
		/// <summary>
		/// Rises by a tenth per frame up to 1, unlike Unity, where it follows the real load.
		/// </summary>
		public float progress => Math.Min(1, (Time.frameCount - startFrame) / 10f);
	}

	public static class Application
	{
		public static AsyncOperation LoadLevelAsync(string name) { Console.WriteLine("loading level " + name); return new AsyncOperation(); }
		public static void LoadLevel(string name) { Console.WriteLine("load level " + name); }
		public static void OpenURL(string url) { Console.WriteLine("open " + url); }
	}

	public static class PlayerPrefs
	{
		const string file = "playerprefs.txt";
		static Dictionary<string, int> load() => File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1])) : new();
		public static int GetInt(string key) => load().GetValueOrDefault(key);
		public static void SetInt(string key, int value)
		{
			var prefs = load();
			prefs[key] = value;
			File.WriteAllLines(file, prefs.Select(p => p.Key + "=" + p.Value));
		}
	}

	public class LocalUser
	{
		public void Authenticate(Action<bool> callback)
		{
			// Succeeds only when the SIGNIN environment variable is "1", instead of contacting a
			// service.
			bool ok = Environment.GetEnvironmentVariable("SIGNIN") == "1";
			Console.WriteLine("sign-in " + (ok ? "succeeded" : "failed"));
			callback(ok);
		}
	}

	public static class Social
	{
		public static LocalUser localUser = new LocalUser();
		public static void ShowLeaderboardUI() { Console.WriteLine("leaderboard shown"); }
	}
}

namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		public static void Initialize(string gameId) { Console.WriteLine("ads initialized " + gameId); }
	}
}

namespace ChartboostSDK
{
	public enum CBLocation { MainMenu }
	public static class Chartboost
	{
		public static void showInterstitial(CBLocation location) { Console.WriteLine("interstitial at " + location); }
	}
}

namespace GooglePlayGames
{
	public static class PlayGamesPlatform
	{
		public static void Activate() { Console.WriteLine("Play Games activated"); }
	}
}
