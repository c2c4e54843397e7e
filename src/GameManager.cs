using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Builds the goal layout and the playable rooms once at start, and shows both maps while M is
/// held.
/// </summary>
public class GameManager : Singleton<GameManager> {
	public GameObject c_avatar;
	public GameObject c_main_camera;
	public GameObject c_fade;
	public GUITexture[] c_tabCurrentMap;
	public GUITexture[] c_tabGoalMap;
	public Texture[] c_map_sprites;
	public GUIText c_mapCurrentText;
	public GUIText c_mapGoalText;
	public GameObject pf_room_cube;
	public Mesh[] c_tab_mesh;
	public Mesh[] c_tab_mesh_preview;

	// Des 9 salles
	private Room_Goal[] c_tab_rooms_goal;
	private Room_Data[] c_tab_rooms_data;
	private GameObject c_room_current;

	public Room_Goal[] C_Tab_rooms_goal{
		get{return c_tab_rooms_goal;}
		set{c_tab_rooms_goal = value;}
	}
	public Room_Data[] C_Tab_rooms_data{
		get{return c_tab_rooms_data;}
		set{c_tab_rooms_data = value;}
	}
	public GameObject C_Room_current{
		get{return c_room_current;}
		set{c_room_current = value;}
	}

	// Use this for initialization
	void Start () {
		Initialization();
	}
	
	// Update is called once per frame
	void Update () {
		// touche M pour afficher les maps
		if (Input.GetKeyDown (KeyCode.M)) {
			// Refresh the map colours and icons before showing them, so they reflect the current
			// room data.
			SetMaps ();
			for(int i = 0; i < 9; i++){
				c_tabCurrentMap[i].enabled = true;
				c_tabGoalMap[i].enabled = true;
			}
			c_mapCurrentText.enabled = true;
			c_mapGoalText.enabled = true;
		}
		// touche M pour afficher les maps
		if (Input.GetKeyUp (KeyCode.M)) {
			for(int i = 0; i < 9; i++){
				c_tabCurrentMap[i].enabled = false;
				c_tabGoalMap[i].enabled = false;
			}
			c_mapCurrentText.enabled = false;
			c_mapGoalText.enabled = false;
		}
	}

	// mise en place des apparences graphiques des maps : couleurs et icones
	public void SetMaps(){
		// Every map array needs nine entries. Shape values go up to 8, so c_map_sprites needs at
		// least nine textures, with index 0 used by the blank room.
		for(int i = 0; i<9; i++){
			c_tabCurrentMap[i].color = GetColorFromID (c_tab_rooms_data [i].C_Color);
			c_tabCurrentMap[i].texture = c_map_sprites[c_tab_rooms_data [i].C_Shape];
			c_tabGoalMap[i].color = GetColorFromID (c_tab_rooms_goal [i].C_Color);
			c_tabGoalMap[i].texture = c_map_sprites[c_tab_rooms_goal [i].C_Shape];
		}
	}

	// initialisation des maps et des salles(en données)
	private void Initialization(){
		for(int i = 0; i < 9; i++){
			c_tabCurrentMap[i].enabled = false;
			c_tabGoalMap[i].enabled = false;
		}
		c_mapCurrentText.enabled = false;
		c_mapGoalText.enabled = false;
		// Both layouts draw colours and shapes 1 to 8 without repeats; 0 marks the one blank room.
		c_tab_rooms_goal = new Room_Goal[9];
		// liste des couleurs et formes possibles
		int rand;
		int color;
		int shape;
		Room_Goal room;
		List<int> listeColor = new List<int> ();
		listeColor.Add (1);
		listeColor.Add (2);
		listeColor.Add (3);
		listeColor.Add (4);
		listeColor.Add (5);
		listeColor.Add (6);
		listeColor.Add (7);
		listeColor.Add (8);
		List<int> listeShape = new List<int> ();
		listeShape.Add (1);
		listeShape.Add (2);
		listeShape.Add (3);
		listeShape.Add (4);
		listeShape.Add (5);
		listeShape.Add (6);
		listeShape.Add (7);
		listeShape.Add (8);
		
		// blanc dans la map goal
		room = new Room_Goal ();
		// In the goal layout, the blank white room is always the last slot, 8.
		room.Initialization (8, 0, 0);
		c_tab_rooms_goal [8] = room;
		// creation de la map goal
		// on tire 8 couleurs, 8 formes possibles au hasard
		for (int i = 0; i < 8; i++) {
			// The integer Random.Range excludes its upper bound. 8-i equals the number of entries
			// left, so each colour and shape is used at most once. For example, at i=3 five remain
			// and rand is 0 to 4.
			rand = Random.Range (0,8-i);
			color = listeColor[rand];
			listeColor.RemoveAt(rand);
			rand = Random.Range (0,8-i);
			shape = listeShape[rand];
			listeShape.RemoveAt(rand);
			room = new Room_Goal ();
			room.Initialization (i, color, shape);
			c_tab_rooms_goal [i] = room;
		}
		
		// pour le jeu, les salles sont créées de la meme façon
		// il n'y a plus que: on tire 8 couleurs, 8 formes possibles au hasard
		// il faut ajouter les redirections d'entrées de chaque salle  
		c_tab_rooms_data = new Room_Data[9];
		listeColor = new List<int> ();
		listeColor.Add (1);
		listeColor.Add (2);
		listeColor.Add (3);
		listeColor.Add (4);
		listeColor.Add (5);
		listeColor.Add (6);
		listeColor.Add (7);
		listeColor.Add (8);
		listeShape = new List<int> ();
		listeShape.Add (1);
		listeShape.Add (2);
		listeShape.Add (3);
		listeShape.Add (4);
		listeShape.Add (5);
		listeShape.Add (6);
		listeShape.Add (7);
		listeShape.Add (8);
		Room_Data room_d;

		for (int i = 0; i < 9; i++) {
			// The centre room stays blank and draws nothing, so the lists keep entries for the
			// other rooms.
			if(i == 4){
				// cas particulier de la salle 5 qui est initialisée en blanc
				room_d = new Room_Data();
				room_d.Initialization(i,0,0);
			}
			else{
				rand = Random.Range (0,listeColor.Count);
				color = listeColor[rand];
				listeColor.RemoveAt(rand);
				rand = Random.Range (0,listeShape.Count);
				shape = listeShape[rand];
				listeShape.RemoveAt(rand);
				room_d = new Room_Data();
				room_d.Initialization(i,color,shape);
			}
			c_tab_rooms_data[i] = room_d;
		}

		//ici on initialise les liens entre salles
		c_tab_rooms_data [0].SetDoorsDestination (6, 3, 1, 2);
		c_tab_rooms_data [1].SetDoorsDestination (7, 4, 2, 0);
		c_tab_rooms_data [2].SetDoorsDestination (8, 5, 0, 1);
		c_tab_rooms_data [3].SetDoorsDestination (0, 6, 4, 5);
		// La salle 4 au centre joue le rôle de salle de départ
		c_tab_rooms_data [4].SetDoorsDestination (1, 7, 5, 3);
		c_tab_rooms_data [5].SetDoorsDestination (2, 8, 3, 4);
		c_tab_rooms_data [6].SetDoorsDestination (3, 0, 7, 8);
		c_tab_rooms_data [7].SetDoorsDestination (4, 1, 8, 6);
		c_tab_rooms_data [8].SetDoorsDestination (5, 2, 6, 7);

		// On instancie la première salle
		c_room_current = Instantiate(pf_room_cube, Vector3.zero, Quaternion.identity) as GameObject;
		// The exit IDs are passed as north, south, east and west, and this order must match the
		// parameters of Room_Current.Initialization.
		c_room_current.GetComponent<Room_Current>().Initialization (4,0,0,c_tab_rooms_data[4].C_ID_exit_north,c_tab_rooms_data[4].C_ID_exit_south,c_tab_rooms_data[4].C_ID_exit_east,c_tab_rooms_data[4].C_ID_exit_west);
	
	}

	/// <summary>
	/// Any ID outside 0 to 8 falls back to white, which is the same colour as the blank room.
	/// </summary>
	public Color GetColorFromID(int p_id_color){
		Color c = Color.white;
		switch(p_id_color){
		case 0 : 
			c = Color.white;
			break;
		case 1 : 
			c = Color.red;
			break;
		case 2 : 
			c = new Color(0.45f,0.2f,0f);
			break;
		case 3 : 
			c = Color.blue;
			break;
		case 4 : 
			c = Color.green;
			break;
		case 5 : 
			c = Color.cyan;
			break;
		case 6 : 
			c = new Color(0.9f,0.51f,0f);
			break;
		case 7 : 
			c = Color.magenta;
			break;
		case 8 : 
			c = Color.yellow;
			break;
		}
		return c;
	}
}
