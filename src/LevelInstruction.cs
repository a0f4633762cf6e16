using UnityEngine;
using UnityEngine.UI;

public class LevelInstruction : MonoBehaviour
{
	public string instructionC;
	public Text levelText;
	// Use this for initialization
	void Start ()
	{
		// Copies the inspector text into the UI once at scene start.
		levelText.text = instructionC;
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
}
