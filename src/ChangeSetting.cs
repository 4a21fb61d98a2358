/*
 * Does the same job as the slow-camera trigger but uses the static Rot flag. A "Player" entering
 * the trigger swaps RCC_Camera for RCC_CameraOrbit, slows time to 0.4, and hides the trigger.
 * ChangeCameraAgain undoes both after three scaled seconds. checkCondition checks
 * GlobalScripts.countBottle against the current level's entry in Total. It either reports progress
 * through ObjectiveHandler or, after five seconds, runs AttemptsCode to restart the level or fail
 * it.
 */
using UnityEngine;
 
public class ChangeSetting : MonoBehaviour {
	public GameObject changePosition;
	public GameObject car;
    /// <summary>
    /// True only from the trigger firing until ChangeCameraAgain runs; Start clears it.
    /// </summary>
    public static bool Rot;

    void Start()
    {
        Rot = false;
    }

    void OnTriggerEnter (Collider other){

			if (other.gameObject.tag == "Player") {
				GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<RCC_Camera> ().enabled = false;
			  GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<RCC_CameraOrbit> ().enabled = true;
			   


                Rot = true;
				// Delays run on scaled time, so after timeScale becomes 0.4 these 3 seconds take
				// about 7.5 real seconds.
				Invoke("ChangeCameraAgain",3f);
				Time.timeScale =0.4f;
				// Hiding this object prevents a second trigger while it stays inactive.
				this.gameObject.SetActive (false);
				
				
                 
			}
		}

	public void ChangeCameraAgain()
	{
		GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<RCC_CameraOrbit> ().enabled = false;
		GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<RCC_Camera> ().enabled = true;

		Time.timeScale =1f;
        Rot=false;
	}

	public void changeagain(){

		// Points SmoothFollow at the car and restores time; the Rot flag and the RCC camera
		// components stay as they are.
		GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<SmoothFollow> ().target = car.transform;

		Time.timeScale = 1f;

	}



	/// for level condd
 public static int[] Total = new[] { 8, 9, 23,11,9,3,2,15,14,30};


	/// <summary>
	/// Total is read at CurrLevelIndex; an index beyond 0–9 hits no branch. Example: at index 9 the
	/// target is 30, so 30 bottles clear the level and 29 queue AttemptsCode after 5 scaled
	/// seconds.
	/// </summary>
	public void checkCondition()
	{
		//mall level
		if (GlobalScripts.CurrLevelIndex == 0) {
			
			if (GlobalScripts.countBottle >= Total[0]) {
				ClearLeavel ();
			} else {
			
				Invoke ("AttemptsCode", 5);
			}
		
		 }
			//hospital
		if (GlobalScripts.CurrLevelIndex == 1) {
			
			if (GlobalScripts.countBottle >= Total[1]) {
				ClearLeavel ();
			} else {
				
				Invoke ("AttemptsCode", 5);
			}

		}
			//park lift
		if (GlobalScripts.CurrLevelIndex == 2) {
			if (GlobalScripts.countBottle >= Total[2]) {
				ClearLeavel ();
			} else {

				Invoke ("AttemptsCode", 5);
			}

		}
			//park bridge
		if (GlobalScripts.CurrLevelIndex == 3) {
			if (GlobalScripts.countBottle >= Total[3]) {
				ClearLeavel ();
			} else {

				Invoke ("AttemptsCode", 5);
			}

		}
			//park brko
		if (GlobalScripts.CurrLevelIndex == 4) {
			if (GlobalScripts.countBottle >= Total[4]) {
				ClearLeavel ();
			} else {

				Invoke ("AttemptsCode", 5);
			}

		}
			//penat
		if (GlobalScripts.CurrLevelIndex == 5) {
			if (GlobalScripts.countBottle >= Total[5]) {
				ClearLeavel ();
			} else {

				Invoke ("AttemptsCode", 5);
			}

		}
			//sarpentine
		if (GlobalScripts.CurrLevelIndex == 6) {
			if (GlobalScripts.countBottle >= Total[6]) {
				ClearLeavel ();
			} else {

				Invoke ("AttemptsCode", 5);
			}

		}

		//Desert
		if (GlobalScripts.CurrLevelIndex == 7) {
			
			if (GlobalScripts.countBottle >= Total[7]) {
				ClearLeavel ();
			} else {

				Invoke ("AttemptsCode", 5);
			}

		}

			//Temp
		if (GlobalScripts.CurrLevelIndex == 8) {
			if (GlobalScripts.countBottle >= Total[8]) {
				ClearLeavel ();
			} else {

				Invoke ("AttemptsCode", 5);
			}

		}

			//snowy
		if (GlobalScripts.CurrLevelIndex == 9) {
			
			if (GlobalScripts.countBottle >= Total[9]) {
				ClearLeavel ();
			} else {

				Invoke ("AttemptsCode", 5);
			}

		}
	}


	public void AttemptsCode()
	{
		// Try counts restarts. From 0, the first two shortfalls reset the level, and the third
		// calls OnFail and returns Try to 0.
		if (GlobalScripts.Try >= 2) {
			
			Debug.Log ("Attemp failed ");
			GlobalScripts.Try = 0;
		    GameManager.instance.OnFail ();
			GlobalScripts.isreset = false;
			GlobalScripts.countBottle = 0;

		} else {
			Debug.Log ("Attemp calleed Try =" + GlobalScripts.Try);
			GlobalScripts.isreset = true;
			GlobalScripts.Try++;
			    GameDialogs.instance.resetLevel ();
			// Zeroing the count in both branches makes each attempt start from no bottles.
			GlobalScripts.countBottle = 0;
		}

	}

	public void ClearLeavel()
	{

		// Only isreset and countBottle are cleared after progress; Try keeps its value.
		ObjectiveHandler.instance.Progressed ();

		GlobalScripts.isreset = false;
		GlobalScripts.countBottle = 0;
	}
	                                                    
}
