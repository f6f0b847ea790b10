/*
 * Pulses an indicator's alpha while signing is set and asks GameLogic, found on GameControl, to
 * show the ring's direction; clearing signing hides the indicator.
 */
using UnityEngine;

public  class RingSign : MonoBehaviour {
	public GameObject indicator;
	public GameObject ring;
	public bool signing=false;
	private bool signEnabled=false;
	private GameLogic gameLogic;
	
	public float colorDumping = 2.0f;
	
	void Start(){
		Color c=indicator.renderer.material.color;
		c.a=0;
		indicator.renderer.material.color=c;
		
		GameObject g= GameObject.Find("GameControl");
		this.gameLogic=g.transform.GetComponent<GameLogic>();
	}
	
	void Update(){
		if(signEnabled){
			Color ic=indicator.renderer.material.color;
			// PingPong sweeps alpha between 0 and 1; at colorDumping 2, one full cycle takes one
			// second.
			ic.a=Mathf.PingPong(Time.time*colorDumping, 1);
			indicator.renderer.material.color=ic;	
			
			gameLogic.ShowRingDir(this.transform, !ring.renderer.isVisible);
		}
		
		if(signing != signEnabled){
			signEnabled=signing;
			if(!signEnabled){
				Color c=indicator.renderer.material.color;
				c.a=0;
				indicator.renderer.material.color=c;
			}
		}
	}
}
