/*
 * Spins the object about its z axis at speed degrees per second.
 */
using UnityEngine;

public class Propeller : MonoBehaviour {
	public float speed=1.0f;
	
	void Start(){
		
	}
	
	void Update(){
		transform.Rotate(0,0, Time.deltaTime* speed );
	}
}
