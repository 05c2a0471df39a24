/*
 * Keeps the tuna and the rod inside the limits box. A target that leaves is turned back by its
 * RandomMoving, and a RodNavigator that leaves is pushed opposite to Fishing's last key.
 */
using UnityEngine;

public class limitsTrigger : MonoBehaviour
{
	private Fishing fishing;
	
	void Start()
	{
		fishing = GameObject.Find("First Person Controller").GetComponent<Fishing>();
	}
	
	void OnTriggerExit(Collider other)
	{
		//тунец вышел за пределы - разворачиваем
		if(other.name == "target")
			other.GetComponent<RandomMoving>().moveBack();
		
		//удочка вышла за пределы - толкаем обратно
		if(other.name == "RodNavigator")
		{
			// Any other last key leaves the rod where it is.
			switch(fishing.lastKey)
			{
				case KeyCode.W:
					fishing.moveBackTheRod("down");
					break;
				case KeyCode.S:
					fishing.moveBackTheRod("up");
					break;
				case KeyCode.A:
					fishing.moveBackTheRod("right");
					break;
				case KeyCode.D:
					fishing.moveBackTheRod("left");
					break;
			}
		}
	}
}
