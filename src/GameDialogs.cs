/*
 * Shows the failed panel on request and reloads the active scene; Awake publishes the last-woken
 * instance statically.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameDialogs : MonoBehaviour {

	public static GameDialogs instance;
	public GameObject failedPanel;

	void Awake () {
		instance = this;
	}

	public void Dia_Failed () {
		failedPanel.SetActive (true);
	}

	public void resetLevel () {
		SceneManager.LoadScene (SceneManager.GetActiveScene ().buildIndex);
	}
}
