using UnityEngine;

/// <summary>
/// Level cleared when mana reaches exactly maxMana after starting at ManaC.
/// </summary>
public class Level_2 : MonoBehaviour
{
	// Use this for initialization
	public GameObject PlayerC;
	public bool LevelCompleted;
	public int ManaC;

	void Awake ()
	{
		PlayerC.GetComponent<StatusC>().mana = ManaC;
	}

	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		// LevelCompleted makes the level-up call happen once.
		if (!LevelCompleted && PlayerC.GetComponent<StatusC>().mana == PlayerC.GetComponent<StatusC>().maxMana && !LevelCompleted) 
		{
			LevelManager.ins.LevelUp (true);
			LevelCompleted = true;
		}
	}
}
