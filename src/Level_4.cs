using UnityEngine;

/// <summary>
/// Clears the level when the player comes within 3 units of the mate while IsTrig is set; IsTrig is
/// then cleared so it fires once.
/// </summary>
public class Level_4 : MonoBehaviour
{
	public static Level_4 ins;
	public Transform PlayerC;
	public Transform MateC;
	public float Dist;
	public bool IsTrig;

	// Use this for initialization
	void Start ()
	{
		if (ins == null)
		{
			ins = this;
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		Dist = Vector3.Distance (MateC.position, PlayerC.position);
		if (Dist < 3 && IsTrig) 
		{
			LevelManager.ins.LevelUp (true);
			IsTrig = false;
		}
	}
}
