/*
 * Opens and closes the main menu with Escape or the Play button, freeing the cursor while the menu
 * is open. showMenu and hideMenu set showing and both call turnOnOff. turnOnOff flips rather than
 * sets the gameplay camera, controls and Menu Camera for the player's current mode, so show and
 * hide must alternate. Update reapplies the cursor state from showing every frame.
 */
using UnityEngine;

public class Menu : MonoBehaviour
{
	public bool showing;
	public bool instruction;
	
	void Start ()
	{
		Screen.showCursor=false;
	 	Screen.lockCursor=true;
		// The menu starts open but turnOnOff is not called here, so the first hideMenu flips
		// components from the scene's starting state.
		showing=true;
	   
	}
	
	void Update ()
	{
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			if (!showing)
			{
				showMenu();
			}
			else
			{
				hideMenu();
			}
		}
		
		if (showing)
		{   
		 	Screen.showCursor=true;
	 		Screen.lockCursor=false;
		}
		else
		{
		    Screen.showCursor=false;
	 		Screen.lockCursor=true;
		}
	   
	}

	void OnGUI()
	{
		if (showing)
		{
		    // Buttons sit at fixed pixel positions, 85 pixels apart.
		    if (GUI.Button(new Rect(550,100,200,75),"Играть"))
			{
				hideMenu();
			}
			if (GUI.Button(new Rect(550,185,200,75),"Сложность"))
			{
				
			}
			
			if (GUI.Button(new Rect(550,270,200,75),"Инструкция"))
			{
				instruction=!instruction;
			}
			if (instruction)
			{
				GUI.Label(new Rect(760,100,400,330),"Esc - меню, W A S D - ходить, F - сесть в лодку / встать, W A S D в лодке - грести, E - начать / закончить рыбалку, W A S D - вести удочку, Пробел - тянуть, пока тунец стоит, R - радио");
			}
			
			if (GUI.Button(new Rect(550,355,200,75),"Выход"))
			{
				Application.Quit();
	   		}
		
		}			
	
	}
	
	void showMenu()
	{
		showing=true;
		turnOnOff ();
		
	}
	
	void hideMenu ()
	{
		showing=false;
		turnOnOff ();
	}
	
	/// <summary>
	/// The mode is chosen at call time. With fish.isFishing set it is the fishing camera; when
	/// seated it is the boat camera and BoatController; otherwise the main camera, walking controls
	/// and PlayerAnimation. A show and the following hide flip the same components only if
	/// isFishing and isSeat are unchanged between the two calls.
	/// </summary>
	void turnOnOff ()
	{
		Camera activeCamera;
		MouseLook activeMouselook;
		
		// встановлення рибальства
		Fishing fish=GameObject.Find("First Person Controller").GetComponent<Fishing>();
		fish.enabled=!fish.enabled;
		// отримання посилання на IWantToSeat
	    IWantToSeat seat=GameObject.Find("First Person Controller").GetComponent<IWantToSeat>();
	
		// включення/виключення камери
	 	if (fish.isFishing==true)
		{
		   	//включити/виключити камер
	    	activeCamera = GameObject.Find("Fishing camera").GetComponent<Camera>();
	 		activeMouselook = GameObject.Find("Fishing camera").GetComponent<MouseLook>();
			
			// включення/виключення керування камерою від мишки
			SeatInTheBoat sib = GameObject.Find("Main Camera").GetComponent<SeatInTheBoat>();
	    	sib.enabled = !sib.enabled;
		}
		else
		{
			if (seat.isSeat==true)
			{
				// включити / виключити камеру на лодке
				activeCamera = GameObject.Find("Second camera").GetComponent<Camera>();
				activeMouselook = GameObject.Find("Second camera").GetComponent<MouseLook>();
					
				// выключить управление лодкой
				BoatController boatController = GameObject.Find("boat").GetComponent<BoatController>();
			    boatController.enabled = !boatController.enabled;				
			}
			else {
			   
			 	// включення/виключення камери
	    		activeCamera = GameObject.Find("Main Camera").GetComponent<Camera>();
		
		 		MouseLook fpsMouselook = GameObject.Find("First Person Controller").GetComponent<MouseLook>();
			  	fpsMouselook.enabled=!fpsMouselook.enabled;
		  		// включення/виключення камери в грудях гравця
			 	activeMouselook = GameObject.Find("Main Camera").GetComponent<MouseLook>();
		  
			 	// вимкнення/включення керування кнопками ходьби
			 	MonoBehaviour motor=GameObject.Find("First Person Controller").GetComponent("CharacterMotor") 
				as MonoBehaviour;
		     	motor.enabled=!motor.enabled;
		  	 	MonoBehaviour controller=GameObject.Find("First Person Controller").GetComponent("FPSInputController")
				as MonoBehaviour;
		  	 	controller.enabled=!controller.enabled;
  		     	// вимкнення/включення анімаціі ходьби
		    	PlayerAnimation anim=GameObject.Find("Constructor").GetComponent<PlayerAnimation>();
		     	anim.enabled=!anim.enabled;
		     
		     	// включення/виключення керування камерою від мишки
		  		SeatInTheBoat sib = GameObject.Find("Main Camera").GetComponent<SeatInTheBoat>();
		     	sib.enabled = !sib.enabled;
		  	 		 
			}	     
		}
		
		// Every mode then flips the chosen camera, its MouseLook, IWantToSeat and the Menu Camera.
		activeCamera.enabled=!activeCamera.enabled;
		seat.enabled=!seat.enabled;
		activeMouselook.enabled=!activeMouselook.enabled;
		
		activeCamera=GameObject.Find("Menu Camera").GetComponent<Camera>();
		activeCamera.enabled=!activeCamera.enabled;
	
	}
		
}
