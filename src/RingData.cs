/*
 * Marks a ring as first or end and links the next ring.
 */
using UnityEngine;

public class RingData : MonoBehaviour {
	public bool first=false;
	public bool end=false;
	public GameObject nextRing;
	
	void Start(){
		
	}
	
	void Update () {

	}
}
