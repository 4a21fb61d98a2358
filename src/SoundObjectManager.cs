/*
 * Holds three float settings that the constructor sets to 3, 2 and 10, and publishes the component
 * through a static field in Awake.
 */
using UnityEngine;

[System.Serializable]
public partial class SoundObjectManager : MonoBehaviour {
	public static SoundObjectManager instance;
	public float minSpeedToParticle;
	public float minSpeedSound;
	public float maxSpeedSound;

	public SoundObjectManager() {
		minSpeedToParticle = 3;
		minSpeedSound = 2;
		maxSpeedSound = 10;
	}
	public virtual void Awake() {
	// Each Awake overwrites this, so the last instance to wake wins.
	instance = this;
	}
}
