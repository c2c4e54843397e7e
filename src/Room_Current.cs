/*
 * Runs the room the player stands in, inside a puzzle whose room shapes and colors are stored in
 * GameManager's room data table. Initialization applies one room's color, mesh and scale. It then
 * calls SetDoors, which stores the four exit room IDs and lets CreateDoors pick a layout for the
 * current shape; each side gets a shape door, a color door and a small preview of the neighbouring
 * room. ChangeRoom starts a coroutine that fades, removes all doors and previews, and swaps either
 * the shape or the color between the current and next room entries. It then compares nine rooms
 * against the goal table. On a match it reveals the maps and plays the victory clip; otherwise it
 * rebuilds this same object as the next room and moves the avatar in front of the matching door on
 * the opposite wall.
 */
using UnityEngine;
using System.Collections;

public class Room_Current : MonoBehaviour {

	//===[Prefabs]===
	public GameObject pf_door_color;
	/// <summary>
	/// Prefab cloned once per side for the shape door; each clone is given 0 as its last
	/// initialization value, the same code the swap step uses for a shape exchange.
	/// </summary>
	public GameObject pf_door_shape;
	/// <summary>
	/// Prefab cloned for each of the four neighbour previews; CreateRoomPreview replaces its mesh,
	/// color and scale after cloning.
	/// </summary>
	public GameObject pf_room_preview;

	//==[Variables]==
	private int c_tabID;
	/// <summary>
	/// Shape index, expected in 0..8. It indexes GameManager's mesh tables and selects the scale in
	/// GetRoomLocalScale, the door layout in CreateDoors and the spawn points in
	/// FindAvatarNewPosition. Any other value gives a zero scale, no doors and a spawn at the
	/// origin.
	/// </summary>
	private int c_shape;	
	/// <summary>
	/// Color ID that GameManager.GetColorFromID turns into this room's material color.
	/// </summary>
	private int c_color;	
	/// <summary>
	/// Live door and preview instances for the current room. They are filled by the CreateRoom*
	/// methods and destroyed at the start of every switch sequence, so these references always
	/// describe only the room now shown.
	/// </summary>
	private GameObject c_door_north_shape;
	private GameObject c_door_north_color;
	private GameObject c_door_south_shape;
	private GameObject c_door_south_color;
	private GameObject c_door_east_shape;
	private GameObject c_door_east_color;
	private GameObject c_door_west_shape;
	private GameObject c_door_west_color;
	private GameObject c_door_north_preview;
	private GameObject c_door_south_preview;
	private GameObject c_door_east_preview;
	private GameObject c_door_west_preview;
	
	/// <summary>
	/// Room data indices of the neighbours on each side. CreateRoomPreview reads them to style the
	/// previews, and the switch sequence reads them to choose the next room. They must be valid
	/// indices into C_Tab_rooms_data.
	/// </summary>
	private int c_ID_exit_north;
	private int c_ID_exit_south;
	private int c_ID_exit_east;
	private int c_ID_exit_west;

	/// <summary>
	/// World Y at which every preview floats; it is public, so a value set in the Inspector
	/// replaces this default.
	/// </summary>
	public float c_preview_height = 3.75f;
	/// <summary>
	/// Divisor that turns the room scale into preview scale. For example, a cube room's 3.4 scale
	/// gives previews of about 0.113 per axis.
	/// </summary>
	public float c_preview_scale = 30f;

	/// <summary>
	/// Clip that the main camera's AudioSource plays once the victory test passes.
	/// </summary>
	public AudioClip c_AC_Victory;


	//=============[Variables access]===============
	public int C_TabID { get { return c_tabID; } set { c_tabID = value; } }
	/// <summary>
	/// Plain accessors with no side effects. Setting a door property does not create or destroy any
	/// object, and setting an exit ID does not rebuild the previews.
	/// </summary>
	public int C_Shape { get { return c_shape; } set { c_shape = value; } }
	public int C_Color { get { return c_color; } set { c_color = value; } }
	public GameObject C_Door_north_shape { get { return c_door_north_shape; } set { c_door_north_shape = value; } }
	public GameObject C_Door_north_color { get { return c_door_north_color; } set { c_door_north_color = value; } }
	public GameObject C_Door_south_shape { get { return c_door_south_shape; } set { c_door_south_shape = value; } }
	public GameObject C_Door_south_color { get { return c_door_south_color; } set { c_door_south_color = value; } }
	public GameObject C_Door_east_shape { get { return c_door_east_shape; } set { c_door_east_shape = value; } }
	public GameObject C_Door_east_color { get { return c_door_east_color; } set { c_door_east_color = value; } }
	public GameObject C_Door_west_shape { get { return c_door_west_shape; } set { c_door_west_shape = value; } }
	public GameObject C_Door_west_color { get { return c_door_west_color; } set { c_door_west_color = value; } }
	public GameObject C_Door_north_preview { get { return c_door_north_preview; } set { c_door_north_preview = value; } }
	public GameObject C_Door_south_preview { get { return c_door_south_preview; } set { c_door_south_preview = value; } }
	public GameObject C_Door_east_preview { get { return c_door_east_preview; } set { c_door_east_preview = value; } }
	public GameObject C_Door_west_preview { get { return c_door_west_preview; } set { c_door_west_preview = value; } }
	public int C_ID_exit_north { get { return c_ID_exit_north; } set { c_ID_exit_north = value; } }
	public int C_ID_exit_south { get { return c_ID_exit_south; } set { c_ID_exit_south = value; } }
	public int C_ID_exit_east { get { return c_ID_exit_east; } set { c_ID_exit_east = value; } }
	public int C_ID_exit_west { get { return c_ID_exit_west; } set { c_ID_exit_west = value; } }


	
	//=============[Mono behaviour]===============
	void Start()
	{	
	}

	/// <summary>
	/// Must run before ChangeRoom, because every later step reads the tab ID, shape, color and exit
	/// IDs set here. The order matters: c_shape must be assigned before GetRoomLocalScale and
	/// SetDoors run, because both branch on it.
	/// </summary>
	public void Initialization(int p_tabID, int p_shape, int p_color, int p_ID_exit_north, int p_ID_exit_south, int p_ID_exit_east, int p_ID_exit_west)
	{
		// Index of this room's entry in GameManager.C_Tab_rooms_data; the switch sequence reads
		// and writes that entry.
		c_tabID = p_tabID;

		c_shape = p_shape;
		c_color = p_color;

		//=====[Color]=====
		gameObject.renderer.material.color = Singleton<GameManager>.Instance.GetColorFromID(c_color);

		//======[Shape]======
		gameObject.GetComponent<MeshFilter>().mesh = Singleton<GameManager>.Instance.c_tab_mesh[c_shape];
		// The collider gets the same mesh as the renderer, so the walls the avatar collides with
		// match the shape it sees.
		gameObject.GetComponent<MeshCollider>().sharedMesh = Singleton<GameManager>.Instance.c_tab_mesh[c_shape];

		//=====[Local Scale]=====
		gameObject.transform.localScale = GetRoomLocalScale();


		// Called last so that the exit IDs are stored before CreateDoors builds the previews,
		// which read them.
		SetDoors(p_ID_exit_north, p_ID_exit_south, p_ID_exit_east, p_ID_exit_west);
	}




	//=============[Initialisation]===============
	private void SetDoors(int p_ID_exit_north, int p_ID_exit_south, int p_ID_exit_east, int p_ID_exit_west)
	{
		//=====[Variables setting]=====
		c_ID_exit_north = p_ID_exit_north;
		// These assignments must come before CreateDoors, because CreateRoomPreview looks up the
		// neighbours' color and shape through these fields.
		c_ID_exit_south = p_ID_exit_south;
		c_ID_exit_east = p_ID_exit_east;
		c_ID_exit_west = p_ID_exit_west;

		//=====[Doors creation]=====
		CreateDoors();
	}
	
	void Update()
	{
	}
	
	
	
	//=============[Mechanic]===============
	public void ChangeRoom(int p_door_ID, int p_location, int p_switch)
	{
		// The switch needs timed waits, so it runs as a coroutine on this component and lasts as
		// long as the component stays active.
		StartCoroutine(Launch_Switch_Sequence(p_door_ID, p_location, p_switch));
	}
	
	
	
	
	/// <summary>
	/// Swaps one property between the current room and the room behind the chosen side, then either
	/// ends the puzzle or turns this object into that room. p_location is the side (0 north, 1
	/// south, 2 east, 3 west). p_switch chooses the swap (0 shape, 1 color). p_door_ID is not read
	/// in this method.
	/// </summary>
	IEnumerator Launch_Switch_Sequence(int p_door_ID, int p_location, int p_switch)
	{	
		// The fade starts first, so the teardown and rebuild below happen while it is running.
		Singleton<GameManager>.Instance.c_fade.GetComponent<FadeControler>().Activate();

		//===[Suppression des portes]===
		if(c_door_north_shape != null)
			Destroy(c_door_north_shape);
		// Destroying a Unity object that is already destroyed compares equal to null, so these
		// checks skip doors that are already gone or were never created.
		if(c_door_north_color != null)
			Destroy(c_door_north_color);
		
		if(c_door_south_shape != null)
			Destroy(c_door_south_shape);
		if(c_door_south_color != null)
			Destroy(c_door_south_color);
		
		if(c_door_east_shape != null)
			Destroy(c_door_east_shape);
		if(c_door_east_color != null)
			Destroy(c_door_east_color);
		
		if(c_door_west_shape != null)
			Destroy(c_door_west_shape);
		if(c_door_west_color != null)
			Destroy(c_door_west_color);



		//===[Suppression des previews]===
		if(c_door_north_preview != null)
			Destroy(c_door_north_preview);
		// The previews show the neighbours as they were before the swap, so they are removed here
		// and rebuilt from the updated data.
		if(c_door_south_preview != null)
			Destroy(c_door_south_preview);
		if(c_door_east_preview != null)
			Destroy(c_door_east_preview);
		if(c_door_west_preview != null)
			Destroy(c_door_west_preview);



		//===[Changement avatar]===
		Singleton<GameManager>.Instance.c_avatar.GetComponent<CharacterController>().enabled = false;
		// Player input and movement components are switched off for the whole rebuild, so the
		// avatar cannot move or look around while the room under it changes.
		Singleton<GameManager>.Instance.c_avatar.GetComponent<MouseLook>().enabled = false;
		Singleton<GameManager>.Instance.c_avatar.GetComponent<CharacterMotor>().enabled = false;
		Camera.main.GetComponent<MouseLook>().enabled = false;

		// The avatar is parked at the room centre while the mesh, collider and doors are replaced,
		// and is placed at its final spot later.
		Singleton<GameManager>.Instance.c_avatar.transform.position = new Vector3(0f, 1.05f, 0f);



		//====[Data saving]=====
		int tmp_ID_next = 0;

		// Maps the side code to the neighbour stored for that side. A p_location outside 0..3
		// leaves tmp_ID_next at 0, which makes room 0 the target.
		switch(p_location)
		{
		case 0 :	tmp_ID_next = c_ID_exit_north;	break;
		case 1 :	tmp_ID_next = c_ID_exit_south;	break;
		case 2 :	tmp_ID_next = c_ID_exit_east;	break;
		case 3 :	tmp_ID_next = c_ID_exit_west;	break;
		}

		// Logs the current and target room indices to the Unity console.
		print("Current Room ID : " + c_tabID);
		print("Next Room ID : " + tmp_ID_next);



		//===[Switcher]===
		int tmp_switch = 0;

		// Swaps the chosen property between the two room entries. For example, if current room 4
		// has shape 2 and room 7 has shape 5, a shape switch leaves room 4 with 5 and room 7 with
		// 2. The player then walks into room 7 and still sees shape 2, while the room left behind
		// takes the neighbour's shape. Any p_switch other than 0 or 1 swaps nothing.
		switch(p_switch)
		{
		case 0 :
			// The temporary value keeps the current room's shape before it is overwritten by the
			// neighbour's.
			tmp_switch = Singleton<GameManager>.Instance.C_Tab_rooms_data[c_tabID].C_Shape;
			Singleton<GameManager>.Instance.C_Tab_rooms_data[c_tabID].C_Shape = Singleton<GameManager>.Instance.C_Tab_rooms_data[tmp_ID_next].C_Shape;
			Singleton<GameManager>.Instance.C_Tab_rooms_data[tmp_ID_next].C_Shape = tmp_switch;
			break;
			
		case 1 :
			// Same three-step exchange as the shape case, applied to the color IDs.
			tmp_switch = Singleton<GameManager>.Instance.C_Tab_rooms_data[c_tabID].C_Color;
			Singleton<GameManager>.Instance.C_Tab_rooms_data[c_tabID].C_Color = Singleton<GameManager>.Instance.C_Tab_rooms_data[tmp_ID_next].C_Color;
			Singleton<GameManager>.Instance.C_Tab_rooms_data[tmp_ID_next].C_Color = tmp_switch;
			break;
		}
		
		
		//=====[Test de victore]===== 
		bool tmp_victory = true;
		// Checks entries 0 through 8 of both the data table and the goal table, so each table
		// needs at least nine entries. A single mismatch in color or shape clears the flag. The
		// loop has no early exit, so all nine pairs are compared every time.
		for(int i = 0; i < 9; i++)
		{
			if((Singleton<GameManager>.Instance.C_Tab_rooms_data[i].C_Color != Singleton<GameManager>.Instance.C_Tab_rooms_goal[i].C_Color) ||
			   (Singleton<GameManager>.Instance.C_Tab_rooms_data[i].C_Shape != Singleton<GameManager>.Instance.C_Tab_rooms_goal[i].C_Shape))
			{
				// The flag is only ever set to false here, so victory requires every one of the
				// nine rooms to match its goal on both properties.
				tmp_victory = false;
			}
		}
		

		//=====[Changement des maps]===== 
		if(tmp_victory)
		{
			// Winning path: the maps are refreshed, shifted and enabled, and the victory clip
			// plays. Doors are not rebuilt, the avatar stays at the room centre and its control
			// components are not turned back on in this branch.
			print("YOUPI!!");
			// SetMaps runs after the swap, so it works from the updated room data.
			Singleton<GameManager>.Instance.SetMaps();

			// Each of the first nine entries of c_tabCurrentMap is moved 0.23 units along world X
			// from its current position and then enabled.
			for(int tmp_cpt = 0; tmp_cpt < 9; tmp_cpt++)
			{
				Singleton<GameManager>.Instance.c_tabCurrentMap[tmp_cpt].transform.position = new Vector3(Singleton<GameManager>.Instance.c_tabCurrentMap[tmp_cpt].transform.position.x + 0.23f,
				                                                                                         Singleton<GameManager>.Instance.c_tabCurrentMap[tmp_cpt].transform.position.y,
				                                                                                         Singleton<GameManager>.Instance.c_tabCurrentMap[tmp_cpt].transform.position.z);

				Singleton<GameManager>.Instance.c_tabCurrentMap[tmp_cpt].enabled = true;
			}

			// The clip is assigned and then played through the main camera's AudioSource, so the
			// camera needs that component.
			Camera.main.GetComponent<AudioSource>().clip = c_AC_Victory;
			Camera.main.GetComponent<AudioSource>().Play();
		}
		else
		{

			//=====[Room ID update]=====
			c_tabID = tmp_ID_next;
			
			
			//=====[Color change]=====
			c_color = Singleton<GameManager>.Instance.C_Tab_rooms_data[c_tabID].C_Color;
			// The new room's color is read after the swap. On a color switch this is the color the
			// player's previous room had, so the room the player walks into keeps the color they
			// were standing in.
			gameObject.renderer.material.color = Singleton<GameManager>.Instance.GetColorFromID(c_color);
			
			
			//=====[Shape change]=====
			c_shape = Singleton<GameManager>.Instance.C_Tab_rooms_data[c_tabID].C_Shape;
			// Mesh and collider are updated together from the swapped shape, before the scale and
			// doors that also depend on c_shape.
			gameObject.GetComponent<MeshFilter>().mesh = Singleton<GameManager>.Instance.c_tab_mesh[c_shape];
			gameObject.GetComponent<MeshCollider>().sharedMesh = Singleton<GameManager>.Instance.c_tab_mesh[c_shape];


			//=====[Local Scale]=====
			gameObject.transform.localScale = GetRoomLocalScale();
			
			
			//======[Doors creation]====	
			SetDoors(Singleton<GameManager>.Instance.C_Tab_rooms_data[tmp_ID_next].C_ID_exit_north, Singleton<GameManager>.Instance.C_Tab_rooms_data[tmp_ID_next].C_ID_exit_south,
			         Singleton<GameManager>.Instance.C_Tab_rooms_data[tmp_ID_next].C_ID_exit_east, Singleton<GameManager>.Instance.C_Tab_rooms_data[tmp_ID_next].C_ID_exit_west);
			
			
			//=====[New map update]=====
			Singleton<GameManager>.Instance.SetMaps();
			
			// The half-second pause lets the new room settle before the avatar is moved onto it.
			yield return new WaitForSeconds(0.5f);
			
			//======[Avatar]=====
			Singleton<GameManager>.Instance.c_avatar.transform.position = FindAvatarNewPosition(p_location, p_switch);
			
			// A second pause separates the teleport from re-enabling the control components.
			yield return new WaitForSeconds(0.5f);
			
			// Restores the four components disabled at the start, but only on this non-victory
			// path.
			Singleton<GameManager>.Instance.c_avatar.GetComponent<CharacterController>().enabled = true;
			Singleton<GameManager>.Instance.c_avatar.GetComponent<MouseLook>().enabled = true;
			Singleton<GameManager>.Instance.c_avatar.GetComponent<CharacterMotor>().enabled = true;
			Camera.main.GetComponent<MouseLook>().enabled = true;
			
			// Returns control for one frame before the coroutine ends.
			yield return null;
		}
	}


	
	//=============[Mesh mechanics]===============
	Vector3 GetRoomLocalScale()
	{
		// Starts at zero, so a shape outside 0..8 produces a zero scale that makes the room and
		// its previews invisible.
		Vector3 tmp_room_scale = Vector3.zero;

		// Each shape has its own scale. Shape 6 is the only non-uniform one, flattened on Z to 4
		// while X and Y stay at 4.8.
		switch(c_shape)
		{
		// These scales are used both for the room itself and, divided by c_preview_scale, for
		// every preview.
		case 0 :		tmp_room_scale = new Vector3(3.4f, 3.4f, 3.4f);			break;
		case 1 :		tmp_room_scale = new Vector3(3.04f, 3.04f, 3.04f);		break;
		case 2 :		tmp_room_scale = new Vector3(2.54f, 2.54f, 2.54f);		break;
		case 3 :		tmp_room_scale = new Vector3(8f, 8.0f, 8f);				break;
		case 4 :		tmp_room_scale = new Vector3(4.8f, 4.8f, 4.8f);			break;
		case 5 :		tmp_room_scale = new Vector3(8.4f, 8.4f, 8.4f);			break;
		case 6 :		tmp_room_scale = new Vector3(4.8f, 4.8f, 4f);			break;
		case 7 :		tmp_room_scale = new Vector3(3.5f, 3.5f, 3.5f);			break;
		case 8 :		tmp_room_scale = new Vector3(5f, 5f, 5f);				break;
		}
		
		// The scale depends only on c_shape, so the previews are sized from the current room even
		// though their meshes come from the neighbours.
		return tmp_room_scale;
	}
	
	
	/// <summary>
	/// Sends the current shape to its door layout. All nine layouts fill the same eight door fields
	/// and four preview fields; a shape outside 0..8 creates nothing and leaves the destroyed
	/// references from the last teardown in place.
	/// </summary>
	void CreateDoors()
	{
		//=====[Porte]=====
		switch(c_shape)
		{
		case 0 :
			CreateRoomCube();
			break;
			
			
		case 1 :
			CreateRoomRing();
			break;
			
			
		case 2 :
			CreateRoomCapsule();
			break;
			
			
		case 3 :
			CreateRoomCone();
			break;
			
			
		case 4 :
			CreateRoomCylindre();
			break;
			
			
		case 5 :
			CreateRoomLosange();
			break;
			
			
		case 6 :
			CreatePyramide();
			break;
			
			
		case 7 :
			CreateRoomRectangle();
			break;
			
			
		case 8 :
			CreateRoomSphere();
			break;
		}	
	}
	
	
	/// <summary>
	/// Places doors in pairs on walls 10 units from the centre. In each pair the shape door and the
	/// color door sit 0.825 units on opposite sides of the axis. The last two door values follow
	/// the numbering the switch sequence uses: side (0 north .. 3 west) and kind (0 shape, 1
	/// color). The previews sit 4.5 units inside the wall, at 5.5.
	/// </summary>
	void CreateRoomCube()
	{
		//=====[Nord]=====
		c_door_north_shape = Instantiate(pf_door_shape, new Vector3(0.825f, 0f, 10f), Quaternion.identity) as GameObject;
		// North doors keep the identity rotation; the other sides are turned 180, 90 and 270
		// degrees about Y, so each door faces the room centre.
		c_door_north_shape.GetComponent<Door>().Initialization(gameObject, 0, 0, 0);
		
		c_door_north_color = Instantiate(pf_door_color, new Vector3(-0.825f, 0f, 10f), Quaternion.identity) as GameObject;
		c_door_north_color.GetComponent<Door>().Initialization(gameObject, 1, 0, 1);

		// The side code passed here chooses which preview field and which exit ID
		// CreateRoomPreview uses.
		CreateRoomPreview(0, new Vector3(0f, c_preview_height, 5.5f));
		
		
		//=====[Sud]=====
		c_door_south_shape = Instantiate(pf_door_shape, new Vector3(-0.825f, 0f, -10f), Quaternion.identity) as GameObject;
		// The south pair is mirrored: the shape door is at -0.825 and the color door at +0.825.
		// FindAvatarNewPosition relies on these offsets when it places the avatar after a north
		// exit.
		c_door_south_shape.transform.Rotate(Vector3.up * 180);
		c_door_south_shape.GetComponent<Door>().Initialization(gameObject, 2, 1, 0);
		
		c_door_south_color = Instantiate(pf_door_color, new Vector3(0.825f, 0f, -10f), Quaternion.identity) as GameObject;
		c_door_south_color.transform.Rotate(Vector3.up * 180);
		c_door_south_color.GetComponent<Door>().Initialization(gameObject, 3, 1, 1);

		CreateRoomPreview(1, new Vector3(0f, c_preview_height, -5.5f));
		
		
		//=====[Est]=====
		c_door_east_shape = Instantiate(pf_door_shape, new Vector3(10f, 0f, -0.825f), Quaternion.identity) as GameObject;
		c_door_east_shape.transform.Rotate(Vector3.up * 90);
		// East and west pairs are offset along Z instead of X; the door identifiers continue from
		// 4 to 7, so each of the eight doors gets a distinct value.
		c_door_east_shape.GetComponent<Door>().Initialization(gameObject, 4, 2, 0);
		
		c_door_east_color = Instantiate(pf_door_color, new Vector3(10f, 0f, 0.825f), Quaternion.identity) as GameObject;
		c_door_east_color.transform.Rotate(Vector3.up * 90);
		c_door_east_color.GetComponent<Door>().Initialization(gameObject, 5, 2, 1);

		CreateRoomPreview(2, new Vector3(5.5f, c_preview_height, 0f));
		
		
		//=====[Ouest]=====
		c_door_west_shape = Instantiate(pf_door_shape, new Vector3(-10f, 0f, 0.825f), Quaternion.identity) as GameObject;
		c_door_west_shape.transform.Rotate(Vector3.up * 270);
		c_door_west_shape.GetComponent<Door>().Initialization(gameObject, 6, 3, 0);
		
		c_door_west_color = Instantiate(pf_door_color, new Vector3(-10f, 0f, -0.825f), Quaternion.identity) as GameObject;
		c_door_west_color.transform.Rotate(Vector3.up * 270);
		c_door_west_color.GetComponent<Door>().Initialization(gameObject, 7, 3, 1);

		CreateRoomPreview(3, new Vector3(-5.5f, c_preview_height, 0f));
	}

	/// <summary>
	/// The layout matches the cube, but the walls are at 23 units on both axes and the previews at
	/// 18.5, again 4.5 inside.
	/// </summary>
	void CreateRoomRing()
	{
		//=====[Nord]=====
		c_door_north_shape = Instantiate(pf_door_shape, new Vector3(0.825f, 0f, 23f), Quaternion.identity) as GameObject;
		c_door_north_shape.GetComponent<Door>().Initialization(gameObject, 0, 0, 0);
		
		c_door_north_color = Instantiate(pf_door_color, new Vector3(-0.825f, 0f, 23f), Quaternion.identity) as GameObject;
		c_door_north_color.GetComponent<Door>().Initialization(gameObject, 1, 0, 1);
		
		CreateRoomPreview(0, new Vector3(0f, c_preview_height, 18.5f));
		
		
		//=====[Sud]=====
		c_door_south_shape = Instantiate(pf_door_shape, new Vector3(-0.825f, 0f, -23f), Quaternion.identity) as GameObject;
		c_door_south_shape.transform.Rotate(Vector3.up * 180);
		c_door_south_shape.GetComponent<Door>().Initialization(gameObject, 2, 1, 0);
		
		c_door_south_color = Instantiate(pf_door_color, new Vector3(0.825f, 0f, -23f), Quaternion.identity) as GameObject;
		c_door_south_color.transform.Rotate(Vector3.up * 180);
		c_door_south_color.GetComponent<Door>().Initialization(gameObject, 3, 1, 1);
		
		CreateRoomPreview(1, new Vector3(0f, c_preview_height, -18.5f));
		
		
		//=====[Est]=====
		c_door_east_shape = Instantiate(pf_door_shape, new Vector3(23f, 0f, -0.825f), Quaternion.identity) as GameObject;
		c_door_east_shape.transform.Rotate(Vector3.up * 90);
		c_door_east_shape.GetComponent<Door>().Initialization(gameObject, 4, 2, 0);
		
		c_door_east_color = Instantiate(pf_door_color, new Vector3(23f, 0f, 0.825f), Quaternion.identity) as GameObject;
		c_door_east_color.transform.Rotate(Vector3.up * 90);
		c_door_east_color.GetComponent<Door>().Initialization(gameObject, 5, 2, 1);
		
		CreateRoomPreview(2, new Vector3(18.5f, c_preview_height, 0f));
		
		
		//=====[Ouest]=====
		c_door_west_shape = Instantiate(pf_door_shape, new Vector3(-23f, 0f, 0.825f), Quaternion.identity) as GameObject;
		c_door_west_shape.transform.Rotate(Vector3.up * 270);
		c_door_west_shape.GetComponent<Door>().Initialization(gameObject, 6, 3, 0);
		
		c_door_west_color = Instantiate(pf_door_color, new Vector3(-23f, 0f, -0.825f), Quaternion.identity) as GameObject;
		c_door_west_color.transform.Rotate(Vector3.up * 270);
		c_door_west_color.GetComponent<Door>().Initialization(gameObject, 7, 3, 1);
		
		CreateRoomPreview(3, new Vector3(-18.5f, c_preview_height, 0f));
	}

	/// <summary>
	/// The capsule layout is not square: north and south walls are at 25 units and east and west
	/// walls at 12, with previews at 20.5 and 7.5.
	/// </summary>
	void CreateRoomCapsule()
	{
		//=====[Nord]=====
		c_door_north_shape = Instantiate(pf_door_shape, new Vector3(0.825f, 0f, 25f), Quaternion.identity) as GameObject;
		c_door_north_shape.GetComponent<Door>().Initialization(gameObject, 0, 0, 0);
		
		c_door_north_color = Instantiate(pf_door_color, new Vector3(-0.825f, 0f, 25f), Quaternion.identity) as GameObject;
		c_door_north_color.GetComponent<Door>().Initialization(gameObject, 1, 0, 1);
		
		CreateRoomPreview(0, new Vector3(0f, c_preview_height, 20.5f));
		
		
		//=====[Sud]=====
		c_door_south_shape = Instantiate(pf_door_shape, new Vector3(-0.825f, 0f, -25f), Quaternion.identity) as GameObject;
		c_door_south_shape.transform.Rotate(Vector3.up * 180);
		c_door_south_shape.GetComponent<Door>().Initialization(gameObject, 2, 1, 0);
		
		c_door_south_color = Instantiate(pf_door_color, new Vector3(0.825f, 0f, -25f), Quaternion.identity) as GameObject;
		c_door_south_color.transform.Rotate(Vector3.up * 180);
		c_door_south_color.GetComponent<Door>().Initialization(gameObject,  3, 1, 1);
		
		CreateRoomPreview(1, new Vector3(0f, c_preview_height, -20.5f));
		
		
		//=====[Est]=====
		c_door_east_shape = Instantiate(pf_door_shape, new Vector3(12f, 0f, -0.825f), Quaternion.identity) as GameObject;
		c_door_east_shape.transform.Rotate(Vector3.up * 90);
		c_door_east_shape.GetComponent<Door>().Initialization(gameObject, 4, 2, 0);
		
		c_door_east_color = Instantiate(pf_door_color, new Vector3(12f, 0f, 0.825f), Quaternion.identity) as GameObject;
		c_door_east_color.transform.Rotate(Vector3.up * 90);
		c_door_east_color.GetComponent<Door>().Initialization(gameObject, 5, 2, 1);
		
		CreateRoomPreview(2, new Vector3(7.5f, c_preview_height, 0f));
		
		
		//=====[Ouest]=====
		c_door_west_shape = Instantiate(pf_door_shape, new Vector3(-12f, 0f, 0.825f), Quaternion.identity) as GameObject;
		c_door_west_shape.transform.Rotate(Vector3.up * 270);
		c_door_west_shape.GetComponent<Door>().Initialization(gameObject, 6, 3, 0);
		
		c_door_west_color = Instantiate(pf_door_color, new Vector3(-12f, 0f, -0.825f), Quaternion.identity) as GameObject;
		c_door_west_color.transform.Rotate(Vector3.up * 270);
		c_door_west_color.GetComponent<Door>().Initialization(gameObject, 7, 3, 1);
		
		CreateRoomPreview(3, new Vector3(-7.5f, c_preview_height, 0f));
	}

	/// <summary>
	/// Walls at 16 units on all four sides, with previews at 11.5.
	/// </summary>
	void CreateRoomCone()
	{
		//=====[Nord]=====
		c_door_north_shape = Instantiate(pf_door_shape, new Vector3(0.825f, 0f, 16f), Quaternion.identity) as GameObject;
		c_door_north_shape.GetComponent<Door>().Initialization(gameObject, 0, 0, 0);
		
		c_door_north_color = Instantiate(pf_door_color, new Vector3(-0.825f, 0f, 16f), Quaternion.identity) as GameObject;
		c_door_north_color.GetComponent<Door>().Initialization(gameObject, 1, 0, 1);
		
		CreateRoomPreview(0, new Vector3(0f, c_preview_height, 11.5f));
		
		
		//=====[Sud]=====
		c_door_south_shape = Instantiate(pf_door_shape, new Vector3(-0.825f, 0f, -16f), Quaternion.identity) as GameObject;
		c_door_south_shape.transform.Rotate(Vector3.up * 180);
		c_door_south_shape.GetComponent<Door>().Initialization(gameObject, 2, 1, 0);
		
		c_door_south_color = Instantiate(pf_door_color, new Vector3(0.825f, 0f, -16f), Quaternion.identity) as GameObject;
		c_door_south_color.transform.Rotate(Vector3.up * 180);
		c_door_south_color.GetComponent<Door>().Initialization(gameObject, 3, 1, 1);
		
		CreateRoomPreview(1, new Vector3(0f, c_preview_height, -11.5f));
		
		
		//=====[Est]=====
		c_door_east_shape = Instantiate(pf_door_shape, new Vector3(16f, 0f, -0.825f), Quaternion.identity) as GameObject;
		c_door_east_shape.transform.Rotate(Vector3.up * 90);
		c_door_east_shape.GetComponent<Door>().Initialization(gameObject, 4, 2, 0);
		
		c_door_east_color = Instantiate(pf_door_color, new Vector3(16f, 0f, 0.825f), Quaternion.identity) as GameObject;
		c_door_east_color.transform.Rotate(Vector3.up * 90);
		c_door_east_color.GetComponent<Door>().Initialization(gameObject, 5, 2, 1);
		
		CreateRoomPreview(2, new Vector3(11.5f, c_preview_height, 0f));
		
		
		//=====[Ouest]=====
		c_door_west_shape = Instantiate(pf_door_shape, new Vector3(-16f, 0f, 0.825f), Quaternion.identity) as GameObject;
		c_door_west_shape.transform.Rotate(Vector3.up * 270);
		c_door_west_shape.GetComponent<Door>().Initialization(gameObject, 6, 3, 0);
		
		c_door_west_color = Instantiate(pf_door_color, new Vector3(-16f, 0f, -0.825f), Quaternion.identity) as GameObject;
		c_door_west_color.transform.Rotate(Vector3.up * 270);
		c_door_west_color.GetComponent<Door>().Initialization(gameObject, 7, 3, 1);
		
		CreateRoomPreview(3, new Vector3(-11.5f, c_preview_height, 0f));
	}

	/// <summary>
	/// Same distances as the cube: walls at 10 units and previews at 5.5.
	/// </summary>
	void CreateRoomCylindre()
	{
		//=====[Nord]=====
		c_door_north_shape = Instantiate(pf_door_shape, new Vector3(0.825f, 0f, 10f), Quaternion.identity) as GameObject;
		c_door_north_shape.GetComponent<Door>().Initialization(gameObject, 0, 0, 0);
		
		c_door_north_color = Instantiate(pf_door_color, new Vector3(-0.825f, 0f, 10f), Quaternion.identity) as GameObject;
		c_door_north_color.GetComponent<Door>().Initialization(gameObject, 1, 0, 1);
		
		CreateRoomPreview(0, new Vector3(0f, c_preview_height, 5.5f));
		
		
		//=====[Sud]=====
		c_door_south_shape = Instantiate(pf_door_shape, new Vector3(-0.825f, 0f, -10f), Quaternion.identity) as GameObject;
		c_door_south_shape.transform.Rotate(Vector3.up * 180);
		c_door_south_shape.GetComponent<Door>().Initialization(gameObject, 2, 1, 0);
		
		c_door_south_color = Instantiate(pf_door_color, new Vector3(0.825f, 0f, -10f), Quaternion.identity) as GameObject;
		c_door_south_color.transform.Rotate(Vector3.up * 180);
		c_door_south_color.GetComponent<Door>().Initialization(gameObject, 3, 1, 1);
		
		CreateRoomPreview(1, new Vector3(0f, c_preview_height, -5.5f));
		
		
		//=====[Est]=====
		c_door_east_shape = Instantiate(pf_door_shape, new Vector3(10f, 0f, -0.825f), Quaternion.identity) as GameObject;
		c_door_east_shape.transform.Rotate(Vector3.up * 90);
		c_door_east_shape.GetComponent<Door>().Initialization(gameObject, 4, 2, 0);
		
		c_door_east_color = Instantiate(pf_door_color, new Vector3(10f, 0f, 0.825f), Quaternion.identity) as GameObject;
		c_door_east_color.transform.Rotate(Vector3.up * 90);
		c_door_east_color.GetComponent<Door>().Initialization(gameObject, 5, 2, 1);
		
		CreateRoomPreview(2, new Vector3(5.5f, c_preview_height, 0f));
		
		
		//=====[Ouest]=====
		c_door_west_shape = Instantiate(pf_door_shape, new Vector3(-10f, 0f, 0.825f), Quaternion.identity) as GameObject;
		c_door_west_shape.transform.Rotate(Vector3.up * 270);
		c_door_west_shape.GetComponent<Door>().Initialization(gameObject, 6, 3, 0);
		
		c_door_west_color = Instantiate(pf_door_color, new Vector3(-10f, 0f, -0.825f), Quaternion.identity) as GameObject;
		c_door_west_color.transform.Rotate(Vector3.up * 270);
		c_door_west_color.GetComponent<Door>().Initialization(gameObject, 7, 3, 1);
		
		CreateRoomPreview(3, new Vector3(-5.5f, c_preview_height, 0f));
	}

	/// <summary>
	/// Walls at 12 units on all four sides, with previews at 7.5.
	/// </summary>
	void CreateRoomLosange()
	{
		//=====[Nord]=====
		c_door_north_shape = Instantiate(pf_door_shape, new Vector3(0.825f, 0f, 12f), Quaternion.identity) as GameObject;
		c_door_north_shape.GetComponent<Door>().Initialization(gameObject, 0, 0, 0);
		
		c_door_north_color = Instantiate(pf_door_color, new Vector3(-0.825f, 0f, 12f), Quaternion.identity) as GameObject;
		c_door_north_color.GetComponent<Door>().Initialization(gameObject, 1, 0, 1);
		
		CreateRoomPreview(0, new Vector3(0f, c_preview_height, 7.5f));
		
		
		//=====[Sud]=====
		c_door_south_shape = Instantiate(pf_door_shape, new Vector3(-0.825f, 0f, -12f), Quaternion.identity) as GameObject;
		c_door_south_shape.transform.Rotate(Vector3.up * 180);
		c_door_south_shape.GetComponent<Door>().Initialization(gameObject, 2, 1, 0);
		
		c_door_south_color = Instantiate(pf_door_color, new Vector3(0.825f, 0f, -12f), Quaternion.identity) as GameObject;
		c_door_south_color.transform.Rotate(Vector3.up * 180);
		c_door_south_color.GetComponent<Door>().Initialization(gameObject, 3, 1, 1);
		
		CreateRoomPreview(1, new Vector3(0f, c_preview_height, -7.5f));
		
		
		//=====[Est]=====
		c_door_east_shape = Instantiate(pf_door_shape, new Vector3(12f, 0f, -0.825f), Quaternion.identity) as GameObject;
		c_door_east_shape.transform.Rotate(Vector3.up * 90);
		c_door_east_shape.GetComponent<Door>().Initialization(gameObject, 4, 2, 0);
		
		c_door_east_color = Instantiate(pf_door_color, new Vector3(12f, 0f, 0.825f), Quaternion.identity) as GameObject;
		c_door_east_color.transform.Rotate(Vector3.up * 90);
		c_door_east_color.GetComponent<Door>().Initialization(gameObject, 5, 2, 1);
		
		CreateRoomPreview(2, new Vector3(7.5f, c_preview_height, 0f));
		
		
		//=====[Ouest]=====
		c_door_west_shape = Instantiate(pf_door_shape, new Vector3(-12f, 0f, 0.825f), Quaternion.identity) as GameObject;
		c_door_west_shape.transform.Rotate(Vector3.up * 270);
		c_door_west_shape.GetComponent<Door>().Initialization(gameObject, 6, 3, 0);
		
		c_door_west_color = Instantiate(pf_door_color, new Vector3(-12f, 0f, -0.825f), Quaternion.identity) as GameObject;
		c_door_west_color.transform.Rotate(Vector3.up * 270);
		c_door_west_color.GetComponent<Door>().Initialization(gameObject, 7, 3, 1);
		
		CreateRoomPreview(3, new Vector3(-7.5f, c_preview_height, 0f));
	}

	/// <summary>
	/// Walls at 10 units, with previews at 5.5, even though this shape's scale differs from the
	/// cube's.
	/// </summary>
	void CreatePyramide()
	{
		//=====[Nord]=====
		c_door_north_shape = Instantiate(pf_door_shape, new Vector3(0.825f, 0f, 10f), Quaternion.identity) as GameObject;
		c_door_north_shape.GetComponent<Door>().Initialization(gameObject, 0, 0, 0);
		
		c_door_north_color = Instantiate(pf_door_color, new Vector3(-0.825f, 0f, 10f), Quaternion.identity) as GameObject;
		c_door_north_color.GetComponent<Door>().Initialization(gameObject, 1, 0, 1);
		
		CreateRoomPreview(0, new Vector3(0f, c_preview_height, 5.5f));
		
		
		//=====[Sud]=====
		c_door_south_shape = Instantiate(pf_door_shape, new Vector3(-0.825f, 0f, -10f), Quaternion.identity) as GameObject;
		c_door_south_shape.transform.Rotate(Vector3.up * 180);
		c_door_south_shape.GetComponent<Door>().Initialization(gameObject, 2, 1, 0);
		
		c_door_south_color = Instantiate(pf_door_color, new Vector3(0.825f, 0f, -10f), Quaternion.identity) as GameObject;
		c_door_south_color.transform.Rotate(Vector3.up * 180);
		c_door_south_color.GetComponent<Door>().Initialization(gameObject, 3, 1, 1);
		
		CreateRoomPreview(1, new Vector3(0f, c_preview_height, -5.5f));
		
		
		//=====[Est]=====
		c_door_east_shape = Instantiate(pf_door_shape, new Vector3(10f, 0f, -0.825f), Quaternion.identity) as GameObject;
		c_door_east_shape.transform.Rotate(Vector3.up * 90);
		c_door_east_shape.GetComponent<Door>().Initialization(gameObject, 4, 2, 0);
		
		c_door_east_color = Instantiate(pf_door_color, new Vector3(10f, 0f, 0.825f), Quaternion.identity) as GameObject;
		c_door_east_color.transform.Rotate(Vector3.up * 90);
		c_door_east_color.GetComponent<Door>().Initialization(gameObject, 5, 2, 1);
		
		CreateRoomPreview(2, new Vector3(5.5f, c_preview_height, 0f));
		
		
		//=====[Ouest]=====
		c_door_west_shape = Instantiate(pf_door_shape, new Vector3(-10f, 0f, 0.825f), Quaternion.identity) as GameObject;
		c_door_west_shape.transform.Rotate(Vector3.up * 270);
		c_door_west_shape.GetComponent<Door>().Initialization(gameObject, 6, 3, 0);
		
		c_door_west_color = Instantiate(pf_door_color, new Vector3(-10f, 0f, -0.825f), Quaternion.identity) as GameObject;
		c_door_west_color.transform.Rotate(Vector3.up * 270);
		c_door_west_color.GetComponent<Door>().Initialization(gameObject, 7, 3, 1);
		
		CreateRoomPreview(3, new Vector3(-5.5f, c_preview_height, 0f));
	}

	/// <summary>
	/// The rectangle is not square: north and south walls are at 7 units and east and west walls at
	/// 14, with previews at 2.5 and 9.5.
	/// </summary>
	void CreateRoomRectangle()
	{
		//=====[Nord]=====
		c_door_north_shape = Instantiate(pf_door_shape, new Vector3(0.825f, 0f, 7f), Quaternion.identity) as GameObject;
		c_door_north_shape.GetComponent<Door>().Initialization(gameObject, 0, 0, 0);
		
		c_door_north_color = Instantiate(pf_door_color, new Vector3(-0.825f, 0f, 7f), Quaternion.identity) as GameObject;
		c_door_north_color.GetComponent<Door>().Initialization(gameObject, 1, 0, 1);
		
		CreateRoomPreview(0, new Vector3(0f, c_preview_height, 2.5f));
		
		
		//=====[Sud]=====
		c_door_south_shape = Instantiate(pf_door_shape, new Vector3(-0.825f, 0f, -7f), Quaternion.identity) as GameObject;
		c_door_south_shape.transform.Rotate(Vector3.up * 180);
		c_door_south_shape.GetComponent<Door>().Initialization(gameObject, 2, 1, 0);
		
		c_door_south_color = Instantiate(pf_door_color, new Vector3(0.825f, 0f, -7f), Quaternion.identity) as GameObject;
		c_door_south_color.transform.Rotate(Vector3.up * 180);
		c_door_south_color.GetComponent<Door>().Initialization(gameObject, 3, 1, 1);
		
		CreateRoomPreview(1, new Vector3(0f, c_preview_height, -2.5f));
		
		
		//=====[Est]=====
		c_door_east_shape = Instantiate(pf_door_shape, new Vector3(14f, 0f, -0.825f), Quaternion.identity) as GameObject;
		c_door_east_shape.transform.Rotate(Vector3.up * 90);
		c_door_east_shape.GetComponent<Door>().Initialization(gameObject, 4, 2, 0);
		
		c_door_east_color = Instantiate(pf_door_color, new Vector3(14f, 0f, 0.825f), Quaternion.identity) as GameObject;
		c_door_east_color.transform.Rotate(Vector3.up * 90);
		c_door_east_color.GetComponent<Door>().Initialization(gameObject, 5, 2, 1);
		
		CreateRoomPreview(2, new Vector3(9.5f, c_preview_height, 0f));
		
		
		//=====[Ouest]=====
		c_door_west_shape = Instantiate(pf_door_shape, new Vector3(-14f, 0f, 0.825f), Quaternion.identity) as GameObject;
		c_door_west_shape.transform.Rotate(Vector3.up * 270);
		c_door_west_shape.GetComponent<Door>().Initialization(gameObject, 6, 3, 0);
		
		c_door_west_color = Instantiate(pf_door_color, new Vector3(-14f, 0f, -0.825f), Quaternion.identity) as GameObject;
		c_door_west_color.transform.Rotate(Vector3.up * 270);
		c_door_west_color.GetComponent<Door>().Initialization(gameObject, 7, 3, 1);
		
		CreateRoomPreview(3, new Vector3(-9.5f, c_preview_height, 0f));
	}

	/// <summary>
	/// Walls at 12 units on all four sides, with previews at 7.5, the same as the diamond layout.
	/// </summary>
	void CreateRoomSphere()
	{
		//=====[Nord]=====
		c_door_north_shape = Instantiate(pf_door_shape, new Vector3(0.825f, 0f, 12f), Quaternion.identity) as GameObject;
		c_door_north_shape.GetComponent<Door>().Initialization(gameObject, 0, 0, 0);
		
		c_door_north_color = Instantiate(pf_door_color, new Vector3(-0.825f, 0f, 12f), Quaternion.identity) as GameObject;
		c_door_north_color.GetComponent<Door>().Initialization(gameObject, 1, 0, 1);
		
		CreateRoomPreview(0, new Vector3(0f, c_preview_height, 7.5f));
		
		
		//=====[Sud]=====
		c_door_south_shape = Instantiate(pf_door_shape, new Vector3(-0.825f, 0f, -12f), Quaternion.identity) as GameObject;
		c_door_south_shape.transform.Rotate(Vector3.up * 180);
		c_door_south_shape.GetComponent<Door>().Initialization(gameObject, 2, 1, 0);
		
		c_door_south_color = Instantiate(pf_door_color, new Vector3(0.825f, 0f, -12f), Quaternion.identity) as GameObject;
		c_door_south_color.transform.Rotate(Vector3.up * 180);
		c_door_south_color.GetComponent<Door>().Initialization(gameObject, 3, 1, 1);
		
		CreateRoomPreview(1, new Vector3(0f, c_preview_height, -7.5f));
		
		
		//=====[Est]=====
		c_door_east_shape = Instantiate(pf_door_shape, new Vector3(12f, 0f, -0.825f), Quaternion.identity) as GameObject;
		c_door_east_shape.transform.Rotate(Vector3.up * 90);
		c_door_east_shape.GetComponent<Door>().Initialization(gameObject, 4, 2, 0);
		
		c_door_east_color = Instantiate(pf_door_color, new Vector3(12f, 0f, 0.825f), Quaternion.identity) as GameObject;
		c_door_east_color.transform.Rotate(Vector3.up * 90);
		c_door_east_color.GetComponent<Door>().Initialization(gameObject, 5, 2, 1);
		
		CreateRoomPreview(2, new Vector3(7.5f, c_preview_height, 0f));
		
		
		//=====[Ouest]=====
		c_door_west_shape = Instantiate(pf_door_shape, new Vector3(-12f, 0f, 0.825f), Quaternion.identity) as GameObject;
		c_door_west_shape.transform.Rotate(Vector3.up * 270);
		c_door_west_shape.GetComponent<Door>().Initialization(gameObject, 6, 3, 0);
		
		c_door_west_color = Instantiate(pf_door_color, new Vector3(-12f, 0f, -0.825f), Quaternion.identity) as GameObject;
		c_door_west_color.transform.Rotate(Vector3.up * 270);
		c_door_west_color.GetComponent<Door>().Initialization(gameObject, 7, 3, 1);
		
		CreateRoomPreview(3, new Vector3(-7.5f, c_preview_height, 0f));
	}

	//===[Preview]===
	void CreateRoomPreview(int p_location, Vector3 p_position)
	{
		// p_location selects both the preview field that is filled and the exit ID read: 0 north,
		// 1 south, 2 east, 3 west. Any other value creates nothing.
		switch(p_location)
		{
		case 0 :
			c_door_north_preview = Instantiate(pf_room_preview, p_position, Quaternion.identity) as GameObject;
			// Size comes from the current room's scale, while color and mesh come from the
			// neighbour's data entry.
			c_door_north_preview.transform.localScale = GetRoomLocalScale() / c_preview_scale;
			c_door_north_preview.renderer.material.color = Singleton<GameManager>.Instance.GetColorFromID(Singleton<GameManager>.Instance.C_Tab_rooms_data[c_ID_exit_north].C_Color);
			// Only the MeshFilter is changed; the preview keeps whatever collider the prefab has.
			// The mesh comes from the separate preview mesh table, indexed by the neighbour's
			// shape.
			c_door_north_preview.GetComponent<MeshFilter>().mesh = Singleton<GameManager>.Instance.c_tab_mesh_preview[Singleton<GameManager>.Instance.C_Tab_rooms_data[c_ID_exit_north].C_Shape];
			break;
			
		case 1 :
			c_door_south_preview = Instantiate(pf_room_preview, p_position, Quaternion.identity) as GameObject;
			// Same steps as the north case, but reading the south exit ID.
			c_door_south_preview.transform.localScale = GetRoomLocalScale() / c_preview_scale;
			c_door_south_preview.renderer.material.color = Singleton<GameManager>.Instance.GetColorFromID(Singleton<GameManager>.Instance.C_Tab_rooms_data[c_ID_exit_south].C_Color);
			c_door_south_preview.GetComponent<MeshFilter>().mesh = Singleton<GameManager>.Instance.c_tab_mesh_preview[Singleton<GameManager>.Instance.C_Tab_rooms_data[c_ID_exit_south].C_Shape];
			break;
			
		case 2 :
			c_door_east_preview = Instantiate(pf_room_preview, p_position, Quaternion.identity) as GameObject;
			// Same steps, reading the east exit ID.
			c_door_east_preview.transform.localScale = GetRoomLocalScale() / c_preview_scale;
			c_door_east_preview.renderer.material.color = Singleton<GameManager>.Instance.GetColorFromID(Singleton<GameManager>.Instance.C_Tab_rooms_data[c_ID_exit_east].C_Color);
			c_door_east_preview.GetComponent<MeshFilter>().mesh = Singleton<GameManager>.Instance.c_tab_mesh_preview[Singleton<GameManager>.Instance.C_Tab_rooms_data[c_ID_exit_east].C_Shape];
			break;
			
		case 3 :
			c_door_west_preview = Instantiate(pf_room_preview, p_position, Quaternion.identity) as GameObject;
			// Same steps, reading the west exit ID.
			c_door_west_preview.transform.localScale = GetRoomLocalScale() / c_preview_scale;
			c_door_west_preview.renderer.material.color = Singleton<GameManager>.Instance.GetColorFromID(Singleton<GameManager>.Instance.C_Tab_rooms_data[c_ID_exit_west].C_Color);
			c_door_west_preview.GetComponent<MeshFilter>().mesh = Singleton<GameManager>.Instance.c_tab_mesh_preview[Singleton<GameManager>.Instance.C_Tab_rooms_data[c_ID_exit_west].C_Shape];
			break;
		}
	}
	
	
	/// <summary>
	/// Returns the spawn point in the new room. The avatar lands 1.05 units up, in line with the
	/// door of the same kind on the wall opposite the exit it took. For example, in a cube room a
	/// north exit with a shape switch gives (-0.825, 1.05, -3), which is 7 units in front of the
	/// south shape door at (-0.825, 0, -10).
	/// </summary>
	Vector3 FindAvatarNewPosition(int p_location, int p_switch)
	{
		// Unmatched shapes or sides fall through to the origin at floor height, not 1.05.
		Vector3 tmp_position = Vector3.zero;
		
		switch(c_shape)
		{
		case 0 :
			// Each side code puts the avatar on the opposite side: north (0) gives negative Z,
			// south positive Z, east negative X and west positive X.
			switch(p_location)
			{
			case 0 :
				// Any p_switch other than 0 takes the else branch, so only 0 picks the shape-door
				// offset and every other value uses the color-door offset.
				if(p_switch == 0)
				{
					tmp_position = new Vector3(-0.825f, 1.05f, -3f);
				}
				else
				{
					tmp_position = new Vector3(0.825f, 1.05f, -3f);
				}
				break;
				
			case 1 :
				if(p_switch == 0)
				{
					tmp_position = new Vector3(0.825f, 1.05f, 3f);
				}
				else
				{
					tmp_position = new Vector3(-0.825f, 1.05f, 3f);
				}	
				break;	
				
			case 2 :
				if(p_switch == 0)
				{
					// An east exit lands near the west wall, on the +0.825 Z side where the west
					// shape door stands.
					tmp_position = new Vector3(-3f, 1.05f, 0.825f);
				}
				else
				{
					tmp_position = new Vector3(-3f, 1.05f, -0.825f);
				}	
				break;	
				
			case 3 :
				if(p_switch == 0)
				{
					tmp_position = new Vector3(3f, 1.05f, -0.825f);
				}
				else
				{
					tmp_position = new Vector3(3f, 1.05f, 0.825f);
				}	
				break;			
			}
			break;
			
			
		// Ring spawns at 16 units, 7 inside the 23-unit walls.
		case 1 :
			switch(p_location)
			{
			case 0 :
				if(p_switch == 0)
				{
					tmp_position = new Vector3(-0.825f, 1.05f, -16f);
				}
				else
				{
					tmp_position = new Vector3(0.825f, 1.05f, -16f);
				}
				break;
				
			case 1 :
				if(p_switch == 0)
				{
					tmp_position = new Vector3(0.825f, 1.05f, 16f);
				}
				else
				{
					tmp_position = new Vector3(-0.825f, 1.05f, 16f);
				}	
				break;	
				
			case 2 :
				if(p_switch == 0)
				{
					tmp_position = new Vector3(-16f, 1.05f, 0.825f);
				}
				else
				{
					tmp_position = new Vector3(-16f, 1.05f, -0.825f);
				}	
				break;	
				
			case 3 :
				if(p_switch == 0)
				{
					tmp_position = new Vector3(16f, 1.05f, -0.825f);
				}
				else
				{
					tmp_position = new Vector3(16f, 1.05f, 0.825f);
				}	
				break;			
			}
			break;
			
			
		// The capsule mirrors its uneven walls: 18 on the long axis and 5 on the short one, each 7
		// units inside the wall.
		case 2 :
			switch(p_location)
			{
			case 0 :
				if(p_switch == 0)
				{
					tmp_position = new Vector3(-0.825f, 1.05f, -18f);
				}
				else
				{
					tmp_position = new Vector3(0.825f, 1.05f, -18f);
				}
				break;
				
			case 1 :
				if(p_switch == 0)
				{
					tmp_position = new Vector3(0.825f, 1.05f, 18f);
				}
				else
				{
					tmp_position = new Vector3(-0.825f, 1.05f, 18f);
				}	
				break;	
				
			case 2 :
				if(p_switch == 0)
				{
					tmp_position = new Vector3(-5f, 1.05f, 0.825f);
				}
				else
				{
					tmp_position = new Vector3(-5f, 1.05f, -0.825f);
				}	
				break;	
				
			case 3 :
				if(p_switch == 0)
				{
					tmp_position = new Vector3(5f, 1.05f, -0.825f);
				}
				else
				{
					tmp_position = new Vector3(5f, 1.05f, 0.825f);
				}	
				break;			
			}
			break;
			
			
		// Cone spawns at 9 units, 7 inside the 16-unit walls.
		case 3 :
			switch(p_location)
			{
			case 0 :
				if(p_switch == 0)
				{
					tmp_position = new Vector3(-0.825f, 1.05f, -9f);
				}
				else
				{
					tmp_position = new Vector3(0.825f, 1.05f, -9f);
				}
				break;
				
			case 1 :
				if(p_switch == 0)
				{
					tmp_position = new Vector3(0.825f, 1.05f, 9f);
				}
				else
				{
					tmp_position = new Vector3(-0.825f, 1.05f, 9f);
				}	
				break;	
				
			case 2 :
				if(p_switch == 0)
				{
					tmp_position = new Vector3(-9f, 1.05f, 0.825f);
				}
				else
				{
					tmp_position = new Vector3(-9f, 1.05f, -0.825f);
				}	
				break;	
				
			case 3 :
				if(p_switch == 0)
				{
					tmp_position = new Vector3(9f, 1.05f, -0.825f);
				}
				else
				{
					tmp_position = new Vector3(9f, 1.05f, 0.825f);
				}	
				break;			
			}
			break;
			
			
		// Same spawn points as the cube, matching this shape's 10-unit walls.
		case 4 :
			switch(p_location)
			{
			case 0 :
				if(p_switch == 0)
				{
					tmp_position = new Vector3(-0.825f, 1.05f, -3f);
				}
				else
				{
					tmp_position = new Vector3(0.825f, 1.05f, -3f);
				}
				break;
				
			case 1 :
				if(p_switch == 0)
				{
					tmp_position = new Vector3(0.825f, 1.05f, 3f);
				}
				else
				{
					tmp_position = new Vector3(-0.825f, 1.05f, 3f);
				}	
				break;	
				
			case 2 :
				if(p_switch == 0)
				{
					tmp_position = new Vector3(-3f, 1.05f, 0.825f);
				}
				else
				{
					tmp_position = new Vector3(-3f, 1.05f, -0.825f);
				}	
				break;	
				
			case 3 :
				if(p_switch == 0)
				{
					tmp_position = new Vector3(3f, 1.05f, -0.825f);
				}
				else
				{
					tmp_position = new Vector3(3f, 1.05f, 0.825f);
				}	
				break;			
			}
			break;
			
			
		// Diamond spawns at 5 units, 7 inside the 12-unit walls.
		case 5 :
			switch(p_location)
			{
			case 0 :
				if(p_switch == 0)
				{
					tmp_position = new Vector3(-0.825f, 1.05f, -5f);
				}
				else
				{
					tmp_position = new Vector3(0.825f, 1.05f, -5f);
				}
				break;
				
			case 1 :
				if(p_switch == 0)
				{
					tmp_position = new Vector3(0.825f, 1.05f, 5f);
				}
				else
				{
					tmp_position = new Vector3(-0.825f, 1.05f, 5f);
				}	
				break;	
				
			case 2 :
				if(p_switch == 0)
				{
					tmp_position = new Vector3(-5f, 1.05f, 0.825f);
				}
				else
				{
					tmp_position = new Vector3(-5f, 1.05f, -0.825f);
				}	
				break;	
				
			case 3 :
				if(p_switch == 0)
				{
					tmp_position = new Vector3(5f, 1.05f, -0.825f);
				}
				else
				{
					tmp_position = new Vector3(5f, 1.05f, 0.825f);
				}	
				break;			
			}
			break;
			
			
		// Same spawn points as the cube, matching this layout's 10-unit walls.
		case 6 :
			switch(p_location)
			{
			case 0 :
				if(p_switch == 0)
				{
					tmp_position = new Vector3(-0.825f, 1.05f, -3f);
				}
				else
				{
					tmp_position = new Vector3(0.825f, 1.05f, -3f);
				}
				break;
				
			case 1 :
				if(p_switch == 0)
				{
					tmp_position = new Vector3(0.825f, 1.05f, 3f);
				}
				else
				{
					tmp_position = new Vector3(-0.825f, 1.05f, 3f);
				}	
				break;	
				
			case 2 :
				if(p_switch == 0)
				{
					tmp_position = new Vector3(-3f, 1.05f, 0.825f);
				}
				else
				{
					tmp_position = new Vector3(-3f, 1.05f, -0.825f);
				}	
				break;	
				
			case 3 :
				if(p_switch == 0)
				{
					tmp_position = new Vector3(3f, 1.05f, -0.825f);
				}
				else
				{
					tmp_position = new Vector3(3f, 1.05f, 0.825f);
				}	
				break;			
			}
			break;
			
			
		// Rectangle spawns at 2 on Z and 9 on X, 5 units inside its 7 and 14 unit walls.
		case 7 :
			switch(p_location)
			{
			case 0 :
				if(p_switch == 0)
				{
					tmp_position = new Vector3(-0.825f, 1.05f, -2f);
				}
				else
				{
					tmp_position = new Vector3(0.825f, 1.05f, -2f);
				}
				break;
				
			case 1 :
				if(p_switch == 0)
				{
					tmp_position = new Vector3(0.825f, 1.05f, 2f);
				}
				else
				{
					tmp_position = new Vector3(-0.825f, 1.05f, 2f);
				}	
				break;	
				
			case 2 :
				if(p_switch == 0)
				{
					tmp_position = new Vector3(-9f, 1.05f, 0.825f);
				}
				else
				{
					tmp_position = new Vector3(-9f, 1.05f, -0.825f);
				}	
				break;	
				
			case 3 :
				if(p_switch == 0)
				{
					tmp_position = new Vector3(9f, 1.05f, -0.825f);
				}
				else
				{
					tmp_position = new Vector3(9f, 1.05f, 0.825f);
				}	
				break;			
			}
			break;
			
			
		// Sphere spawns at 5 units, 7 inside the 12-unit walls.
		case 8 :
			switch(p_location)
			{
			case 0 :
				if(p_switch == 0)
				{
					tmp_position = new Vector3(-0.825f, 1.05f, -5f);
				}
				else
				{
					tmp_position = new Vector3(0.825f, 1.05f, -5f);
				}
				break;
				
			case 1 :
				if(p_switch == 0)
				{
					tmp_position = new Vector3(0.825f, 1.05f, 5f);
				}
				else
				{
					tmp_position = new Vector3(-0.825f, 1.05f, 5f);
				}	
				break;	
				
			case 2 :
				if(p_switch == 0)
				{
					tmp_position = new Vector3(-5f, 1.05f, 0.825f);
				}
				else
				{
					tmp_position = new Vector3(-5f, 1.05f, -0.825f);
				}	
				break;	
				
			case 3 :
				if(p_switch == 0)
				{
					tmp_position = new Vector3(5f, 1.05f, -0.825f);
				}
				else
				{
					tmp_position = new Vector3(5f, 1.05f, 0.825f);
				}	
				break;			
			}
			break;
		}
		
		// The caller assigns this directly to the avatar's transform while its movement components
		// are still disabled.
		return tmp_position;
	}
}
