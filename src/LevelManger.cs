/*
 * Holds the level's traffic truck objects in a field, nothing more.
 */
using UnityEngine;

public class LevelManger : MonoBehaviour {

	public GameObject[] TraficAiTruck;
}
