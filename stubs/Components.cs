// Stand-in for the Unity engine, written from this project's callers (not from the engine's source):
// the components and assets that the game's scripts and the example's scenes use. Art is blank.
using System;

namespace UnityEngine {
	public class Transform : Component {
		public Vector3 position { get; set; }
		public Vector3 localScale { get; set; } = new Vector3(1f, 1f, 1f);
		// The rotation is kept as Euler angles in degrees.
		public Vector3 eulerAngles { get; set; }

		public void Rotate(Vector3 eulers){
			eulerAngles = eulerAngles + eulers;
		}

		// A world point in this transform's own axes and scale: undoes the y, x, then z rotation.
		internal Vector3 InverseTransformPoint(Vector3 p_point){
			Vector3 tmp_p = new Vector3(p_point.x - position.x, p_point.y - position.y, p_point.z - position.z);
			float tmp_a = -eulerAngles.y * Mathf.Deg2Rad;
			tmp_p = new Vector3(tmp_p.x * MathF.Cos(tmp_a) + tmp_p.z * MathF.Sin(tmp_a), tmp_p.y, -tmp_p.x * MathF.Sin(tmp_a) + tmp_p.z * MathF.Cos(tmp_a));
			tmp_a = -eulerAngles.x * Mathf.Deg2Rad;
			tmp_p = new Vector3(tmp_p.x, tmp_p.y * MathF.Cos(tmp_a) - tmp_p.z * MathF.Sin(tmp_a), tmp_p.y * MathF.Sin(tmp_a) + tmp_p.z * MathF.Cos(tmp_a));
			tmp_a = -eulerAngles.z * Mathf.Deg2Rad;
			tmp_p = new Vector3(tmp_p.x * MathF.Cos(tmp_a) - tmp_p.y * MathF.Sin(tmp_a), tmp_p.x * MathF.Sin(tmp_a) + tmp_p.y * MathF.Cos(tmp_a), tmp_p.z);
			return new Vector3(tmp_p.x / localScale.x, tmp_p.y / localScale.y, tmp_p.z / localScale.z);
		}
	}

	public class Material : Object {
		public Color color = Color.white;
	}

	public class Renderer : Component {
		public Material material = new Material();

		// Each copy gets a material of its own.
		internal override Component Copy(){
			Renderer tmp_copy = (Renderer)base.Copy();
			tmp_copy.material = new Material { name = material.name, color = material.color };
			return tmp_copy;
		}
	}

	public class Mesh : Object {
	}

	public class Texture : Object {
	}

	public class AudioClip : Object {
	}

	public class MeshFilter : Component {
		public Mesh mesh;
	}

	public class Collider : Component {
		public bool enabled = true;
		public bool isTrigger;
	}

	public class MeshCollider : Collider {
		public Mesh sharedMesh;
	}

	public class BoxCollider : Collider {
		public Vector3 center;
		public Vector3 size = new Vector3(1f, 1f, 1f);

		internal bool Contains(Vector3 p_point){
			Vector3 tmp_local = transform.InverseTransformPoint(p_point);
			return Mathf.Abs(tmp_local.x - center.x) <= size.x / 2 && Mathf.Abs(tmp_local.y - center.y) <= size.y / 2
				&& Mathf.Abs(tmp_local.z - center.z) <= size.z / 2;
		}
	}

	public class CharacterController : Collider {
	}

	public class Camera : Behaviour {
		// The enabled camera tagged "MainCamera".
		public static Camera main {
			get{
				foreach(GameObject tmp_go in Engine.c_scene){
					Camera tmp_camera = tmp_go.GetComponent<Camera>();
					if(!tmp_go.c_destroyed && tmp_camera != null && tmp_camera.enabled && tmp_go.tag == "MainCamera")
						return tmp_camera;
				}
				return null;
			}
		}
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public bool isPlaying { get; private set; }

		public void Play(){
			isPlaying = clip != null;
		}
	}

	public class GUITexture : Behaviour {
		public Texture texture;
		public Color color = Color.white;
	}

	public class GUIText : Behaviour {
	}
}
