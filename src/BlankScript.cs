using UnityEngine;

[System.Serializable]
public class BlankScript : MonoBehaviour {
	public virtual void Start() {
		//code here gets run when the game starts, after load is done.
	}
	public virtual void Update() {
		//code here gets run every frame, AFTER the physics/collision engine is done
	}
	/// <summary>
	/// Unity never calls Main by itself; only an explicit call runs it.
	/// </summary>
	public virtual void Main() {
	}
}
