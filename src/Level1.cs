using UnityEngine;

/// <summary>
/// Level cleared when health reaches exactly maxHealth after starting at HealthC.
/// </summary>
public class Level1 : MonoBehaviour
{
	public GameObject PlayerC;
	public bool LevelCompleted;
	public int HealthC;

	void Awake()
	{
		PlayerC.GetComponent<StatusC>().health = HealthC;
	}

	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		// LevelCompleted keeps the level-up from repeating every frame.
		if (!LevelCompleted && PlayerC.GetComponent<StatusC>().health == PlayerC.GetComponent<StatusC>().maxHealth) 
		{
			LevelManager.ins.LevelUp (true);
			LevelCompleted = true;
		}
	}
}
