/*
 * Five seconds after each collision with a Player-tagged object, shows the failure dialog; every
 * hit schedules its own call.
 */
using UnityEngine;

public class PlayerColide : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	void OnCollisionEnter(Collision coli)
	{
		Debug.Log("Collision Enter");
		if (coli.gameObject.tag == "Player") {

			Invoke ("FailAfter",5f);
				
		}



	}


	public void FailAfter()
	{
		GameDialogs.instance.Dia_Failed();
	}





}
