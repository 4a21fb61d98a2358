// Stand-in for the camera tour asset, not the asset itself: own code with only the members the
// scripts use. Flies its object through the waypoints; CamSpeed 0 at the end of the tour.
using UnityEngine;

namespace CameraTour
{
	public class CameraTourCreator : MonoBehaviour
	{
		public float AutoRotateSpeed = 20f;
		public float SecondsToPause = 1f;
		public float CamSpeed = 10f;
		public float WaypointStopDist = 0.5f;
		public Vector3[] Waypoints = new Vector3[0];
		private int next;
		private float paused;

		private void Update()
		{
			if (CamSpeed == 0)
				return;
			if (next == Waypoints.Length)
			{
				CamSpeed = 0;
				return;
			}
			if (Vector3.Distance(transform.position, Waypoints[next]) > WaypointStopDist)
			{
				transform.position = Vector3.MoveTowards(transform.position, Waypoints[next], CamSpeed * Time.deltaTime);
				return;
			}
			// At a waypoint: turn for SecondsToPause, then go on to the next.
			transform.Rotate(0, AutoRotateSpeed * Time.deltaTime, 0);
			paused += Time.deltaTime;
			if (paused >= SecondsToPause)
			{
				paused = 0;
				next++;
			}
		}
	}
}
