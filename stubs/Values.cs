// Stand-in for the Unity engine, written from this project's callers (not from the engine's source):
// vectors, rotations, colours, random draws and curves.
using System;
using System.Globalization;

namespace UnityEngine {
	public struct Vector3 {
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z){
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero { get { return new Vector3(0f, 0f, 0f); } }
		public static Vector3 up { get { return new Vector3(0f, 1f, 0f); } }

		public static Vector3 operator +(Vector3 a, Vector3 b){
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator *(Vector3 a, float d){
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}

		public static Vector3 operator /(Vector3 a, float d){
			return new Vector3(a.x / d, a.y / d, a.z / d);
		}

		public override string ToString(){
			return string.Format(CultureInfo.InvariantCulture, "({0:0.###}, {1:0.###}, {2:0.###})", x, y, z);
		}
	}

	// Holds the rotation as Euler angles in degrees, as the stand-in's Transform does.
	public struct Quaternion {
		internal Vector3 c_euler;

		public static Quaternion identity { get { return new Quaternion { c_euler = Vector3.zero }; } }
	}

	public struct Color {
		public float r;
		public float g;
		public float b;
		public float a;

		public Color(float r, float g, float b) : this(r, g, b, 1f){
		}

		public Color(float r, float g, float b, float a){
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color white { get { return new Color(1f, 1f, 1f); } }
		public static Color red { get { return new Color(1f, 0f, 0f); } }
		public static Color green { get { return new Color(0f, 1f, 0f); } }
		public static Color blue { get { return new Color(0f, 0f, 1f); } }
		public static Color cyan { get { return new Color(0f, 1f, 1f); } }
		public static Color magenta { get { return new Color(1f, 0f, 1f); } }
		public static Color yellow { get { return new Color(1f, 1f, 0f); } }

		public override string ToString(){
			return string.Format(CultureInfo.InvariantCulture, "RGBA({0:0.###}, {1:0.###}, {2:0.###}, {3:0.###})", r, g, b, a);
		}
	}

	public static class Mathf {
		internal const float Deg2Rad = MathF.PI / 180f;

		public static float Abs(float f){
			return Math.Abs(f);
		}
	}

	public static class Random {
		private static System.Random c_random = new System.Random();

		// max is excluded; max at or below min gives min.
		public static int Range(int min, int max){
			return max <= min ? min : c_random.Next(min, max);
		}
	}

	public class AnimationCurve {
		private float c_time_start;
		private float c_value_start;
		private float c_time_end;
		private float c_value_end;

		public static AnimationCurve EaseInOut(float timeStart, float valueStart, float timeEnd, float valueEnd){
			return new AnimationCurve { c_time_start = timeStart, c_value_start = valueStart, c_time_end = timeEnd, c_value_end = valueEnd };
		}

		// A smooth step between the two keys, flat at each key and clamped outside them.
		public float Evaluate(float time){
			float tmp_t = Math.Clamp((time - c_time_start) / (c_time_end - c_time_start), 0f, 1f);
			return c_value_start + (c_value_end - c_value_start) * tmp_t * tmp_t * (3f - 2f * tmp_t);
		}
	}
}
