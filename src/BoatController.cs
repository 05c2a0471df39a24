using UnityEngine;

/// <summary>
/// Moves this object along Navigator's forward axis with W and S and turns it around Y with A and
/// D. It also drives the matching rowing clips on Constructor and boat.
/// </summary>
public class BoatController : MonoBehaviour
{

	//GameObjects
	private GameObject navigator;
	private GameObject body;
	private GameObject boat;

	//Float variables
	private float speed;
	private float backSpeed;

	// Use this for initialization
	void Start () {
	
		//Navigator
		navigator = GameObject.Find("Navigator");
	
		//Body
		body = GameObject.Find("Constructor");
	
		//Boat
		boat = GameObject.Find("boat");
	
		//.................................
		//Layers
		//Body
		body.animation["RowRight"].weight = 1;
		body.animation["RowLeft"].weight = 1;
		body.animation["RowForward"].weight = 1;
	
		//boat
		boat.animation["paddleRowLeft"].weight = 1;
		boat.animation["paddleRowRight"].weight = 1;
		boat.animation["paddleRowForward"].weight = 1;
	
		//Body
		body.animation["RowRight"].layer = 1;
		// Layer 1 makes the rowing clips take precedence over clips left on the default layer 0
		// whenever both play.
		body.animation["RowLeft"].layer = 1;
		body.animation["RowForward"].layer = 1;
	
		//Boat
		boat.animation["paddleRowLeft"].layer = 1;
		boat.animation["paddleRowRight"].layer = 1;
		boat.animation["paddleRowForward"].layer = 1;
	
		//Floats
		speed = 0;
		backSpeed = 0;
	}
	
	// Update is called once per frame
	void Update () {
	
		//..............................................................
		//Движение вперед
	
	//Если нажата W
		if(Input.GetKey(KeyCode.W))
		{
			//Анимация грести вперед
			body.animation.Stop("SeatingWithPaddle");	//выключаем на время
		
			body.animation["RowForward"].speed = 1.0f;	//скорость анимации
			boat.animation["paddleRowForward"].speed = 1.0f;
		
			//Анимация движения
			body.animation.CrossFade("RowForward");		//проигрываем основную и
			boat.animation.CrossFade("paddleRowForward");	
		
			//Движение вперед
			speed = 2;					//скорость движения
			transform.position += navigator.transform.forward*speed*Time.deltaTime;	
		}
	
	//Если отпущена W
		if(!Input.GetKey(KeyCode.W))
		{
			//Анимация сидеть
			if(!Input.GetKey(KeyCode.S))
				body.animation.CrossFade("SeatingWithPaddle");
			
			//Движение вперед
			if(speed>0)//постепенное сбавление скорости
			{
				// The decay is per frame, not per second. From 2, it takes 100 frames of 0.02 to
				// reach zero, so the glide is shorter in time at higher frame rates.
				speed -= 0.02f;
				transform.position += navigator.transform.forward*speed*Time.deltaTime;
			}
		}
	
		//..............................................................
		//Движение назад
	
		//Если нажата S
		if(Input.GetKey(KeyCode.S))
		{
			//Анимация грести наоборот
			body.animation["RowForward"].speed = -1.0f;
			boat.animation["paddleRowForward"].speed = -1.0f;
		
			// A clip played at speed -1 runs from its end toward 0, so its time is set to the clip
			// length.
			body.animation["RowForward"].time = body.animation["RowForward"].length;
			boat.animation["paddleRowForward"].time = boat.animation["paddleRowForward"].length;
		
			body.animation.CrossFade("RowForward");		//проигрываем основную
			boat.animation.CrossFade("paddleRowForward");	
		
			//Движение назад
			backSpeed = 2;					//скорость движения
			transform.position -= navigator.transform.forward*backSpeed*Time.deltaTime;	
		}
	
		//Если отпущена S
		if(!Input.GetKey(KeyCode.S))
		{
			//Анимация сидеть
			body.animation.CrossFade("SeatingWithPaddle");
			
			//Движение назад
			if(backSpeed>0)		//постепенное сбавление скорости
			{
				backSpeed -= 0.02f;
				transform.position -= navigator.transform.forward*backSpeed*Time.deltaTime;
			}
		}
		
		//............................................................
		//Поворот
	
		//Влево
		if(Input.GetKey(KeyCode.A))
		{
			//Анимация грести
			boat.animation.CrossFade("paddleRightIdle");
			// Play starts the turning clips without stopping the forward clip, which shares layer
			// 1.
			body.animation.Play("RowLeft");
			boat.animation.Play("paddleRowLeft");
		
			// The Lerp moves toward a rotation 8 degrees away, using deltaTime as the factor. At
			// 60 fps each frame turns about 8/60 ≈ 0.13 degrees, roughly 8 degrees per second.
			Quaternion rotation = Quaternion.Euler(0, transform.rotation.eulerAngles.y-8, 0); 
			transform.rotation = Quaternion.Lerp(transform.rotation, rotation, Time.deltaTime);
		
		}
		
		//Вправо
		if(Input.GetKey(KeyCode.D))
		{
			//Анимация грести
			boat.animation.CrossFade("paddleLeftIdle");
			body.animation.Play("RowRight");
			boat.animation.Play("paddleRowRight");
			
			Quaternion rotation = Quaternion.Euler(0, transform.rotation.eulerAngles.y+8, 0); 
			transform.rotation = Quaternion.Lerp(transform.rotation, rotation, Time.deltaTime);
			
			
		}
	}
}
