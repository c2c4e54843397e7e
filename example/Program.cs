// The example program: it does the host's part, what the engine and the scene files would do. It
// builds level 0 (the intro) and level 1 (the game) in code with blank placeholder art, runs the
// frames and takes typed commands, one a line, printing the screen after each.
using System;
using System.Globalization;
using UnityEngine;

public static class Host {
	/// <summary>
	/// The length of one simulated frame in seconds. Wait turns seconds into frames with it, so
	/// Wait(0.1f) runs 5 frames and Wait(2.5f) runs 125.
	/// </summary>
	public const float c_frame = 0.02f;
	// The shapes of Room_Current, in the order of their IDs.
	public static readonly string[] c_shapes = { "cube", "ring", "capsule", "cone", "cylinder", "losange", "pyramid", "rectangle", "sphere" };
	/// <summary>
	/// Whether the host's last M event was a press, so that the m command alternates between press
	/// and release. It starts false, so the first m presses the key.
	/// </summary>
	private static bool c_m_held;

	/// <summary>
	/// Registers both levels, builds the intro and runs one frame so that its Start methods run
	/// before the first screen is printed. From then on each line read runs one command and
	/// reprints the screen. ReadLine gives null at end of input, which ends the loop as quit does,
	/// and nothing is reprinted after quit.
	/// </summary>
	public static void Main(){
		RegisterLevels();
		Application.LoadLevel(0);
		Wait(c_frame);
		PrintScreen();
		string tmp_line;
		while((tmp_line = Console.ReadLine()) != null && Command(tmp_line))
			PrintScreen();
	}

	public static void RegisterLevels(){
		Engine.AddLevel(0, BuildIntro);
		Engine.AddLevel(1, BuildGame);
	}

	//=====[Commands]=====
	/// <summary>
	/// Runs one typed command and the frames that follow it; false on quit.
	/// </summary>
	public static bool Command(string p_line){
		// Trimming, lower-casing and dropping empty entries makes repeated spaces and letter case
		// harmless. A blank line gives no words, which the switch treats as the empty string, so
		// it falls to the help text.
		string[] tmp_words = p_line.Trim().ToLowerInvariant().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		float tmp_seconds;
		switch(tmp_words.Length == 0 ? "" : tmp_words[0]){
		case "quit":
			return false;
		case "click":
			// A click is sent as a release of mouse button 0, which Input reports on the next
			// frame only. The 0.1 seconds that follow run five frames for the game to react.
			Engine.ReleaseMouseButton(0);
			Wait(0.1f);
			break;
		case "m":
			if(c_m_held)
				Engine.ReleaseKey(KeyCode.M);
			else
				Engine.PressKey(KeyCode.M);
			c_m_held = !c_m_held;
			Wait(0.1f);
			break;
		case "walk":
			// Walk needs exactly a wall and a kind. Any other count prints the help text.
			if(tmp_words.Length == 3)
				Walk(tmp_words[1], tmp_words[2]);
			else
				goto default;
			break;
		case "wait":
			// The invariant culture makes "0.5" parse the same on any machine. A negative value
			// parses but runs no frame, since Wait's loop bound is then below zero.
			if(tmp_words.Length == 2 && float.TryParse(tmp_words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out tmp_seconds))
				Wait(tmp_seconds);
			else
				goto default;
			break;
		// Does nothing itself. Main's loop reprints the screen after any command that returns
		// true.
		case "look":
			break;
		default:
			Console.WriteLine("Commands: click, m, walk north|south|east|west shape|colour, wait S, look, quit");
			break;
		}
		return true;
	}

	/// <summary>
	/// Runs whole frames only: seconds divided by c_frame and rounded to the nearest count. For
	/// example, 0.9 seconds gives 45 frames, and the bound never changes inside the loop.
	/// </summary>
	public static void Wait(float p_seconds){
		for(int i = 0; i < Math.Round(p_seconds / c_frame); i++)
			Engine.Step(c_frame);
	}

	// Puts the avatar on a door of the current room, so that the door's trigger goes off.
	private static void Walk(string p_wall, string p_kind){
		// The instance is null in the intro, where no GameManager is built. Then no door is looked
		// up and the walk is refused.
		GameManager tmp_manager = Singleton<GameManager>.Instance;
		GameObject tmp_door = null;
		if(tmp_manager != null){
			Room_Current tmp_room = tmp_manager.C_Room_current.GetComponent<Room_Current>();
			// Words that name no wall or kind match no case and leave tmp_door null.
			switch(p_wall + " " + p_kind){
			case "north shape":		tmp_door = tmp_room.C_Door_north_shape;		break;
			case "north colour":	tmp_door = tmp_room.C_Door_north_color;		break;
			case "south shape":		tmp_door = tmp_room.C_Door_south_shape;		break;
			case "south colour":	tmp_door = tmp_room.C_Door_south_color;		break;
			case "east shape":		tmp_door = tmp_room.C_Door_east_shape;		break;
			case "east colour":		tmp_door = tmp_room.C_Door_east_color;		break;
			case "west shape":		tmp_door = tmp_room.C_Door_west_shape;		break;
			case "west colour":		tmp_door = tmp_room.C_Door_west_color;		break;
			}
		}
		// A destroyed door also compares equal to null through the stub's equality. So once a
		// room's doors are removed, every walk reports no door.
		if(tmp_door == null){
			Console.WriteLine("No such door stands here.");
			return;
		}
		StepOnto(tmp_door);
		// 2.5 seconds is 125 frames, which covers a whole move. The door test sees controls off at
		// 0.9 seconds, back on by 1.1 seconds, and the new room in place at 2.5 seconds.
		Wait(2.5f);
	}

	// Stands the avatar on a door at standing height, without running frames.
	public static void StepOnto(GameObject p_door){
		// Keeps the door's x and z and sets y to 1.05, the avatar's starting height in BuildGame.
		// The trigger is only tested against this point on the next Step. This throws when no
		// GameManager exists.
		Singleton<GameManager>.Instance.c_avatar.transform.position = new Vector3(p_door.transform.position.x, 1.05f, p_door.transform.position.z);
	}

	//=====[Screen]=====
	public static void PrintScreen(){
		Console.WriteLine("--- screen");
		// Objects are listed in creation order. Disabled GUI textures and texts are skipped, so
		// the maps appear only while M is held.
		foreach(GameObject tmp_go in Engine.Objects){
			GUITexture tmp_gui = tmp_go.GetComponent<GUITexture>();
			if(tmp_gui != null && tmp_gui.enabled)
				Console.WriteLine("gui {0}: texture {1}, colour {2}, at {3}", tmp_go.name, tmp_gui.texture == null ? "none" : tmp_gui.texture.name, tmp_gui.color, tmp_go.transform.position);
			GUIText tmp_text = tmp_go.GetComponent<GUIText>();
			if(tmp_text != null && tmp_text.enabled)
				Console.WriteLine("text {0}: at {1}", tmp_go.name, tmp_go.transform.position);
			MeshFilter tmp_filter = tmp_go.GetComponent<MeshFilter>();
			// Any object with a Renderer prints a mesh line. A missing MeshFilter or mesh prints
			// as none.
			if(tmp_go.renderer != null)
				Console.WriteLine("mesh {0}: {1}, colour {2}, at {3}, rotation {4}, scale {5}", tmp_go.name, tmp_filter == null || tmp_filter.mesh == null ? "none" : tmp_filter.mesh.name,
					tmp_go.renderer.material.color, tmp_go.transform.position, tmp_go.transform.eulerAngles, tmp_go.transform.localScale);
		}
		GameManager tmp_manager = Singleton<GameManager>.Instance;
		// Everything below needs the game level. In the intro only the GUI lines print.
		if(tmp_manager == null)
			return;
		Console.WriteLine("avatar at {0}, controls {1}", tmp_manager.c_avatar.transform.position, ControlsOn() ? "on" : "off");
		AudioSource tmp_audio = tmp_manager.c_main_camera.GetComponent<AudioSource>();
		// Relies on the camera's AudioSource that BuildGame adds.
		if(tmp_audio.isPlaying)
			Console.WriteLine("audio playing {0}", tmp_audio.clip.name);
	}

	// Whether the player can move and look: the avatar's controller, mouse look and motor and the camera's mouse look.
	public static bool ControlsOn(){
		// Uses the instance without a null check, so this throws while the intro is loaded. The
		// door test expects false partway through a move and true again before it ends.
		GameManager tmp_manager = Singleton<GameManager>.Instance;
		GameObject tmp_avatar = tmp_manager.c_avatar;
		return tmp_avatar.GetComponent<CharacterController>().enabled && tmp_avatar.GetComponent<MouseLook>().enabled
			&& tmp_avatar.GetComponent<CharacterMotor>().enabled && tmp_manager.c_main_camera.GetComponent<MouseLook>().enabled;
	}

	//=====[Level 0: intro]=====
	private static void BuildIntro(){
		GameObject tmp_background = new GameObject("Background");
		// x and y of 0.5 centre a GUI texture on the screen, and z sets the draw order: the slides
		// at 1 are in front of the background at 0.
		tmp_background.transform.position = new Vector3(0.5f, 0.5f, 0f);
		BackgroundAnimation tmp_animation = tmp_background.AddComponent<BackgroundAnimation>();
		tmp_animation.bg = Blanks("background", 3);
		tmp_animation.animSpeed = 2f;

		GameObject tmp_slides = new GameObject("Slides");
		tmp_slides.transform.position = new Vector3(0.5f, 0.5f, 1f);
		tmp_slides.AddComponent<Slider>().Slides = Blanks("slide", 3);
	}

	//=====[Level 1: game]=====
	private static void BuildGame(){
		GameObject tmp_avatar = new GameObject("Avatar") { tag = "Player" };
		tmp_avatar.transform.position = new Vector3(0f, 1.05f, 0f);
		tmp_avatar.AddComponent<CharacterController>();
		tmp_avatar.AddComponent<MouseLook>();
		tmp_avatar.AddComponent<CharacterMotor>();

		GameObject tmp_camera = new GameObject("Main Camera") { tag = "MainCamera" };
		tmp_camera.AddComponent<Camera>();
		tmp_camera.AddComponent<MouseLook>();
		tmp_camera.AddComponent<AudioSource>();

		GameObject tmp_fade = new GameObject("Fade");
		tmp_fade.transform.position = new Vector3(0.5f, 0.5f, 2f);
		tmp_fade.AddComponent<FadeControler>();
		// No GUITexture is added by name here. It must come with FadeControler through
		// AddComponent's RequireComponent handling, or this line throws.
		tmp_fade.GetComponent<GUITexture>().texture = new Texture { name = "fade" };
		// Alpha 0 starts the fade fully transparent. The fade test expects it to rise to 0.5
		// during a move and come back to 0.
		tmp_fade.GetComponent<GUITexture>().color = new Color(0f, 0f, 0f, 0f);

		// The stub runs Start only on the next Step, so the fields set below are all in place
		// before GameManager's Start sees them.
		GameManager tmp_manager = new GameObject("GameManager").AddComponent<GameManager>();
		tmp_manager.c_avatar = tmp_avatar;
		tmp_manager.c_main_camera = tmp_camera;
		tmp_manager.c_fade = tmp_fade;
		// Each map's labels sit over its middle column. For example, tiles starting at 0.15 have
		// their middle column at 0.15 + 0.1 = 0.25, the current map label's x.
		tmp_manager.c_tabCurrentMap = MapTiles("CurrentMap", 0.15f);
		tmp_manager.c_tabGoalMap = MapTiles("GoalMap", 0.65f);
		tmp_manager.c_mapCurrentText = Label("CurrentMapText", 0.25f);
		tmp_manager.c_mapGoalText = Label("GoalMapText", 0.75f);
		tmp_manager.c_map_sprites = new Texture[9];
		tmp_manager.c_tab_mesh = new Mesh[9];
		tmp_manager.c_tab_mesh_preview = new Mesh[9];
		// Index i of all three arrays is a shape ID, named from c_shapes, so ID 0 is the cube and
		// 8 the sphere. The tests look meshes and sprites up by C_Shape.
		for(int i = 0; i < 9; i++){
			tmp_manager.c_map_sprites[i] = new Texture { name = "map_" + c_shapes[i] };
			tmp_manager.c_tab_mesh[i] = new Mesh { name = c_shapes[i] };
			tmp_manager.c_tab_mesh_preview[i] = new Mesh { name = c_shapes[i] + "_preview" };
		}

		// A prefab kept out of the scene. A copy made by Instantiate shares its door, preview and
		// clip references, because Copy clones field values.
		GameObject tmp_room = Engine.Prefab("Room");
		tmp_room.AddComponent<MeshFilter>();
		tmp_room.AddComponent<MeshCollider>();
		tmp_room.AddComponent<Renderer>();
		Room_Current tmp_room_current = tmp_room.AddComponent<Room_Current>();
		tmp_room_current.pf_door_shape = DoorPrefab("ShapeDoor");
		tmp_room_current.pf_door_color = DoorPrefab("ColourDoor");
		tmp_room_current.pf_room_preview = Engine.Prefab("Preview");
		tmp_room_current.pf_room_preview.AddComponent<MeshFilter>();
		tmp_room_current.pf_room_preview.AddComponent<Renderer>();
		tmp_room_current.pf_room_preview.AddComponent<Room_Preview>();
		tmp_room_current.c_AC_Victory = new AudioClip { name = "victory" };
		tmp_manager.pf_room_cube = tmp_room;
	}

	private static GameObject DoorPrefab(string p_name){
		// The trigger box is 1 wide, 3 high and 1 deep. Step tests the avatar's position against
		// it, and the door tests' in-front check uses half its x and z size.
		GameObject tmp_door = Engine.Prefab(p_name);
		BoxCollider tmp_box = tmp_door.AddComponent<BoxCollider>();
		tmp_box.size = new Vector3(1f, 3f, 1f);
		tmp_box.isTrigger = true;
		tmp_door.AddComponent<Door>();
		tmp_door.AddComponent<MeshFilter>().mesh = new Mesh { name = "door" };
		tmp_door.AddComponent<Renderer>();
		return tmp_door;
	}

	// Nine tiles laid out as a 3×3 grid, room 0 at the top left.
	private static GUITexture[] MapTiles(string p_name, float p_left){
		GUITexture[] tmp_tiles = new GUITexture[9];
		for(int i = 0; i < 9; i++){
			GameObject tmp_tile = new GameObject(p_name + " " + i);
			tmp_tile.transform.position = new Vector3(p_left + 0.1f * (i % 3), 0.8f - 0.1f * (i / 3), 3f);
			tmp_tiles[i] = tmp_tile.AddComponent<GUITexture>();
		}
		return tmp_tiles;
	}

	private static GUIText Label(string p_name, float p_x){
		GameObject tmp_label = new GameObject(p_name);
		// y 0.9 places the label a row above the top tiles at 0.8.
		tmp_label.transform.position = new Vector3(p_x, 0.9f, 3f);
		return tmp_label.AddComponent<GUIText>();
	}

	/// <summary>
	/// Blank textures that carry only a name, numbered from 1, so the intro's are "slide 1" to
	/// "slide 3".
	/// </summary>
	private static Texture[] Blanks(string p_name, int p_count){
		Texture[] tmp_textures = new Texture[p_count];
		for(int i = 0; i < p_count; i++)
			tmp_textures[i] = new Texture { name = p_name + " " + (i + 1) };
		return tmp_textures;
	}
}
