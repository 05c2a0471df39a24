/*
 * While enabled, this draws a yellow hint to sit in the boat and press F; SeatInTheBoat turns it
 * on and off.
 */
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
		GUIStyle style = new GUIStyle();
		 style.fontSize = 25;
		 style.normal.textColor = Color.yellow;
		 GUI.Label(new Rect(350,350,200,100),"Сядьте в лодку и нажмите F чтобы управлять лодкой",style);
	}
}
