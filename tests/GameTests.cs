using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in is static state: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests {
	//=====[Helpers]=====
	// Loads one of the example's levels and runs its first frame.
	private static void Load(int p_level){
		Host.RegisterLevels();
		Application.LoadLevel(p_level);
		Engine.Step(Host.c_frame);
	}

	private static GameManager Manager { get { return Singleton<GameManager>.Instance; } }
	private static Room_Current Room { get { return Manager.C_Room_current.GetComponent<Room_Current>(); } }

	private static List<T> InScene<T>(){
		return Engine.Objects.Where(tmp_go => tmp_go != null).Select(tmp_go => tmp_go.GetComponent<T>()).Where(tmp_c => tmp_c != null).ToList();
	}

	//=====[Job 3: new game]=====
	[Fact]
	public void NewGameDrawsTheLayoutsLinksTheRoomsAndBuildsTheFirstRoom(){
		Load(1);
		AssertLayout(Manager.C_Tab_rooms_goal.Select(tmp_r => (tmp_r.C_Color, tmp_r.C_Shape)).ToArray(), 8);
		AssertLayout(Manager.C_Tab_rooms_data.Select(tmp_r => (tmp_r.C_Color, tmp_r.C_Shape)).ToArray(), 4);
		Room_Data tmp_start = Manager.C_Tab_rooms_data[4];
		Assert.Equal(new[] { 1, 7, 5, 3 }, new[] { tmp_start.C_ID_exit_north, tmp_start.C_ID_exit_south, tmp_start.C_ID_exit_east, tmp_start.C_ID_exit_west });
		Assert.Equal(new[] { 1, 7, 5, 3 }, new[] { Room.C_ID_exit_north, Room.C_ID_exit_south, Room.C_ID_exit_east, Room.C_ID_exit_west });
		Assert.Equal(8, InScene<Door>().Count);
	}

	private static void AssertLayout((int color, int shape)[] p_rooms, int p_blank){
		Assert.Equal((0, 0), p_rooms[p_blank]);
		List<(int color, int shape)> tmp_others = p_rooms.Where((tmp_r, i) => i != p_blank).ToList();
		Assert.Equal(Enumerable.Range(1, 8), tmp_others.Select(tmp_r => tmp_r.color).OrderBy(c => c));
		Assert.Equal(Enumerable.Range(1, 8), tmp_others.Select(tmp_r => tmp_r.shape).OrderBy(s => s));
	}
}
