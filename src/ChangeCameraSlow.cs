/*
 * When an object tagged "Player" enters this trigger, the main camera swaps its RCC_Camera for an
 * RCC_CameraOrbit, game time slows to 0.4, and the trigger object deactivates. Three seconds
 * later, ChangeCameraAgain swaps the camera back and restores normal time. The static Rot2 flag is
 * true for that whole window. checkCondition compares the shared GlobalScripts bottle count with
 * the current level's target in Total. On success it clears the level; otherwise it schedules
 * AttemptsCode, which either restarts the level or reports a failure.
 */
using UnityEngine;

public class ChangeCameraSlow : MonoBehaviour {
	public GameObject changePosition;
	public GameObject car;
    /// <summary>
    /// Set back to false in Start and in ChangeCameraAgain, so it is true only between the trigger
    /// firing and the delayed restore.
    /// </summary>
    public static bool Rot2;

    // Use this for initialization
    void Start()
    {
        Rot2 = false;
    }

    void OnTriggerEnter (Collider other){

			if (other.gameObject.tag == "Player") {
				GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<RCC_Camera> ().enabled = false;
			  GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<RCC_CameraOrbit> ().enabled = true;
			   


                Rot2 = true;
				// Invoke counts scaled time and timeScale drops to 0.4 on the next line, so this
				// 3-second delay lasts about 7.5 real seconds.
				Invoke("ChangeCameraAgain",3f);
				Time.timeScale =0.4f;
				// Deactivating the trigger object stops it from firing again while it stays
				// inactive.
				this.gameObject.SetActive (false);
				
				
                 
			}
		}

	public void ChangeCameraAgain()
	{
		GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<RCC_CameraOrbit> ().enabled = false;
		GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<RCC_Camera> ().enabled = true;

		Time.timeScale =1f;
        Rot2=false;
	}

	public void changeagain(){

		// Unlike ChangeCameraAgain, this retargets SmoothFollow to the car and leaves Rot2 and the
		// RCC camera components untouched.
		GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<SmoothFollow> ().target = car.transform;

		Time.timeScale = 1f;

	}



	/// for level condd
 public static int[] Total = new[] { 8, 9, 23,11,9,3,2,15,14,30};


	/// <summary>
	/// Each branch indexes Total by CurrLevelIndex, and an index outside 0–9 matches no branch, so
	/// nothing happens. Example: at index 2 the target is 23, so a count of 20 schedules
	/// AttemptsCode in 5 scaled seconds, while 23 or more clears at once.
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
		// Starting from Try 0, the first two shortfalls restart the level and raise Try to 1, then
		// 2. The third shortfall calls OnFail and sets Try back to 0.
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
			// Both branches zero the bottle count, so the next checkCondition counts only bottles
			// from the new attempt.
			GlobalScripts.countBottle = 0;
		}

	}

	public void ClearLeavel()
	{

		// Try is not reset here, so retries already used carry into later levels.
		ObjectiveHandler.instance.Progressed ();

		GlobalScripts.isreset = false;
		GlobalScripts.countBottle = 0;
	}

     

}
