// Stand-ins for the car controller asset's scripts, not the asset itself: only the members the
// game's scripts use (enabled, and the orbit camera's x).
using UnityEngine;

public class RCC_Camera : MonoBehaviour { }

public class RCC_CameraOrbit : MonoBehaviour
{
	public float x;
}

public class RCC_CarControllerV3 : MonoBehaviour { }

public class RCC_AICarController : MonoBehaviour { }
