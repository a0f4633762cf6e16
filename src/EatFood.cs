/*
 * Parents this object to PlayerChild 0.1 seconds after IsChild is set or SetChildC is called,
 * snapping it to that position and turning it 90 degrees about the y axis.
 */
using System.Collections;
using UnityEngine;

public class EatFood : MonoBehaviour
{
	public Transform PlayerChild;
	public bool IsChild;
	public bool objDestroy;

	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (IsChild)
		{
			StartCoroutine ("Wait_Child");
			IsChild = false;
		}
	}

	public void SetChildC ()
	{
		StartCoroutine ("Wait_Child");
		
	}

	IEnumerator Wait_Child()
	{
		yield return new WaitForSeconds (0.1f);
		transform.position = PlayerChild.position;
		transform.SetParent (PlayerChild);
		transform.Rotate (0f, 90f, 0f); 
	}
}
