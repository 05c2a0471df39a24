/*
 * Lets the player sit in a boat and stand up with F, but only when a short downward ray hits one
 * of boat0 to boat3. sit and standUp run the same helpers in opposite order. Each helper toggles
 * or offsets state according to isSeat, so sitting and standing must alternate. Sitting places the
 * player on the seat, swaps walking controls for the boat camera and BoatController, lowers the
 * body model and parents the player to the boat.
 */
using UnityEngine;

public class IWantToSeat : MonoBehaviour
{
	/// <summary>
	/// Radio and Menu read this to tell whether the player is in the boat.
	/// </summary>
	public bool isSeat;
	float dist = 3f;
	
	void Start ()
	{
	}
	
	void Update ()
	{
		// The ray points straight down for dist (3 units), so the player must be on or just above
		// a boat part.
		Ray ray =new Ray (transform.position,Vector3.down);
		RaycastHit hit;
		if (Input.GetKeyUp(KeyCode.F))
		{
			if (Physics.Raycast(ray,out hit,dist))
			{
				if ((hit.collider.name == "boat0") || (hit.collider.name == "boat1") ||
			 	   (hit.collider.name == "boat2") || (hit.collider.name == "boat3"))
				{
					if (isSeat==false)
					{
		 				sit();
					}
					else
					{
		 				standUp();
					}
				}
			}
	   	}
	 }
	
	void sit ()
	{
		// isSeat is flipped first so every helper below sees the new state.
		isSeat=!isSeat;
		// поместить на место где можно сесть
		beOnPlace ();
		
		// изменение камер и скриптов
		turnOn ();
		
		// сменить анимацию
		animationPlaying ();
		
		// опустить на сиденье
		sitDownPlease ();
		
		// присоединить к лодке для корректного управления
		together ();
	
	}
	
	void standUp ()
	{
		// together runs first here: it unparents the player and lifts it 2 units above the boat,
		// so the final beOnPlace does nothing with isSeat already false.
		isSeat=!isSeat;
		
		// отсоединить от лодки
		together ();
		
		// поднять с сиденья
		sitDownPlease ();
		
		// убрать анимацію сідання
		animationPlaying ();
		
		// повернуть камеры и скрипты
		turnOff ();
		// вернуться на место
		beOnPlace ();
	}
	
	
	
	/// <summary>
	/// Acts only when seated. It puts the player 1 unit above boat3, then turns it to face 180
	/// degrees from the yaw of the boat object, dropping pitch and roll.
	/// </summary>
	void beOnPlace ()
	{
		float x;
	    float y;
	    float z;
		GameObject boat = GameObject.Find("boat3");
		
		// хардкод
		
		x = boat.transform.position.x;
	    y = boat.transform.position.y;
		z = boat.transform.position.z;		
		
		if (isSeat)
		{
			transform.position = new Vector3 (x,y+1,z);	
			
			// поворот чтоб мог управлять лодкой
			boat= GameObject.Find("boat");
			Vector3 rot = boat.transform.rotation.eulerAngles;
			transform.rotation = Quaternion.Euler (0,rot.y+180,0);
		}	
		
	} 
	
	/// <summary>
	/// Flips cameras, MouseLook, SeatInTheBoat, PlayerAnimation, the walking controller, Fishing,
	/// the paddle and splash renderers and BoatController. turnOff flips exactly the same set, so
	/// the pair restores the scene only when they alternate.
	/// </summary>
	void turnOn ()
	{
		// включение главной камеры
		GameObject go = GameObject.Find("Main Camera");
		Camera camera=go.GetComponent<Camera>();
		MouseLook ml = go.GetComponent<MouseLook>();
		SeatInTheBoat sb = go.GetComponent<SeatInTheBoat>();
		
		sb.enabled=!sb.enabled;
		ml.enabled=!ml.enabled;
		camera.enabled=!camera.enabled;
		
		// включение второй камеры
		go = GameObject.Find("Second camera");
		camera=go.GetComponent<Camera>();
		ml = go.GetComponent<MouseLook>();
		
		ml.enabled=!ml.enabled;
		camera.enabled=!camera.enabled;

		// выков PlayerAnimation
		go = GameObject.Find("Constructor");
		PlayerAnimation anim = go.GetComponent<PlayerAnimation>(); 
		anim.enabled = !anim.enabled;
		
		// выключение CharectorMotor & FPSInputController && MouseLook && skpt capsuli
		go = GameObject.Find("First Person Controller");
		MonoBehaviour mo= go.GetComponent("FPSInputController") as MonoBehaviour;
		mo.enabled=!mo.enabled;
		mo= go.GetComponent("CharacterMotor") as MonoBehaviour;
		mo.enabled=!mo.enabled;
		ml = go.GetComponent<MouseLook>();
		ml.enabled = !ml.enabled;
		Fishing fis = go.GetComponent<Fishing>();
		fis.enabled = !fis.enabled;
		
		// выключить/включить лопатки
		go = GameObject.Find("paddleL");
		MeshRenderer mr = go.GetComponent<MeshRenderer>(); 
		mr.enabled =!mr.enabled;
		go = GameObject.Find("paddleR");
		mr = go.GetComponent<MeshRenderer>(); 
		mr.enabled  =!mr.enabled;
		// выключить/включить брызги
		go = GameObject.Find("pdL");
		mr = go.GetComponent<MeshRenderer>(); 
		mr.enabled  =!mr.enabled;
		go = GameObject.Find("pdR");
		mr = go.GetComponent<MeshRenderer>(); 
		mr.enabled  =!mr.enabled;
		
		// включить управление лодкой
		go = GameObject.Find("boat");
		BoatController bc = go.GetComponent<BoatController>(); 
		bc.enabled = !bc.enabled;

	}
	
	/// <summary>
	/// Flips the same components as turnOn, in the opposite order.
	/// </summary>
	void turnOff ()
	{

		GameObject go = GameObject.Find("boat");
		BoatController bc = go.GetComponent<BoatController>(); 
		bc.enabled = !bc.enabled;
		// выключить/включить брызги
		go = GameObject.Find("pdR");
		MeshRenderer mr = go.GetComponent<MeshRenderer>(); 
		mr.enabled  =!mr.enabled;
		go = GameObject.Find("pdL");
		mr = go.GetComponent<MeshRenderer>(); 
		mr.enabled  =!mr.enabled;
		// выключить/включить лопатки
		go = GameObject.Find("paddleR");
		mr = go.GetComponent<MeshRenderer>(); 
		mr.enabled  =!mr.enabled;
		go = GameObject.Find("paddleL");
		mr = go.GetComponent<MeshRenderer>(); 
		mr.enabled =!mr.enabled;
		
		// выключение CharectorMotor & FPSInputController && MouseLook && skpt capsuli
		go = GameObject.Find("First Person Controller");
		MouseLook ml = go.GetComponent<MouseLook>();
		ml.enabled = !ml.enabled;
		MonoBehaviour mo= go.GetComponent("CharacterMotor") as MonoBehaviour;
		mo.enabled=!mo.enabled;
		mo= go.GetComponent("FPSInputController") as MonoBehaviour;
		mo.enabled=!mo.enabled;
		Fishing fis = go.GetComponent<Fishing>();
		fis.enabled = !fis.enabled;
		
		// выключки PlayerAnimation
		go = GameObject.Find("Constructor");
		PlayerAnimation anim = go.GetComponent<PlayerAnimation>(); 
		anim.enabled = !anim.enabled;
		
		// выключение второй камеры
		go = GameObject.Find("Second camera");
		Camera camera=go.GetComponent<Camera>();
		ml = go.GetComponent<MouseLook>();
		
		ml.enabled=!ml.enabled;
		camera.enabled=!camera.enabled;

		// выключение главной камеры
		go = GameObject.Find("Main Camera");
		camera=go.GetComponent<Camera>();
		ml = go.GetComponent<MouseLook>();
		SeatInTheBoat sb = go.GetComponent<SeatInTheBoat>();
		
		sb.enabled=!sb.enabled;
		ml.enabled=!ml.enabled;
		camera.enabled=!camera.enabled;
		
	}
	
	/// <summary>
	/// Chooses the seated paddling pose or the standing idle from isSeat, stopping the other clip
	/// first.
	/// </summary>
	void animationPlaying ()
	{
		GameObject go = GameObject.Find("Constructor");
		if (isSeat==true)
		{
		 	 go.animation.Stop("waiting");
			 go.animation.Play("SeatingWithPaddle"); 	
		}
		else
		{
			 go.animation.Stop("SeatingWithPaddle");
			 go.animation.Play("waiting"); 	
		}
		
	}
	
	/// <summary>
	/// The offsets are relative, so they cancel only when sit and stand alternate. For example, a
	/// local y of 0 becomes -0.995 when seated and 0 again on standing.
	/// </summary>
	void sitDownPlease ()
	{
		GameObject go = GameObject.Find("Constructor");
		if (isSeat==true)
		{
			
			go.transform.localPosition =new Vector3(go.transform.localPosition.x-0.1f,go.transform.localPosition.y-0.995f,
		 				go.transform.localPosition.z-0.45f) ;
		}
	  	else 
		{
			
			go.transform.localPosition =new Vector3(go.transform.localPosition.x+0.1f,go.transform.localPosition.y+0.995f,
		 				go.transform.localPosition.z+0.45f) ;
		}
	}
	
	/// <summary>
	/// With no parent the player is attached to the boat so it moves with it; otherwise it is
	/// detached and placed 2 units above the boat.
	/// </summary>
	void together ()
	{
		// сесть в лодку! можно на руки или же иается корректное управление
		
		GameObject go = GameObject.Find("boat");
		
		if (transform.parent==null)
		{
			 transform.parent=go.transform;
		}
		else {
			 transform.parent=null;
			 transform.position = new Vector3(go.transform.position.x,go.transform.position.y+2,go.transform.position.z);
		}
	}
	
}
