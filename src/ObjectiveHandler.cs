/*
 * Shows the level-complete panel when Progressed is called; Awake publishes the instance
 * statically.
 */
using UnityEngine;

public class ObjectiveHandler : MonoBehaviour {

	public static ObjectiveHandler instance;
	public GameObject levelCompletePanel;

	void Awake () {
		instance = this;
	}

	public void Progressed () {
		levelCompletePanel.SetActive (true);
	}
}
