/*
 * While canMoving is true, this moves the object at 0.5 units per second in one of four
 * directions, drawing a new one each time the bobber's SimpleTimer reports over.
 */
using UnityEngine;
using System;

public class RandomMoving : MonoBehaviour {
	
	public bool canMoving;
	
	public int way;
	
	private System.Random random;
	
	private SimpleTimer timer;
	
	void Start() {
		canMoving=false;
		random = new System.Random();
		timer=GameObject.Find("bobber").GetComponent<SimpleTimer>();
		timer.over=true;
	}
	
	void Update() {
		if (canMoving==true)
		{
			if (timer.over==true)
			{	changeWay();
			    timer.restart(0.6);
			}
		Move(way);
		}
	}
	
	void Move(int way) {
		switch(way) {
		case 0 :transform.localPosition -= transform.up * 0.5f * Time.deltaTime;	 
		break;
		
		case 1 :transform.localPosition += transform.up * 0.5f * Time.deltaTime;
		break;
		
		case 2 :transform.localPosition += transform.forward * 0.5f * Time.deltaTime;
		break;
		
		case 3 :transform.localPosition -= transform.forward * 0.5f * Time.deltaTime;
		break;
		}
	}
	public void changeWay() {
	
    	way=random.Next(0,4);
	}
	
	/// <summary>
	/// Swaps 0 with 1 and 2 with 3, then restarts the timer with 1.3 instead of 0.6 so the reversed
	/// move lasts longer before the next random pick.
	/// </summary>
	public void moveBack() {
		
		switch(way) {
		case 0 :way=1; 
		break;
		
		case 1 :way=0;
		break;
		
		case 2 :way=3;
		break;
		
		case 3 :way=2;
		break;
		}
			// затрима движения для своевременности анимачии
		timer.restart(1.3);	
	}
}
