/*
 * Stores a goal room's table index, shape and colour codes, set together by Initialization or
 * singly by the properties; as a plain class, its Start and Update receive no Unity calls.
 */
using UnityEngine;

public class Room_Goal
{
	private int c_tabID;
	private int c_shape;
	private int c_color;
	
	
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
	
	public void Initialization(int p_tabID, int p_shape, int p_color)
	{
		c_tabID = p_tabID;
		c_shape = p_shape;
		c_color = p_color;
	}
	
	private void Update () {
		
	}
}
