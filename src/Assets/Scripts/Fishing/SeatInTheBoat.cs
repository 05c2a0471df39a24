using UnityEngine;

/// <summary>
/// Shows the boat hint while a forward ray of up to 5 units from this object hits a boat.
/// </summary>
public class SeatInTheBoat : MonoBehaviour
{	
	float dist = 5f;
	void Start ()
	{
	}
	
	void Update ()
	{
		GameObject go=GameObject.Find("First Person Controller");
		SeatInTheBoatTEXT boatTEXT = go.GetComponent<SeatInTheBoatTEXT>();
		
	    // up vector || up vector отвечает за направление. по нему получаешь позицию. как рисовать луч
		Ray ray = new Ray(transform.position, transform.forward);
		RaycastHit hit;
		
		// When the ray hits nothing, the hint keeps its last state.
		if (Physics.Raycast (ray, out hit, dist ))
		{
			if (hit.collider.name=="boat" || hit.collider.name=="boat1" || hit.collider.name=="boat2" || hit.collider.name=="boat3")
			{
		  		boatTEXT.enabled=true;
		  	}
		   	else
		   	{
				 boatTEXT.enabled=false;
			}
		}
	}
}
