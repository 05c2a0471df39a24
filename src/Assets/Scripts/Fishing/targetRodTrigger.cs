/*
 * Drives the tuna's colour through Fishing: good while the rod tip rod1 is inside the target's
 * trigger, bad once it leaves. Other colliders are ignored.
 */
using UnityEngine;

public class targetRodTrigger : MonoBehaviour
{
	private Fishing fishing;
	
	void Start()
	{
		fishing = GameObject.Find("First Person Controller").GetComponent<Fishing>();
	}
	//удочка навелась на тунца
	public void OnTriggerEnter(Collider other)
	{
		if(other.name == "rod1")
			fishing.targetColor("good");
	}
	//удочка ушла с тунца
	void OnTriggerExit(Collider other)
	{
		if(other.name == "rod1")
			fishing.targetColor("bad");
	}
}
