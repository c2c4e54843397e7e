// Stand-ins for the engine maker's standard assets MouseLook and CharacterMotor, written from this
// project's callers: the game only turns them on and off, so they do nothing of their own.
using UnityEngine;

public class MouseLook : MonoBehaviour {
}

public class CharacterMotor : MonoBehaviour {
}
