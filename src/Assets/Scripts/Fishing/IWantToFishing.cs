/*
 * Runs the rod-fishing loop. Q takes the rod out or puts it away, E casts or reels in, and a cast
 * waits a random delay before a bite asks for a shown key within a time limit. Update reads input
 * each frame and moves the flags isInHands, isFishing, fishingBegins and isNibble through these
 * states. turnOnOff swaps the player's controls for the fishing camera, nibble drives the bite
 * sequence, and OnGUI shows the key to press or the result.
 */
using UnityEngine;
using System;

public class IWantToFishing : MonoBehaviour {
	
	private bool isInHands;
	private bool isFishing;
	private bool fishingBegins;
	private bool isNibble;
	private bool lose;
	/// <summary>
	/// win and lose only choose which message OnGUI draws; a new cast, Q and the movement keys
	/// clear them.
	/// </summary>
	private bool win;							

	private double timeToNibble;
	private double timeToPress;

	/// <summary>
	/// Counts bites since the cast; starting at -1 makes the first bite 0, so reaching 5 means five
	/// correct presses.
	/// </summary>
	private int truePressed;
	
	private KeyCode key;
	
	void Start () {
		isInHands = false;
		isFishing = false;
		fishingBegins = false;
		isNibble = false;
		lose=false;
		win=false;							

		truePressed = -1;
	}
	
	// Update is called once per frame
	void Update () {
		// Q is ignored while fishing. The three rod renderers are flipped, not set, so they follow
		// isInHands only while every other change to them also updates isInHands, as moveOutRod
		// does.
		if (Input.GetKeyUp(KeyCode.Q) && isFishing==false) {
			isInHands = !isInHands;
			
			GameObject rod = GameObject.Find("Rod");
		
			GameObject go = GameObject.Find("rod1");
 			MeshRenderer sr = go.GetComponent<MeshRenderer>(); 
			sr.enabled=!sr.enabled;
			go = GameObject.Find("rod2");
 			sr = go.GetComponent<MeshRenderer>(); 
			sr.enabled=!sr.enabled;
			go = GameObject.Find("thread");
 			sr = go.GetComponent<MeshRenderer>(); 
			sr.enabled=!sr.enabled;
			
			go = GameObject.Find("Constructor");
		
			if (isInHands==true) {
				go.animation.Stop("waiting");
				go.animation.CrossFade("waitingWithRod");
				
				rod.animation.CrossFade("RodIdle");
				
			}
			else {
    			rod.animation.Stop("RodIdle");
				
				go.animation.Stop("waitingWithRod");
				go.animation.CrossFade("waiting");
			}
			
			win=false;
			lose=false;
		}
	
		// бросить удочку
		if (Input.GetKeyUp(KeyCode.E) && isInHands==true) {
			
		    //включить/выключить пумеда
			GameObject go = GameObject.Find("bobber");
 			MeshRenderer sr = go.GetComponent<MeshRenderer>(); 
			sr.enabled=!sr.enabled;
			
			// Casting: turnOnOff sets isFishing and fishingBegins to true, so the nibble countdown
			// starts in this same Update from the delay SetTime draws.
			if (isFishing==false) {
							   
				GameObject rodAnim = GameObject.Find("Rod");
				GameObject constructorAnim = GameObject.Find("Constructor");
						
			   	// анимация стойка-бросание
				constructorAnim.animation.Stop("waiting");
				constructorAnim.animation.CrossFade("throwTheRod");
				rodAnim.animation.CrossFade("rodThrowing");
				
				// включить/выключить камеру
				turnOnOff();

				// размещение поплавка				
				bobbersPlace();

				// установить время клева
				SetTime();
				
				// обнулить счетчик правильигх пресов
				truePressed=-1;
				win=false;
				lose=false;
			}
			
			else {
			    // Reeling in: this second turnOnOff restores controls and flips the flags back.
			    // The explicit resets below also cover a reel-in during a bite, when fishingBegins
			    // was already false and the flip turned it true.
			    turnOnOff();
			
				GameObject rodAnim = GameObject.Find("Rod");
				GameObject constructorAnim = GameObject.Find("Constructor");
					
				constructorAnim.animation.Stop("waiting");
				constructorAnim.animation.CrossFade("waitingWithRod");
				rodAnim.animation.CrossFade("RodIdle");
			
				isInHands = false;
				isFishing = false;
				fishingBegins = false;
				isNibble = false;
			
				win=false;							
				lose=false;
			}
		}
		
		
		
		//выкинуть удочку
		if ((Input.GetKey(KeyCode.W) || Input.GetKey(KeyCode.A) ||
		    Input.GetKey(KeyCode.S) || Input.GetKey(KeyCode.D)||
			Input.GetKey(KeyCode.F)) ) {
	
			if (isFishing==false) {
						
				//убрать руками удочку,изменить булевую переменную
				moveOutRod();		
				
				win=false;							
				lose=false;
			}
		}
		

		if (fishingBegins) {
			
			// Counts down only while fishingBegins is true; nibble clears it, so each bite fires
			// once unless a correct press sets it again.
			if (timeToNibble > 0) {
				timeToNibble -= Time.deltaTime;
			}
		
			if (timeToNibble <= 0) {
				nibble();
			}
		}
		
		// если начинается клев
		if (isNibble ) {
			
			// начать клевать
			//поочереди нажать на нужные клавиши
		 	GameObject bobber = GameObject.Find("bobber");
		  	bobber.animation.Play("bobberShakes"); 
		}
		
		if (isNibble) {
			if (timeToPress > 0) {
				timeToPress -=Time.deltaTime;
				
				if (Input.GetKeyUp(key))
				{// нажал нужную клавишу - продолжить клев
					// A correct press sets fishingBegins while timeToNibble is still at or below
					// zero, so nibble runs on the next frame with a new key, 3 fresh seconds and
					// truePressed incremented.
					fishingBegins=true;
				}
			}
			else
			{
				// Time ran out: the same teardown as a reel-in, except the bobber is hidden
				// directly and lose is set.
				turnOnOff();
			
				GameObject rodAnim = GameObject.Find("Rod");
				GameObject constructorAnim = GameObject.Find("Constructor");
				
				GameObject go =GameObject.Find("bobber");
 				MeshRenderer sr = go.GetComponent<MeshRenderer>(); 
				sr.enabled=false;
				
				
			   	constructorAnim.animation.Stop("waiting");
				constructorAnim.animation.CrossFade("waitingWithRod");
				rodAnim.animation.CrossFade("RodIdle");
			
				isInHands = false;
				isFishing = false;
				fishingBegins = false;
				isNibble = false;
				lose=true;
			}
			
		}
	
	}
	
	/// <summary>
	/// Flips rather than sets every flag and enabled state, so two calls undo each other and
	/// callers must alternate them. It moves input from the walking controller, player camera and
	/// IWantToSeat to the fishing camera, and back again. GameObject.Find returns null for a
	/// missing object, which ends in a NullReferenceException here.
	/// </summary>
	void turnOnOff() {
		
		// флаг руды в руках( присутвия в режиме рибальства)
		isFishing = !isFishing;
	
		GameObject constructor;
		GameObject fps;
		GameObject fishCamera;
		GameObject playerCamera;
		
		constructor = GameObject.Find("Constructor");
		fps = GameObject.Find("First Person Controller");
		fishCamera=GameObject.Find("Fishing camera");
		playerCamera = GameObject.Find("Main Camera");
		
		// включить/выключить анимацию 
		PlayerAnimation anim = constructor.GetComponent<PlayerAnimation>();
		
		// включить/выключить капсулу
		IWantToSeat iwant = fps.GetComponent<IWantToSeat>();
		MonoBehaviour motor= fps.GetComponent("CharacterMotor") as MonoBehaviour;
		MonoBehaviour controller= fps.GetComponent("FPSInputController") as MonoBehaviour;
		
		// камера игрока
		MouseLook mouse = playerCamera.GetComponent<MouseLook>();
		Camera camera=playerCamera.GetComponent<Camera>();
		
		// выключить/включить компоненты которые следят за камерой
		anim.enabled=!anim.enabled; 
		iwant.enabled = !iwant.enabled;
		motor.enabled=!motor.enabled;
		controller.enabled=!controller.enabled;
		// управление камеры игрока
		mouse.enabled=!mouse.enabled;
		camera.enabled=!camera.enabled;
		
		mouse = fps.GetComponent<MouseLook>();
		mouse.enabled=!mouse.enabled;
		
		// включить/выключить камеру для рибалкі затяг  mouselook
		 mouse = fishCamera.GetComponent<MouseLook>();
		 camera=fishCamera.GetComponent<Camera>();
		mouse.enabled=!mouse.enabled;
		camera.enabled=!camera.enabled;
		
		// флаг окончания установки
		fishingBegins=!fishingBegins;

	}
	
	/// <summary>
	/// Sets the world height to 12 first, then local x and z, keeping the local y that the world
	/// move produced.
	/// </summary>
	void bobbersPlace() {
		GameObject bobber = GameObject.Find("bobber");
		bobber.transform.position = new Vector3(bobber.transform.position.x, 12, bobber.transform.position.z);
		bobber.transform.localPosition = new Vector3(-1, bobber.transform.localPosition.y, 7.5f);		
	}
	
	/// <summary>
	/// NextDouble gives [0, 1); scaled by 10 and shifted by 1 the delay is in [1, 11) seconds, e.g.
	/// 0.35 gives 4.5.
	/// </summary>
	void SetTime() {
		System.Random rand = new System.Random();
		timeToNibble = rand.NextDouble();
		timeToNibble *= 10;
		timeToNibble += 1;
	}
	
	/// <summary>
	/// Gives 3 seconds to press a key chosen by quarter of a 0–100 draw, e.g. 62.4 lands in [50,
	/// 75) and picks S. On the sixth call since the cast truePressed reaches 5, and fishing is torn
	/// down with win set.
	/// </summary>
	void nibble() {
		isNibble = true;
		fishingBegins=false;
		timeToPress=3;

		System.Random rand = new System.Random();
		double chance = rand.NextDouble();
		chance *= 100;
		if (chance > 0 && chance < 25) { key = KeyCode.W;}
		if (chance >= 25 && chance < 50) { key = KeyCode.A;}
		if (chance >= 50 && chance < 75) { key = KeyCode.S;}
		if (chance >= 75 && chance <= 100) { key = KeyCode.D;}
		
		truePressed++;

		if(truePressed==5)
		{ // вернуть все на место и сбросить переменные
							
			turnOnOff();
			
			GameObject rodAnim = GameObject.Find("Rod");
			GameObject constructorAnim = GameObject.Find("Constructor");
				
			GameObject go = GameObject.Find("bobber");
 			MeshRenderer sr = go.GetComponent<MeshRenderer>(); 
			sr.enabled=false;
				
			constructorAnim.animation.Stop("waiting");
			constructorAnim.animation.Play("waitingWithRod"); 
			//восстановить предишнюю анимацию удочки
			 rodAnim.animation.CrossFade("RodIdle");
			
			
			isInHands = false;
			isFishing = false;
			fishingBegins = false;
			isNibble = false;
			win=true;						
		}			
	}
	
	void OnGUI()
	{
		if (isNibble)
		{
			GUIStyle style = new GUIStyle();
		 	style.fontSize = 70;
		 	style.normal.textColor = Color.yellow;
		 	GUI.Label(new Rect(350,350,200,100),key.ToString(),style);
		}
		if (win)
		{
		 	GUIStyle style = new GUIStyle();
		 	style.fontSize = 70;
		 	style.normal.textColor = Color.yellow;
		 	GUI.Label(new Rect(350,350,200,100),"ВЫ ПОБЕДИЛИ!",style);
		 
		}
		
		if (lose)
		{
		 	GUIStyle style = new GUIStyle();
		 	style.fontSize = 70;
		 	style.normal.textColor = Color.yellow;
		 	GUI.Label(new Rect(350,350,200,100),"ВЫ ПРОИГРАЛИ",style);
		 
		}
	}
		
	/// <summary>
	/// Sets the renderers off rather than flipping them, so calling this every frame while a key is
	/// held keeps them off.
	/// </summary>
	void moveOutRod() {
		GameObject go;
		isInHands = false;
		go = GameObject.Find("rod1");
			
		MeshRenderer sr = go.GetComponent<MeshRenderer>(); 
		sr.enabled=false;
		go = GameObject.Find("rod2");
		sr = go.GetComponent<MeshRenderer>(); 
		sr.enabled=false;
		go = GameObject.Find("thread");
		sr = go.GetComponent<MeshRenderer>(); 
		sr.enabled=false;
	}

}
