/*
 * Holds one room's table index, shape and colour codes, plus the IDs of the rooms reached through
 * its north, south, east and west exits. Initialization and SetDoorsDestination set these in bulk,
 * while the properties read or overwrite single values; as a plain class rather than a
 * MonoBehaviour, its Start and Update receive no calls from Unity.
 */
using UnityEngine;

public class Room_Data
{
	private int c_tabID;
	private int c_shape;
	private int c_color;
	
	/// <summary>
	/// Each exit ID stays 0 until SetDoorsDestination or a setter changes it.
	/// </summary>
	private int c_ID_exit_north=0;
	private int c_ID_exit_south=0;
	private int c_ID_exit_east=0;
	private int c_ID_exit_west=0;
	
	
	private void Start () {
	
	}
	
	//***************************** Get/Set
	
	public int C_TabID {
		get{
			return c_tabID;
		}
		set{
			c_tabID = value;
		}
	}
	
	public int C_Shape {
		get{
			return c_shape;
		}
		set{
			c_shape = value;
		}
	}
	
	public int C_Color {
		get{
			return c_color;
		}
		set{
			c_color = value;
		}
	}
	
	public int C_ID_exit_north {
		get{
			return c_ID_exit_north;
		}
		set{
			c_ID_exit_north = value;
		}
	}
	
	public int C_ID_exit_south {
		get{
			return c_ID_exit_south;
		}
		set{
			c_ID_exit_south = value;
		}
	}
	
	public int C_ID_exit_east {
		get{
			return c_ID_exit_east;
		}
		set{
			c_ID_exit_east = value;
		}
	}
	
	public int C_ID_exit_west {
		get{
			return c_ID_exit_west;
		}
		set{
			c_ID_exit_west = value;
		}
	}
	
	public void Initialization(int p_tabID, int p_shape, int p_color)
	{
		c_tabID = p_tabID;
		c_shape = p_shape;
		c_color = p_color;
	}
	
	public void SetDoorsDestination(int p_ID_exit_north, int p_ID_exit_south, int p_ID_exit_east, int p_ID_exit_west)
	{
		c_ID_exit_north = p_ID_exit_north;
		c_ID_exit_south = p_ID_exit_south;
		c_ID_exit_east = p_ID_exit_east;
		c_ID_exit_west = p_ID_exit_west;
	}
	
	private void Update () {
	
	}
}
