// Stand-ins for the car controller asset's scripts, not the asset itself: the game's scripts
// use only their enabled flag.
using UnityEngine;

public class RCC_Camera : MonoBehaviour { }

public class RCC_CameraOrbit : MonoBehaviour { }

public class RCC_CarControllerV3 : MonoBehaviour { }

public class RCC_AICarController : MonoBehaviour { }
