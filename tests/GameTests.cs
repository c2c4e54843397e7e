/*
 * xUnit tests that drive the example host's two levels through the engine stub. Each test loads a
 * level with Load, which registers both levels, builds one and runs one frame so its Start methods
 * run. The test then steps frames or sends host commands and checks the game through GameManager's
 * singleton and the current room. The stub keeps its scene, coroutines and input in static fields,
 * so every Load replaces the scene and the tests run one at a time. Helpers capture console
 * output, list live components, and check map layouts, a room's look and where the avatar lands
 * after a move.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in is static state: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests {
	//=====[Helpers]=====
	// Loads one of the example's levels and runs its first frame.
	private static void Load(int p_level){
		// Registering again undoes a removed level, which one test does, so later tests can still
		// build level 1.
		Host.RegisterLevels();
		Application.LoadLevel(p_level);
		Engine.Step(Host.c_frame);
	}

	private static GameManager Manager { get { return Singleton<GameManager>.Instance; } }
	private static Room_Current Room { get { return Manager.C_Room_current.GetComponent<Room_Current>(); } }

	private static GameObject Avatar { get { return Manager.c_avatar; } }

	// What the game prints while p_run runs.
	private static string Output(Action p_run){
		// Console.Out is restored in finally, so an action that throws does not leave output
		// redirected for the next test.
		TextWriter tmp_console = Console.Out;
		StringWriter tmp_output = new StringWriter();
		Console.SetOut(tmp_output);
		try{
			p_run();
		}
		finally{
			Console.SetOut(tmp_console);
		}
		return tmp_output.ToString();
	}

	private static List<T> InScene<T>(){
		// The first Where uses the stub's equality, so destroyed objects still in the scene list
		// are skipped.
		return Engine.Objects.Where(tmp_go => tmp_go != null).Select(tmp_go => tmp_go.GetComponent<T>()).Where(tmp_c => tmp_c != null).ToList();
	}

	//=====[New game]=====
	[Fact]
	public void NewGameDrawsTheLayoutsLinksTheRoomsAndBuildsTheFirstRoom(){
		Load(1);
		// The goal layout keeps its blank room at 8 and the current layout keeps it at 4.
		AssertLayout(Manager.C_Tab_rooms_goal.Select(tmp_r => (tmp_r.C_Color, tmp_r.C_Shape)).ToArray(), 8);
		AssertLayout(Manager.C_Tab_rooms_data.Select(tmp_r => (tmp_r.C_Color, tmp_r.C_Shape)).ToArray(), 4);
		Room_Data tmp_start = Manager.C_Tab_rooms_data[4];
		// Room 4 is the centre of the 3×3 grid, so its exits are its grid neighbours: north 4 − 3
		// = 1, south 4 + 3 = 7, east 5 and west 3. Both the data and the built room must agree on
		// them.
		Assert.Equal(new[] { 1, 7, 5, 3 }, new[] { tmp_start.C_ID_exit_north, tmp_start.C_ID_exit_south, tmp_start.C_ID_exit_east, tmp_start.C_ID_exit_west });
		Assert.Equal(new[] { 1, 7, 5, 3 }, new[] { Room.C_ID_exit_north, Room.C_ID_exit_south, Room.C_ID_exit_east, Room.C_ID_exit_west });
		Assert.Equal(8, InScene<Door>().Count);
		// Any entry left can be drawn: the last room does not always get the largest colour and shape left.
		bool tmp_color_drawn = false, tmp_shape_drawn = false;
		// Thirty fresh games. The test passes if room 8's colour, and separately its shape, is at
		// least once below the largest among rooms 5 to 8. A draw that always gave the last room
		// the largest value left would never do that.
		for(int i = 0; i < 30; i++){
			Load(1);
			Room_Data[] tmp_rooms = Manager.C_Tab_rooms_data;
			tmp_color_drawn |= tmp_rooms[8].C_Color < tmp_rooms.Skip(5).Max(tmp_r => tmp_r.C_Color);
			tmp_shape_drawn |= tmp_rooms[8].C_Shape < tmp_rooms.Skip(5).Max(tmp_r => tmp_r.C_Shape);
		}
		Assert.True(tmp_color_drawn && tmp_shape_drawn);
	}

	/// <summary>
	/// The blank room holds colour 0 and shape 0, and the other eight rooms hold each of 1 to 8
	/// exactly once, as colours and as shapes.
	/// </summary>
	private static void AssertLayout((int color, int shape)[] p_rooms, int p_blank){
		Assert.Equal((0, 0), p_rooms[p_blank]);
		List<(int color, int shape)> tmp_others = p_rooms.Where((tmp_r, i) => i != p_blank).ToList();
		Assert.Equal(Enumerable.Range(1, 8), tmp_others.Select(tmp_r => tmp_r.color).OrderBy(c => c));
		Assert.Equal(Enumerable.Range(1, 8), tmp_others.Select(tmp_r => tmp_r.shape).OrderBy(s => s));
	}

	//=====[Slides]=====
	[Fact]
	public void EachClickShowsTheNextSlideAndTheClickPastTheLastLoadsTheGame(){
		Load(0);
		Slider tmp_slider = InScene<Slider>().Single();
		// Slide i must be showing before click i. With three slides, the third click is the one
		// past the last and must load the game.
		for(int i = 0; i < tmp_slider.Slides.Length; i++){
			Assert.Same(tmp_slider.Slides[i], tmp_slider.guiTexture.texture);
			Host.Command("click");
		}
		Assert.NotNull(Manager);
		Assert.Empty(InScene<Slider>());
	}

	[Fact]
	public void PastTheLastSlideTheTextureHidesAndNothingLoadsWhenTheGameCannotBeLoaded(){
		Load(0);
		// Without level 1 the last click cannot load the game. The slider must then only hide its
		// texture, stay in the scene, and leave no GameManager.
		Engine.RemoveLevel(1);
		Slider tmp_slider = InScene<Slider>().Single();
		for(int i = 0; i < tmp_slider.Slides.Length; i++)
			Host.Command("click");
		Assert.False(tmp_slider.guiTexture.enabled);
		Assert.Same(tmp_slider, InScene<Slider>().Single());
		Assert.Null(Manager);
	}

	//=====[Background]=====
	[Fact]
	public void TheBackgroundChangesEveryAnimSpeedSecondsAndWrapsToTheFirst(){
		Load(0);
		BackgroundAnimation tmp_animation = InScene<BackgroundAnimation>().Single();
		GUITexture tmp_gui = tmp_animation.guiTexture;
		Assert.Same(tmp_animation.bg[0], tmp_gui.texture);
		List<Texture> tmp_shown = new List<Texture>();
		float tmp_first_change = 0f;
		// Steps single frames, up to 999, and records each texture change until three are seen.
		for(int i = 1; i < 1000 && tmp_shown.Count < 3; i++){
			Texture tmp_before = tmp_gui.texture;
			Engine.Step(Host.c_frame);
			if(tmp_gui.texture != tmp_before){
				tmp_shown.Add(tmp_gui.texture);
				if(tmp_first_change == 0f)
					tmp_first_change = i * Host.c_frame;
			}
		}
		Assert.Equal(new[] { tmp_animation.bg[1], tmp_animation.bg[2], tmp_animation.bg[0] }, tmp_shown);
		// The first change must come between animSpeed and animSpeed + 0.1 seconds, which is
		// frames 100 to 105 at 0.02 seconds a frame.
		Assert.InRange(tmp_first_change, tmp_animation.animSpeed, tmp_animation.animSpeed + 0.1f);
	}

	//=====[Maps]=====
	[Fact]
	public void HoldingMShowsBothMapsFromTheRoomDataAndReleasingItHidesThem(){
		Load(1);
		List<Behaviour> tmp_parts = Manager.c_tabCurrentMap.Concat<Behaviour>(Manager.c_tabGoalMap).Append(Manager.c_mapCurrentText).Append(Manager.c_mapGoalText).ToList();
		Assert.All(tmp_parts, tmp_part => Assert.False(tmp_part.enabled));
		// One m presses M and runs five frames. The second releases it.
		Host.Command("m");
		Assert.All(tmp_parts, tmp_part => Assert.True(tmp_part.enabled));
		for(int i = 0; i < 9; i++){
			Assert.Equal(Manager.GetColorFromID(Manager.C_Tab_rooms_data[i].C_Color), Manager.c_tabCurrentMap[i].color);
			Assert.Same(Manager.c_map_sprites[Manager.C_Tab_rooms_data[i].C_Shape], Manager.c_tabCurrentMap[i].texture);
			Assert.Equal(Manager.GetColorFromID(Manager.C_Tab_rooms_goal[i].C_Color), Manager.c_tabGoalMap[i].color);
			Assert.Same(Manager.c_map_sprites[Manager.C_Tab_rooms_goal[i].C_Shape], Manager.c_tabGoalMap[i].texture);
		}
		Host.Command("m");
		Assert.All(tmp_parts, tmp_part => Assert.False(tmp_part.enabled));
	}

	[Fact]
	public void AColourOutsideTheNineFallsBackToWhite(){
		Load(1);
		// IDs just outside 0 to 8 on either side fall back to white.
		Assert.Equal(Color.white, Manager.GetColorFromID(-1));
		Assert.Equal(Color.white, Manager.GetColorFromID(9));
	}

	//=====[Doors]=====
	[Fact]
	public void AShapeDoorSwapsShapesAndAColourDoorSwapsColoursThenTheNextRoomIsBuilt(){
		Load(1);
		Room_Data[] tmp_data = Manager.C_Tab_rooms_data;
		(int color, int shape)[] tmp_before = tmp_data.Select(tmp_r => (tmp_r.C_Color, tmp_r.C_Shape)).ToArray();
		List<Door> tmp_old_doors = InScene<Door>();
		// StepOnto runs no frame, so the trigger fires in the first frame of the Wait.
		Host.StepOnto(Room.C_Door_north_shape);
		Host.Wait(0.9f);
		Assert.False(Host.ControlsOn());
		Host.Wait(0.2f);
		Assert.True(Host.ControlsOn());
		Host.Wait(1.4f);

		Assert.Equal(1, Room.C_TabID);
		// A shape door trades only shapes: room 4 keeps its colour and takes room 1's shape, and
		// room 1 takes room 4's shape.
		Assert.Equal((tmp_before[4].color, tmp_before[1].shape), (tmp_data[4].C_Color, tmp_data[4].C_Shape));
		Assert.Equal((tmp_before[1].color, tmp_before[4].shape), (tmp_data[1].C_Color, tmp_data[1].C_Shape));
		AssertRoomShows(1);
		Assert.Equal(8, InScene<Door>().Count);
		// The new room's eight doors are all new objects, and four previews stand in it.
		Assert.Empty(InScene<Door>().Intersect(tmp_old_doors));
		Assert.Equal(4, InScene<Room_Preview>().Count);
		// Leaving through the north wall lands the avatar in front of the same kind of door on the
		// south wall.
		AssertInFrontOf(Room.C_Door_south_shape);

		Vector3 tmp_scale = Room.transform.localScale;
		Host.Command("walk south colour");
		Assert.Equal(4, Room.C_TabID);
		// After a shape swap and then a colour swap, rooms 4 and 1 have traded both colour and
		// shape with each other.
		Assert.Equal((tmp_before[1].color, tmp_before[1].shape), (tmp_data[4].C_Color, tmp_data[4].C_Shape));
		Assert.Equal((tmp_before[4].color, tmp_before[4].shape), (tmp_data[1].C_Color, tmp_data[1].C_Shape));
		AssertRoomShows(4);
		Assert.NotEqual(tmp_scale, Room.transform.localScale);
		AssertInFrontOf(Room.C_Door_north_color);
	}

	private static void AssertRoomShows(int p_tabID){
		Room_Data tmp_data = Manager.C_Tab_rooms_data[p_tabID];
		Assert.Equal(Manager.GetColorFromID(tmp_data.C_Color), Room.renderer.material.color);
		Assert.Same(Manager.c_tab_mesh[tmp_data.C_Shape], Room.GetComponent<MeshFilter>().mesh);
		Assert.Same(Manager.c_tab_mesh[tmp_data.C_Shape], Room.GetComponent<MeshCollider>().sharedMesh);
	}

	// The avatar stands between the room's centre and the door, facing it, and inside no door's trigger.
	private static void AssertInFrontOf(GameObject p_door){
		Vector3 tmp_avatar = Avatar.transform.position;
		Vector3 tmp_door = p_door.transform.position;
		bool tmp_north_south = Mathf.Abs(tmp_door.z) > Mathf.Abs(tmp_door.x);
		Assert.Equal(tmp_north_south ? tmp_door.x : tmp_door.z, tmp_north_south ? tmp_avatar.x : tmp_avatar.z, 3);
		Assert.InRange(tmp_north_south ? tmp_avatar.z / tmp_door.z : tmp_avatar.x / tmp_door.x, 0.05f, 0.95f);
		// Outside every door's box in x or z, so no trigger goes off on the next frame.
		foreach(Door tmp_other in InScene<Door>()){
			Vector3 tmp_center = tmp_other.transform.position;
			Vector3 tmp_size = tmp_other.GetComponent<BoxCollider>().size;
			Assert.True(Mathf.Abs(tmp_avatar.x - tmp_center.x) > tmp_size.x / 2 || Mathf.Abs(tmp_avatar.z - tmp_center.z) > tmp_size.z / 2);
		}
	}

	[Fact]
	public void InEachShapeTheAvatarArrivesInFrontOfTheSameKindOfDoorOnTheOppositeWall(){
		string[] tmp_walls = { "north", "south", "east", "west" };
		// 9 shapes × 4 walls × 2 kinds gives 72 fresh games. Room 4 and the exit room are forced
		// to one shape, so the new room is built in that shape.
		for(int tmp_shape = 0; tmp_shape < 9; tmp_shape++){
			for(int tmp_wall = 0; tmp_wall < 4; tmp_wall++){
				foreach(string tmp_kind in new[] { "shape", "colour" }){
					Load(1);
					int tmp_next = new[] { Room.C_ID_exit_north, Room.C_ID_exit_south, Room.C_ID_exit_east, Room.C_ID_exit_west }[tmp_wall];
					Manager.C_Tab_rooms_data[4].C_Shape = tmp_shape;
					Manager.C_Tab_rooms_data[tmp_next].C_Shape = tmp_shape;
					Host.Command("walk " + tmp_walls[tmp_wall] + " " + tmp_kind);
					Assert.Equal(tmp_next, Room.C_TabID);
					Assert.Same(Manager.c_tab_mesh[tmp_shape], Room.GetComponent<MeshFilter>().mesh);
					// Listed in wall order, so each entry is the opposite wall: north to south,
					// south to north, east to west and west to east.
					GameObject[] tmp_opposite = tmp_kind == "shape"
						? new[] { Room.C_Door_south_shape, Room.C_Door_north_shape, Room.C_Door_west_shape, Room.C_Door_east_shape }
						: new[] { Room.C_Door_south_color, Room.C_Door_north_color, Room.C_Door_west_color, Room.C_Door_east_color };
					AssertInFrontOf(tmp_opposite[tmp_wall]);
				}
			}
		}
	}

	[Fact]
	public void OnlyThePlayerSetsADoorOff(){
		Load(1);
		// The stub still fires the trigger. With the tag changed, the room, the controls and the
		// doors must stay as they were.
		Avatar.tag = "Untagged";
		Host.Command("walk north shape");
		Assert.Equal(4, Room.C_TabID);
		Assert.True(Host.ControlsOn());
		Assert.Equal(8, InScene<Door>().Count);
	}

	//=====[Victory]=====
	[Fact]
	public void TheWinningMoveCheersShowsTheMapMovedAndPlaysTheVictoryClip(){
		Load(1);
		Room_Data[] tmp_data = Manager.C_Tab_rooms_data;
		// The goal is set to the layout that a north shape move produces, with rooms 4 and 1
		// trading shapes, so that move wins.
		Manager.C_Tab_rooms_goal = tmp_data.Select(tmp_r => {
			Room_Goal tmp_goal = new Room_Goal();
			int tmp_shape = tmp_r.C_TabID == 4 ? tmp_data[1].C_Shape : tmp_r.C_TabID == 1 ? tmp_data[4].C_Shape : tmp_r.C_Shape;
			tmp_goal.Initialization(tmp_r.C_TabID, tmp_shape, tmp_r.C_Color);
			return tmp_goal;
		}).ToArray();
		float[] tmp_x = Manager.c_tabCurrentMap.Select(tmp_tile => tmp_tile.transform.position.x).ToArray();
		Color tmp_color = Room.renderer.material.color;
		Mesh tmp_mesh = Room.GetComponent<MeshFilter>().mesh;

		string tmp_output = Output(() => Host.Command("walk north shape"));
		Assert.Contains("YOUPI!!", tmp_output);
		AudioSource tmp_audio = Camera.main.GetComponent<AudioSource>();
		Assert.Same(Room.c_AC_Victory, tmp_audio.clip);
		Assert.True(tmp_audio.isPlaying);
		for(int i = 0; i < 9; i++){
			Assert.True(Manager.c_tabCurrentMap[i].enabled);
			// Every current-map tile must show and sit 0.23 further right, so tile 0 at 0.15 moves
			// to 0.38.
			Assert.Equal(tmp_x[i] + 0.23f, Manager.c_tabCurrentMap[i].transform.position.x, 4);
		}
		// After the win the doors are gone and no next room is built: the room keeps its colour
		// and mesh.
		Assert.Empty(InScene<Door>());
		Assert.Equal(tmp_color, Room.renderer.material.color);
		Assert.Same(tmp_mesh, Room.GetComponent<MeshFilter>().mesh);
	}

	//=====[Fade]=====
	[Fact]
	public void AMoveFadesInToHalfAndOutAndASecondActivateBeforeTheStartOnlyLogs(){
		Load(1);
		GUITexture tmp_fade = Manager.c_fade.GetComponent<GUITexture>();
		Host.StepOnto(Room.C_Door_north_shape);
		// Stepping onto the door starts a move. The fade must peak at half alpha and end fully
		// transparent.
		Assert.Equal(new[] { 0.5f, 0f }, FadeTrace(tmp_fade));

		FadeControler tmp_controler = Manager.c_fade.GetComponent<FadeControler>();
		tmp_controler.Activate();
		// A second Activate straight after the first prints only the message, and the trace shows
		// a single rise and fall.
		string tmp_output = Output(() => tmp_controler.Activate());
		Assert.Equal("The fade is already playing !", tmp_output.Trim());
		Assert.Equal(new[] { 0.5f, 0f }, FadeTrace(tmp_fade));
	}

	// The highest alpha, then the last, over five seconds; fails if the alpha climbs a second time.
	private static float[] FadeTrace(GUITexture p_fade){
		// 250 frames are five seconds. The peak is rounded to 3 decimals to absorb per-frame float
		// error, and once the alpha has fallen, any later rise fails.
		float tmp_highest = 0f;
		bool tmp_falling = false;
		for(int i = 0; i < 250; i++){
			float tmp_before = p_fade.color.a;
			Engine.Step(Host.c_frame);
			tmp_falling |= p_fade.color.a < tmp_before;
			Assert.False(tmp_falling && p_fade.color.a > tmp_before);
			tmp_highest = Math.Max(tmp_highest, p_fade.color.a);
		}
		return new[] { (float)Math.Round(tmp_highest, 3), p_fade.color.a };
	}

	//=====[Previews]=====
	[Fact]
	public void EachPreviewIsASmallCopyOfTheNextRoomTurningTwentyDegreesASecond(){
		Load(1);
		GameObject[] tmp_previews = { Room.C_Door_north_preview, Room.C_Door_south_preview, Room.C_Door_east_preview, Room.C_Door_west_preview };
		// The exits of room 4, in the order north, south, east, west.
		int[] tmp_next = { 1, 7, 5, 3 };
		for(int i = 0; i < 4; i++){
			Room_Data tmp_data = Manager.C_Tab_rooms_data[tmp_next[i]];
			Assert.Equal(Manager.GetColorFromID(tmp_data.C_Color), tmp_previews[i].renderer.material.color);
			Assert.Same(Manager.c_tab_mesh_preview[tmp_data.C_Shape], tmp_previews[i].GetComponent<MeshFilter>().mesh);
			// Compared as text, so the scales match as Vector3 formats them.
			Assert.Equal((Room.transform.localScale / Room.c_preview_scale).ToString(), tmp_previews[i].transform.localScale.ToString());
		}
		float tmp_angle = tmp_previews[0].transform.eulerAngles.y;
		// One second is 50 frames, after which every preview's y angle must be 20 degrees greater,
		// to 2 decimals.
		Host.Wait(1f);
		Assert.All(tmp_previews, tmp_preview => Assert.Equal(tmp_angle + 20f, tmp_preview.transform.eulerAngles.y, 2));
	}
}
