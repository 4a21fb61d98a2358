/*
 * Reacts only to the first collision with a Player-tagged object: it pushes this object with a
 * small random impulse and spins the other object's body with a large random torque.
 */
using UnityEngine;
using UnityEngine.UI;

public class PinHit : MonoBehaviour {

		private bool Collided;


		public Text show;



		void Start () {
		Collided = false;
	


				
	
		}
	void Update()
	{

		}


	void OnCollisionEnter(Collision collision){

		// Later hits are ignored, including non-Player ones.
		if (Collided)
						return;
		if(collision.gameObject.tag=="Player"){

				Collided=true;
GetComponent<Rigidbody>().AddForce(Random.Range(0, 10), Random.Range(0, 10), Random.Range(0, 10), ForceMode.Impulse);
collision.gameObject.GetComponent<Rigidbody>().AddTorque(Random.Range(10000, 500000), Random.Range(10000, 50000), Random.Range(10000, 50000));

 				
				Debug.Log("pin cOLLIED with car body");


				
			}
		}


	

}
