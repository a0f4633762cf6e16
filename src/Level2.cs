using UnityEngine;

/// <summary>
/// Level cleared when mana reaches exactly maxMana after starting at manaC.
/// </summary>
public class Level2 : MonoBehaviour
{
	// Use this for initialization
	public GameObject PlayerC;
	public bool LevelCompleted;
	public int manaC;

	void Awake()
	{
		PlayerC.GetComponent <StatusC>().mana = manaC;
	}

	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Drinking clamps mana to maxMana, so this equality can be reached.
		if (!LevelCompleted && PlayerC.GetComponent<StatusC>().mana == PlayerC.GetComponent<StatusC>().maxMana) 
		{
			LevelManager.ins.LevelUp (true);
			LevelCompleted = true;
		}
	}
}
