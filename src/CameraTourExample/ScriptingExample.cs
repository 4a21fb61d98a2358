/*
 * Sets tour parameters on a CameraTourCreator on the same GameObject, stops it by zeroing its
 * speed six seconds in, and restores that speed four seconds later, chaining the steps through
 * Invoke.
 */
using UnityEngine;
using CameraTour;

namespace CameraTourExample
{
    public class ScriptingExample : MonoBehaviour
    {
        private CameraTourCreator cameraTour;

        private void Start()
        {
            cameraTour = GetComponent<CameraTourCreator>();

            //Set a few parameters
            cameraTour.AutoRotateSpeed = 50.0f;
            cameraTour.SecondsToPause = 5.0f;
            cameraTour.CamSpeed = 15.0f;
            cameraTour.WaypointStopDist = 0.5f;

            // Invoke finds the method by its name string, so renaming StopCamera breaks this
            // without a compile error.
            Invoke("StopCamera", 6.0f);
        }

        private void Update()
        {

        }

        private void StopCamera()
        {
            Debug.Log("Custom Camera Tour SCRIPT EXAMPLE: Stopping camera...");
            cameraTour.CamSpeed = 0.0f;

            //Start camera again in 4 seconds
            Invoke("StartCameraAgain", 4.0f);
        }

        private void StartCameraAgain()
        {
            Debug.Log("Custom Camera Tour SCRIPT EXAMPLE: Starting camera...");
            // Keep this equal to the speed set in Start.
            cameraTour.CamSpeed = 15.0f;
        }
    }
}
