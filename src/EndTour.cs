using UnityEngine;
using CameraTour;

public class EndTour : MonoBehaviour {

	public CameraTourCreator creater;
	public GameObject maincamera;
	private bool change;


	// Use this for initialization
	void Start () {
		change = false;
	}
	
	// Update is called once per frame
	void Update () {
		// Runs once: CamSpeed stays zero after the tour, so the flag stops repeated starts.
		if(creater.CamSpeed == 0 && change==false)
		{
			EndTourFunction();
			change= true;
		}
	}


	public void EndTourFunction()
	{
		//set traffic and truck if salf drive mission
		if(GlobalScripts.CurrLevelIndex >9)
		{

			// Index is level minus ten, so level 12 enables TraficAiTruck[2].
			GameObject truck = GameObject.FindGameObjectWithTag ("GameController").GetComponent<LevelManger> ().TraficAiTruck [GlobalScripts.CurrLevelIndex - 10];
			truck.GetComponent<RCC_CarControllerV3> ().enabled = true;
			truck.GetComponent<RCC_AICarController> ().enabled = true;
		}

		this.creater.enabled = false;
		GameManager.instance.StratGameAfterIntro ();

	}
}
