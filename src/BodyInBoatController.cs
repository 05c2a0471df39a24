using UnityEngine;

/// <summary>
/// Repeats BoatController's W/S movement for this object, with the same speed of 2 and the same
/// 0.02-per-frame decay. During A/D turns it becomes a child of boat and follows the boat's
/// rotation instead.
/// </summary>
public class BodyInBoatController : MonoBehaviour
{

	//GameObjects
	private GameObject navigator;

	//Float variables
	private float speed;
	private float backSpeed;

	// Use this for initialization
	void Start () {
	
		//Navigator
		navigator = GameObject.Find("Navigator");
	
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
			//Движение вперед
			speed = 2;					//скорость движения
			transform.position += navigator.transform.forward*speed*Time.deltaTime;	
		}
	
		//Если отпущена W
		if(!Input.GetKey(KeyCode.W) && speed > 0)
		{
			//Постепенное сбавление скорости
			speed -= 0.02f;
			transform.position += navigator.transform.forward*speed*Time.deltaTime;
		
		}
	
		//..............................................................
		//Движение назад
	
		//Если нажата S
		if(Input.GetKey(KeyCode.S))
		{
			//Движение назад
			backSpeed = 2;					//скорость движения
			transform.position -= navigator.transform.forward*backSpeed*Time.deltaTime;	
		}
	
		//Если отпущена S
		if(!Input.GetKey(KeyCode.S) && backSpeed > 0)
		{
			//Постепенное сбавление скорости
			backSpeed -= 0.02f;
			transform.position -= navigator.transform.forward*backSpeed*Time.deltaTime;
			
		}
		
		//....................................................
		//Если нажата A
		if(Input.GetKey(KeyCode.A))
		{
			//становится дочерним обьектом
			GameObject boat = GameObject.Find("boat");
			// This reparents every frame the key is held. Releasing either A or D detaches the
			// object even if the other key is still down, and the next frame's GetKey reattaches
			// it.
			transform.parent = boat.transform; 
		}
		
		//если отпущена A
		if(Input.GetKeyUp(KeyCode.A))
		{
			//покидает лодку
			transform.parent = null;
		}
		
		//....................................................
		//Если нажата D
		if(Input.GetKey(KeyCode.D))
		{
			//становится дочерним обьектом
			GameObject boat = GameObject.Find("boat");
			transform.parent = boat.transform; 
		}
		
		//если отпущена D
		if(Input.GetKeyUp(KeyCode.D))
		{
			//покидает лодку
			transform.parent = null;
		}
	}
}
