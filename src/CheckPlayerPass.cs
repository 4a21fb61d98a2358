/*
 * Progresses the objective if an AiTruck-tagged object enters after the player passed; otherwise
 * shows the failure dialog five seconds later.
 */
using UnityEngine;

public class CheckPlayerPass : MonoBehaviour {

	// Use this for initialization
	void Start () {

	}

	public void OnTriggerEnter(Collider colide)
	{
		if(colide.gameObject.tag=="AiTruck")
		{
			if(GlobalScripts.playerPassed==true)
			{
				ObjectiveHandler.instance.Progressed();
			}
			else{


				Invoke("FailAfter",5);
			}
		}
	}


	public void FailAfter()
	{

		GameDialogs.instance.Dia_Failed();
	}
}
