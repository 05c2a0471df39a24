/*
 * Switches the Constructor between its waiting and walk clips: while W, A, S or D is held it plays
 * walk, and on release it plays waiting.
 */
using UnityEngine;

public class PlayerAnimation : MonoBehaviour {
	
	public AnimationClip waiting;
	public AnimationClip walk;

	// Use this for initialization
	void Start () {
		
		animation.Play("waiting");
	}
	
	// Update is called once per frame
	void Update () {
		
		// The checks run in W, S, A, D order, so when one key is released while another is held,
		// the later check's clip is the last one requested that frame.
		if (Input.GetKey(KeyCode.W))
		{	
			animation.Stop("waiting");
			animation.Play("walk");
		}
		
		if (Input.GetKeyUp(KeyCode.W))
		{	
			animation.Stop("walk");
			animation.Play("waiting");
		}
		
		if (Input.GetKey(KeyCode.S))
		{	
			animation.Stop("waiting");
			animation.Play("walk");
		}
		
		if (Input.GetKeyUp(KeyCode.S))
		{	
			animation.Stop("walk");
			animation.Play("waiting");
		}
		
		if (Input.GetKey(KeyCode.A))
		{	
			animation.Stop("waiting");
			animation.Play("walk");
		}
		
		if (Input.GetKeyUp(KeyCode.A))
		{	
			animation.Stop("walk");
			animation.Play("waiting");
		}
		
		if (Input.GetKey(KeyCode.D))
		{	
			animation.Stop("waiting");
			animation.Play("walk");
		}
		
		if (Input.GetKeyUp(KeyCode.D))
		{	
			animation.Stop("walk");
			animation.Play("waiting");
		}
		
	}
}
