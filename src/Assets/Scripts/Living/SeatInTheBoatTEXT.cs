using UnityEngine;

public class SeatInTheBoatTEXT : MonoBehaviour
{
	void Start ()
	{
	}
	
	void Update ()
	{
	}
	
	void OnGUI()
	{
		GUIStyle style2 = new GUIStyle();
		 style2.fontSize = 25;
		 style2.normal.textColor = Color.yellow;
		 GUI.Label(new Rect(350,350,200,100),"Сядьте в лодку и нажмите F чтобы управлять лодкой",style2);
	}
}
