// Stand-in for Unity's engine: application, input, time, sound, text and the small value types the scripts use.
using System;

namespace UnityEngine
{
	public static class Application
	{
		public static string loadedLevelName;

		// Takes effect at the end of the frame.
		public static void LoadLevel(string name)
		{
			Engine.nextLevel = name;
		}

		// There is no browser: the URL goes to standard output.
		public static void OpenURL(string url)
		{
			Console.WriteLine(url);
		}
	}

	public static class Input
	{
		internal static string key;

		// True in the frame in which that key was typed.
		public static bool GetKeyDown(string name) => name == key;
	}

	public static class Time
	{
		public const float deltaTime = 1 / 60f;
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public static class Mathf
	{
		public static int FloorToInt(float f) => (int)Math.Floor(f);
	}

	public class WWW
	{
		public static string EscapeURL(string s) => System.Net.WebUtility.UrlEncode(s);
	}

	public class AudioClip : Object { }

	// There is no speaker: the clip's name goes to standard output.
	public class AudioSource : Component
	{
		public AudioClip clip;

		public void PlayOneShot(AudioClip clip)
		{
			Console.WriteLine(clip.name);
		}
	}

	public class GUIText : Component
	{
		public string text;
	}

	public class Sprite : Object { }

	public class WaitForEndOfFrame { }

	public struct Quaternion
	{
		public static Quaternion identity => new Quaternion();
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z = 0)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
	}
}
