/*
 * Flags a pass when an object tagged Player leaves this trigger, both on screen and in the shared
 * GlobalScripts.playerPassed.
 */
using UnityEngine;
using UnityEngine.UI;

public class CheckCarPass : MonoBehaviour
{

	public Text showplayerPass;

	// Use this for initialization
	void Start ()
	{
		showplayerPass.text = "Not Passed";

		// Cleared on start so a pass only counts once the trigger fires.
		GlobalScripts.playerPassed = false;
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}

	public void OnTriggerExit (Collider colide)
	{
		Debug.Log ("truck   = " + colide.gameObject.tag);
		if (colide.gameObject.tag == "Player") {
			showplayerPass.text = "Player Passed";
			GlobalScripts.playerPassed = true;
			Debug.Log ("Player Passed");
		}
	}
}
