/*
 * When R is released while the player is neither fishing nor seated, this plays takeRadio on the
 * Constructor, using the Fishing and IWantToSeat components found on the player at Start.
 */
using UnityEngine;

public class Radio : MonoBehaviour {
	
	
	private Fishing fishing;
	private IWantToSeat seat;
	private GameObject body;
	
	public bool switchRadio;
	
	void Start () {
		switchRadio=false;
		
		fishing=GameObject.Find("First Person Controller").GetComponent<Fishing>();
	    seat=GameObject.Find("First Person Controller").GetComponent<IWantToSeat>();
		body=GameObject.Find("Constructor");
		
	}
		
	// Update is called once per frame
	void Update () {
		
		if (Input.GetKeyUp(KeyCode.R) && fishing.isFishing == false && seat.isSeat==false)
		{	
			if (switchRadio==false)
			{

				body.animation.Play("takeRadio");
				
			}
			else {
				body.animation.Play("takeRadio");
				
			}	
		}
	}

}
