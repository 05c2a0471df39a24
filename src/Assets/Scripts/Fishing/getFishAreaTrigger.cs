/*
 * Ends a catch when the bobber enters this trigger box while Fishing reports fishing in progress,
 * marking the fish as caught before fishingEnd runs.
 */
using UnityEngine;

public class getFishAreaTrigger : MonoBehaviour
{
	private Fishing fishing;
	
	void Start()
	{
		fishing = GameObject.Find("First Person Controller").GetComponent<Fishing>();
	}
	//поплавок дотянули до места ловли - рыба поймана
	void OnTriggerEnter(Collider other)
	{
		if(other.name == "bobber" && fishing.isFishing)
		{
			fishing.catched = true;
			fishing.fishingEnd();
		}
	}
}
