// Stand-in for the Unity engine, written from this project's callers (not from the engine's source):
// the frame loop, time, input, level loading and the console. Engine is the host's side of it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		internal static List<GameObject> c_scene = new List<GameObject>();
		internal static Dictionary<int, Action> c_levels = new Dictionary<int, Action>();
		private static List<Routine> c_routines = new List<Routine>();
		private static HashSet<(BoxCollider, CharacterController)> c_inside = new HashSet<(BoxCollider, CharacterController)>();
		private static int c_frame;
		private static float c_time;

		private class Routine {
			public MonoBehaviour c_owner;
			public IEnumerator c_steps;
			public int c_frame;
			public float c_wake;
		}

		public static IReadOnlyList<GameObject> Objects { get { return c_scene; } }

		public static void AddLevel(int p_level, Action p_build){
			c_levels[p_level] = p_build;
		}

		public static void RemoveLevel(int p_level){
			c_levels.Remove(p_level);
		}

		// A prefab: an object kept out of the scene until instantiated.
		public static GameObject Prefab(string p_name){
			return new GameObject(p_name, false);
		}

		public static void PressKey(KeyCode p_key){
			Input.c_pending_down.Add(p_key);
		}

		public static void ReleaseKey(KeyCode p_key){
			Input.c_pending_up.Add(p_key);
		}

		public static void ReleaseMouseButton(int p_button){
			Input.c_pending_mouse_up.Add(p_button);
		}

		internal static void Load(int p_level){
			foreach(GameObject tmp_go in c_scene)
				Object.Destroy(tmp_go);
			c_scene.Clear();
			c_levels[p_level]();
		}

		/// <summary>
		/// One frame: triggers entered, Start once then Update on each enabled behaviour, coroutines
		/// resumed, destroyed objects removed.
		/// </summary>
		public static void Step(float p_delta){
			c_frame++;
			c_time += p_delta;
			Time.deltaTime = p_delta;
			Input.NextFrame();
			List<GameObject> tmp_objects = new List<GameObject>(c_scene);

			foreach(GameObject tmp_mover in tmp_objects){
				CharacterController tmp_controller = tmp_mover.GetComponent<CharacterController>();
				if(tmp_controller == null || !tmp_controller.enabled)
					continue;
				foreach(GameObject tmp_go in tmp_objects){
					BoxCollider tmp_box = tmp_go.GetComponent<BoxCollider>();
					if(tmp_box == null || !tmp_box.enabled || !tmp_box.isTrigger)
						continue;
					// Only the trigger's own behaviours get OnTriggerEnter here, and only for an
					// enabled CharacterController whose position point lies in the box. Unity also
					// sends the message to the entering object, tests the whole collider and sends
					// OnTriggerExit, which this stub never does.
					if(!tmp_box.Contains(tmp_mover.transform.position))
						c_inside.Remove((tmp_box, tmp_controller));
					else if(c_inside.Add((tmp_box, tmp_controller))){
						foreach(MonoBehaviour tmp_behaviour in Behaviours(tmp_go))
							Call(tmp_behaviour, "OnTriggerEnter", tmp_controller);
					}
				}
			}

			foreach(GameObject tmp_go in tmp_objects){
				foreach(MonoBehaviour tmp_behaviour in Behaviours(tmp_go)){
					if(tmp_behaviour != null && tmp_behaviour.enabled && !tmp_behaviour.c_started){
						tmp_behaviour.c_started = true;
						Call(tmp_behaviour, "Start");
					}
				}
			}
			foreach(GameObject tmp_go in tmp_objects){
				foreach(MonoBehaviour tmp_behaviour in Behaviours(tmp_go)){
					if(tmp_behaviour != null && tmp_behaviour.enabled)
						Call(tmp_behaviour, "Update");
				}
			}

			foreach(Routine tmp_routine in c_routines.ToArray()){
				if(tmp_routine.c_owner == null)
					c_routines.Remove(tmp_routine);
				else if(tmp_routine.c_frame < c_frame && c_time >= tmp_routine.c_wake)
					Resume(tmp_routine);
			}

			c_scene.RemoveAll(tmp_go => tmp_go.c_destroyed);
			c_inside.RemoveWhere(tmp_pair => tmp_pair.Item1 == null || tmp_pair.Item2 == null);
		}

		internal static void StartCoroutine(MonoBehaviour p_owner, IEnumerator p_steps){
			Routine tmp_routine = new Routine { c_owner = p_owner, c_steps = p_steps };
			c_routines.Add(tmp_routine);
			Resume(tmp_routine);
		}

		// Runs the coroutine to its next yield: null waits a frame, WaitForSeconds waits game time.
		private static void Resume(Routine p_routine){
			if(!p_routine.c_steps.MoveNext()){
				c_routines.Remove(p_routine);
				return;
			}
			p_routine.c_frame = c_frame;
			WaitForSeconds tmp_wait = p_routine.c_steps.Current as WaitForSeconds;
			p_routine.c_wake = c_time + (tmp_wait == null ? 0f : tmp_wait.c_seconds);
		}

		private static List<MonoBehaviour> Behaviours(GameObject p_go){
			return p_go.c_destroyed ? new List<MonoBehaviour>() : p_go.c_components.FindAll(tmp_c => tmp_c is MonoBehaviour).ConvertAll(tmp_c => (MonoBehaviour)tmp_c);
		}

		// Calls a behaviour's message method, private ones too, where its class has one.
		private static void Call(MonoBehaviour p_behaviour, string p_message, params Collider[] p_args){
			Type[] tmp_types = Array.ConvertAll(p_args, tmp_arg => typeof(Collider));
			for(Type tmp_type = p_behaviour.GetType(); tmp_type != typeof(MonoBehaviour); tmp_type = tmp_type.BaseType){
				MethodInfo tmp_method = tmp_type.GetMethod(p_message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, tmp_types, null);
				if(tmp_method != null){
					tmp_method.Invoke(p_behaviour, p_args);
					return;
				}
			}
		}
	}

	public static class Time {
		public static float deltaTime { get; internal set; }
	}

	public enum KeyCode {
		M = 109
	}

	public static class Input {
		internal static HashSet<KeyCode> c_pending_down = new HashSet<KeyCode>();
		internal static HashSet<KeyCode> c_pending_up = new HashSet<KeyCode>();
		internal static HashSet<int> c_pending_mouse_up = new HashSet<int>();
		private static HashSet<KeyCode> c_down = new HashSet<KeyCode>();
		private static HashSet<KeyCode> c_up = new HashSet<KeyCode>();
		private static HashSet<int> c_mouse_up = new HashSet<int>();

		public static bool GetKeyDown(KeyCode key){
			return c_down.Contains(key);
		}

		public static bool GetKeyUp(KeyCode key){
			return c_up.Contains(key);
		}

		public static bool GetMouseButtonUp(int button){
			return c_mouse_up.Contains(button);
		}

		// A press or release made by the host counts on the next frame only.
		internal static void NextFrame(){
			(c_down, c_pending_down) = (c_pending_down, c_down);
			(c_up, c_pending_up) = (c_pending_up, c_up);
			(c_mouse_up, c_pending_mouse_up) = (c_pending_mouse_up, c_mouse_up);
			c_pending_down.Clear();
			c_pending_up.Clear();
			c_pending_mouse_up.Clear();
		}
	}

	public static class Application {
		public static bool CanStreamedLevelBeLoaded(int levelIndex){
			return Engine.c_levels.ContainsKey(levelIndex);
		}

		// Destroys the scene's objects and builds the level that the host registered.
		public static void LoadLevel(int index){
			Engine.Load(index);
		}
	}

	public static class Debug {
		public static void Log(object message){
			Console.WriteLine(message);
		}
	}

	public class WaitForSeconds {
		internal float c_seconds;

		public WaitForSeconds(float seconds){
			c_seconds = seconds;
		}
	}
}
