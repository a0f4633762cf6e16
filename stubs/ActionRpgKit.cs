// Stand-in for the action-RPG kit's player status, input controller and ally AI: the fields the scripts read and set.
using UnityEngine;

public class StatusC : MonoBehaviour
{
	public int health;
	public int maxHealth;
	public int mana;
	public int maxMana;
}

public class PlayerInputControllerC : MonoBehaviour
{
	public bool unableToMove;
}

public class AIfriendC : MonoBehaviour
{
	public Transform followTarget;
}
