using UnityEngine;

public class GameManager : MonoBehaviour {

	public static GameManager instance;

	void Awake () {
		instance = this;
	}

	// The intro is over: the player drives, followed by the car camera.
	public void StratGameAfterIntro () {
		GameObject.FindGameObjectWithTag ("Player").GetComponent<RCC_CarControllerV3> ().enabled = true;
		GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<RCC_Camera> ().enabled = true;
	}

	public void OnFail () {
		GameDialogs.instance.Dia_Failed ();
	}
}
