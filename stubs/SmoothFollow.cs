// Stand-in for the SmoothFollow camera script, not the script itself: only its target.
using UnityEngine;

public class SmoothFollow : MonoBehaviour
{
	public Transform target;
}
