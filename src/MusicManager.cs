using UnityEngine;

public class MusicManager : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		// Keeps the music playing across scene loads until something destroys it by name.
		DontDestroyOnLoad (this.gameObject);
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
}
