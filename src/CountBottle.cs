/*
 * Counts objects tagged Bottle leaving this trigger into a shared total and shows it beside the
 * current level's entry in ChangeSetting.Total.
 */
using UnityEngine;
using UnityEngine.UI;

public class CountBottle : MonoBehaviour {

	public Text show;

	// Use this for initialization
	void Start () {
		
	}

	public void count()
	{
		print ("counted");
	}
		
	private void OnTriggerExit(Collider other)
	{
		if(other.gameObject.tag=="Bottle")
		{
			GlobalScripts.countBottle ++;
			// With three bottles counted and an entry of 10, this reads "3 / 10".
			show.text= GlobalScripts.countBottle+" / "+ChangeSetting.Total[GlobalScripts.CurrLevelIndex];
		}
	}
}
