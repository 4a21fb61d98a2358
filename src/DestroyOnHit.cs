/*
 * Declares a serializable component with no fields or callbacks of its own.
 */
using UnityEngine;

[System.Serializable]
public class DestroyOnHit : MonoBehaviour {
}
