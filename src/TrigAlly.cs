using UnityEngine;

/// <summary>
/// Counts Ally-tagged triggers and clears the level at three.
/// </summary>
public class TrigAlly : MonoBehaviour
{
	public int AllyCount;
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}

	void OnTriggerEnter (Collider other)
	{
		if (other.gameObject.tag == "Ally")
		{
			AllyCount++;

			// Only the third ally entry calls LevelUp, and the same ally re-entering counts again.
			if (AllyCount == 3) 
			{
				LevelManager.ins.LevelUp (true);
			}
		}
	}
}
