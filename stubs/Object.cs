// Stand-in for the Unity engine, written from this project's callers (not from the engine's source):
// the objects of a scene, their components and the behaviours that the frame loop runs.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
	public class Object {
		public string name;
		internal bool c_destroyed;

		/// <summary>
		/// Copies a GameObject with each of its components into the scene, as the engine does with a
		/// prefab.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation){
			// The cast throws for anything but a GameObject. Unity's Instantiate also accepts a
			// component, cloning its object and returning the copied component.
			GameObject tmp_original = (GameObject)original;
			GameObject tmp_copy = new GameObject(tmp_original.name + "(Clone)");
			tmp_copy.tag = tmp_original.tag;
			foreach(Component tmp_component in tmp_original.c_components){
				if(tmp_component is Transform tmp_transform){
					tmp_copy.transform.localScale = tmp_transform.localScale;
				}
				else{
					Component tmp_clone = tmp_component.Copy();
					tmp_clone.gameObject = tmp_copy;
					tmp_copy.c_components.Add(tmp_clone);
				}
			}
			tmp_copy.transform.position = position;
			tmp_copy.transform.eulerAngles = rotation.c_euler;
			return tmp_copy;
		}

		public static void Destroy(Object obj){
			// Marks the object destroyed at once, so it equals null right after this call. Unity
			// delays the actual destruction until after the current Update loop.
			obj.c_destroyed = true;
			if(obj is GameObject tmp_go){
				foreach(Component tmp_component in tmp_go.c_components)
					tmp_component.c_destroyed = true;
			}
		}

		public static Object FindObjectOfType(Type type){
			foreach(GameObject tmp_go in Engine.c_scene){
				if(tmp_go.c_destroyed)
					continue;
				foreach(Component tmp_component in tmp_go.c_components){
					if(type.IsInstanceOfType(tmp_component))
						return tmp_component;
				}
			}
			return null;
		}

		// A destroyed object compares equal to null, as in the engine.
		public static bool operator ==(Object x, Object y){
			bool tmp_x_null = ReferenceEquals(x, null) || x.c_destroyed;
			bool tmp_y_null = ReferenceEquals(y, null) || y.c_destroyed;
			if(tmp_x_null || tmp_y_null)
				return tmp_x_null && tmp_y_null;
			return ReferenceEquals(x, y);
		}

		public static bool operator !=(Object x, Object y){
			return !(x == y);
		}

		public override bool Equals(object other){
			return this == other as Object;
		}

		public override int GetHashCode(){
			return base.GetHashCode();
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		internal List<Component> c_components = new List<Component>();

		public GameObject(string name) : this(name, true){
		}

		internal GameObject(string p_name, bool p_in_scene){
			name = p_name;
			AddComponent<Transform>();
			if(p_in_scene)
				Engine.c_scene.Add(this);
		}

		public Transform transform { get { return GetComponent<Transform>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		public T GetComponent<T>(){
			foreach(Component tmp_component in c_components){
				if(tmp_component is T tmp_found)
					return tmp_found;
			}
			return default(T);
		}

		/// <summary>
		/// Adds the component, and first the components that its RequireComponent attributes ask for.
		/// </summary>
		public T AddComponent<T>() where T : Component, new(){
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type componentType){
			foreach(RequireComponent tmp_require in componentType.GetCustomAttributes(typeof(RequireComponent), true)){
				if(!c_components.Exists(tmp_c => tmp_require.c_type.IsInstanceOfType(tmp_c)))
					AddComponent(tmp_require.c_type);
			}
			Component tmp_component = (Component)Activator.CreateInstance(componentType);
			tmp_component.gameObject = this;
			c_components.Add(tmp_component);
			return tmp_component;
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

		public T GetComponent<T>(){
			return gameObject.GetComponent<T>();
		}

		// The copy that Instantiate gives the new object: the same field values.
		internal virtual Component Copy(){
			return (Component)MemberwiseClone();
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool c_started;

		/// <summary>
		/// Returns nothing here, while Unity's StartCoroutine returns a Coroutine.
		/// </summary>
		public void StartCoroutine(IEnumerator routine){
			Engine.StartCoroutine(this, routine);
		}

		public static void print(object message){
			Debug.Log(message);
		}

		internal override Component Copy(){
			MonoBehaviour tmp_copy = (MonoBehaviour)base.Copy();
			tmp_copy.c_started = false;
			return tmp_copy;
		}
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
	public class RequireComponent : Attribute {
		internal Type c_type;

		public RequireComponent(Type requiredComponent){
			c_type = requiredComponent;
		}
	}
}
