// Stand-in for Unity's value types and small static classes (Vector2, Vector3, Quaternion, Color, Rect,
// KeyCode, Mathf, Random, Time, Screen, Debug, QualitySettings, Profiler, SystemInfo, WaitForSeconds).
// Not Unity: only the members the game and the example player call.
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 zero { get { return new Vector2(0f, 0f); } }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0f); }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3(0f, 0f, 0f); } }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
	}

	public struct Quaternion
	{
		public static Quaternion identity { get { return new Quaternion(); } }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public Color(float r, float g, float b) : this(r, g, b, 1f) { }
		public static Color black { get { return new Color(0f, 0f, 0f); } }
		public static Color white { get { return new Color(1f, 1f, 1f); } }
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public enum KeyCode { Escape = 27 }

	public static class Mathf
	{
		public static int Abs(int value) { return Math.Abs(value); }
	}

	public static class Random
	{
		static System.Random random = new System.Random();
		/// <summary>An int from min up to max, max left out.</summary>
		public static int Range(int min, int max) { return random.Next(min, max); }
	}

	public static class Time
	{
		public static float time { get; internal set; }
		/// <summary>
		/// Worked out from the target frame rate, 1/30 when none is set, unlike Unity, which
		/// measures the last frame.
		/// </summary>
		public static float deltaTime { get { return 1f / (Application.targetFrameRate > 0 ? Application.targetFrameRate : 30); } }
	}

	public static class Screen
	{
		/// <summary>
		/// Always 1080 by 1800 here, unlike Unity, which gives the real screen size.
		/// </summary>
		public static int width { get { return 1080; } }
		public static int height { get { return 1800; } }
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.Event("log: " + message); }
		public static void LogError(object message) { Engine.Event("error: " + message); }
	}

	public static class QualitySettings
	{
		public static int vSyncCount;
	}

	public static class Profiler
	{
		/// <summary>The memory this process uses, in bytes.</summary>
		public static uint usedHeapSize { get { return (uint)Environment.WorkingSet; } }
	}

	public static class SystemInfo
	{
		/// <summary>The memory this machine gives the process, in MB.</summary>
		public static int systemMemorySize { get { return (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes / (1024 * 1024)); } }
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds, until;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
}
