using UnityEngine;

/// <summary>
/// Sends the player to a linked room when entered, at most once until C_TestColl is reset.
/// </summary>
public class Door : MonoBehaviour {
	private GameObject c_room;
	private int c_ID;
	// position of wall : 0 = east, 1 = west, 2 = north, 3 = south
	private int c_location;
	// porte ouverte ou non : 0 = ouverte, 1 = fermée
	private int c_switch;
	// permet de ne pas réinitialiser la salle quand on est déjà entré.
	private int c_testColl;

	// Use this for initialization
	void Start () {
		c_testColl = 0;
	}

	public GameObject C_Room{
		get{return c_room;}
		set{c_room = value;}
	}
	public int C_ID{
		get{return c_ID;}
		set{c_ID = value;}
	}
	public int C_Location{
		get{return c_location;}
		set{c_location = value;}
	}
	public int C_Switch{
		get{return c_switch;}
		set{c_switch = value;}
	}
	public int C_TestColl{
		get{return c_testColl;}
		set{c_testColl = value;}
	}

	// initialisation par defaut
	public void Initialization(GameObject p_room, int p_ID, int p_location,int p_switch){
		c_room = p_room;
		c_ID = p_ID;
		c_location = p_location;
		c_switch = p_switch;
	}

	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider p_coll){
		// The counter stops a second trigger from the same door from changing room again while the
		// player is still inside it.
		if (p_coll.tag == "Player" && c_testColl < 1) {
			c_testColl += 1;
			c_room.GetComponent<Room_Current>().ChangeRoom(c_ID, c_location, c_switch);
		}
	}
}
