/*
 * At start, turns off the MainCamera-tagged camera while the scene camera object plays, waits for
 * clipC's length plus adcliptime, then shows startCanvas, hides the scene camera object and turns
 * the player camera back on.
 */
using System.Collections;
using UnityEngine;

public class CamChangeSet : MonoBehaviour
{
	public GameObject startCanvas;
	public GameObject SceneCamViewC;
	public GameObject PlayerCamera;
	public AnimationClip clipC;
	public float adcliptime;
	public bool IsDestroyScript;
	// Use this for initialization
	void Awake ()
	{
		
	}

	void Start ()
	{
		PlayerCamera = GameObject.FindGameObjectWithTag("MainCamera");
		StartCoroutine ("Wait_CamChange");
	}

	IEnumerator Wait_CamChange ()
	{
		PlayerCamera.GetComponent <Camera> ().enabled = false;
		yield return new WaitForSeconds (clipC.length +  adcliptime);
		startCanvas.SetActive (true);
		SceneCamViewC.SetActive (false);
		PlayerCamera.GetComponent <Camera> ().enabled = true;
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
}
