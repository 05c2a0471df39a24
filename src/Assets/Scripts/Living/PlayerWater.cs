using UnityEngine;

/// <summary>
/// Enables fog and Global.stats while an upward ray of up to Distance hits water or a boat part
/// overhead.
/// </summary>
public class PlayerWater : MonoBehaviour {
	
	public float Distance;
	private MonoBehaviour gf;

	// Use this for initialization
	void Start () {
		gf=GetComponent("GlobalFog") as MonoBehaviour;
			
	}
	
	// Update is called once per frame
	void Update () {
		// up vector || up vector отвечает за направление. по нему получаешь позицию. как рисовать луч
		Ray ray = new Ray(transform.position, transform.up);
		RaycastHit hit;
		
		if (Physics.Raycast (ray, out hit, Distance )) {
		
			if (hit.collider.name == "water" || 
				hit.collider.name == "boat" || 
				hit.collider.name == "pier" ||
				hit.collider.name == "boat0" ||
				hit.collider.name == "boat1" ||
				hit.collider.name == "boat2" ||
				hit.collider.name == "boat3" ||
				hit.collider.name == "paddleL" ||
				hit.collider.name == "paddleR" ||
				hit.collider.name == "splashL" ||
				hit.collider.name == "splashR")
			{
				gf.enabled=true;
				Global.stats=true;
			}
			else 
			{
				gf.enabled=false;
				Global.stats=false;
			}
		}
		else 
		{
			gf.enabled=false;
			Global.stats=false;
		}
		
		
	}
}
