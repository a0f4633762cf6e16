using UnityEngine;

/// <summary>
/// Sets starting health and clears the level once health reaches exactly maxHealth.
/// </summary>
public class LevelSetting : MonoBehaviour
{
	// Use this for initialization
	public GameObject PlayerC;
	public bool LevelCompleted;
	public int HealthC;

	void Awake ()
	{
		PlayerC.GetComponent<StatusC>().health = HealthC;
	}

	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Equality works because eating clamps health to maxHealth.
		if (!LevelCompleted && PlayerC.GetComponent<StatusC>().health == PlayerC.GetComponent<StatusC>().maxHealth && !LevelCompleted) 
		{
			LevelManager.ins.LevelUp(true);
			LevelCompleted = true;
		}
	}
}
