using UnityEngine;
using System;

/// <summary>
/// Fishing session toggled by E. The bite timer sets isBite, and from then on the target alternates
/// between moving and idle each time targetTimer stops. Before the first bite both of those flags
/// are false, so the timer check does nothing. Space reels only while the target is idle, and
/// W/A/S/D steer the rod only during a bite and while not reeling.
/// </summary>
public class Fishing : MonoBehaviour
{

	/// GameObjects
	private GameObject rod;
	private GameObject body;
	private GameObject bobber;
	private GameObject target;
	private GameObject container;
	private GameObject navigator;
	private GameObject coil;
	private GameObject twister;
	
	/// scripts
	SimpleTimer timer;									//таймер
	SimpleTimer targetTimer;							//таймер для перемещения тунца
	RandomMoving randomMoving;							//скрипт для перемещения тунца
	ShowTheScores scores;								//скрипт для набранных очков
	
	
	///BOOLS
	public bool isFishing;								//флаг рыбачит ли рыбак
	public bool catched;								//флаг поймал или нет						
	public bool isTargetIdle;							//флаг стоит ли тунец											
	private bool isBite;								//флаг началось ли "клевание"
	/// <summary>
	/// Lets the first targetMoving run only once per session; fishingEnd sets it back to true.
	/// </summary>
	private bool once;									//первый запуск клевания
	private bool isTargetMoving;						//флаг двигается ли тунец
	private bool isTwisting;							//флаг крутится ли катушка
	private bool showTheText;							//флаг показывать ли надпись об очках
	
	/// FLOATS
	private double fishWeight;							//вес пойманной рыбы
	
	///COLORS
	public Color good;									//цвет идеального совпадения
	public Color bad;									//цвет плохого совпадения
	public Color idle;									//цвет при стоянии на месте
	
	/// KEYS
	public KeyCode lastKey;								//последнее нажатое направление
	
	/// VECTORS
	private Vector3 startCoil;							// старт rotation для катушки
	/// <summary>
	/// Captured once in Start and restored by fishingEnd, so the coil returns to its pre-fishing
	/// local rotation.
	/// </summary>
	private Quaternion coilBeforeFishing;				// старт localrotation для катушки
	
	// Use this for initialization
	void Start () 	//инициализация
	{
		//...............................
		//Инициализация GameObj
		rod = GameObject.Find("Rod");
		body = GameObject.Find("Constructor");
		bobber = GameObject.Find("bobber");
		target = GameObject.Find("target");
		container = GameObject.Find("RodContainer");
		navigator = GameObject.Find("RodNavigator");
		coil = GameObject.Find("rod2");
		twister = GameObject.Find("twister");
		
		//...............................
		//получение таймера
		timer = GetComponent<SimpleTimer>();
		targetTimer = target.GetComponent<SimpleTimer>();
		randomMoving = target.GetComponent<RandomMoving>();
		scores = GetComponent<ShowTheScores>();
		
		//...............................
		//Инициализация bool
		isFishing = false;					//не рыбачит
		isBite = false;						//еще не клюет
		once = true;						//одноразовый старт клевка
		isTargetMoving = false;				//не двигается
		isTargetIdle = false;				//стоит ли
		isTwisting = false;					//не нажал пробел
		catched = false;					//изначально не поймал
		showTheText = false;				//надпись не видна
		
		//...............................
		//Инициализация float
		fishWeight = 0;						//вес
		
		//...............................
		//Инициализация векторов
		startCoil = twister.transform.rotation.eulerAngles;	//вращение коушки
		coilBeforeFishing = twister.transform.localRotation;		//локальное вращекние коушки
		
	}
	
	/// game loop
	void Update () {
		//...............................
		//ВКЛ и ВЫКЛ рыбалку нажатием кнопки Е
		if(Input.GetKeyUp(KeyCode.E))
		{
			// Toggles on key release. Because fishingStart and fishingEnd always alternate here,
			// the toggling helpers they share stay in step.
			if(!isFishing)
				fishingStart();		//начало рыбалки
			else
				fishingEnd();		//конец рыбалки
		}
		//...............................
		//движение в одну сторону
		if(Input.GetKey(KeyCode.W) && isFishing && !isTwisting && isBite)
		{
			// While steering, twister is a child of rod so it follows the rod. On key up it goes
			// back under this object.
			twister.transform.parent = rod.transform;
			handsOnRod(true);
			moveTheRod("up");
			lastKey = KeyCode.W;
			
		}
		//отпустили
		if(Input.GetKeyUp(KeyCode.W))
		{
			// base.transform is this component's own transform.
			twister.transform.parent = base.transform;
		}
		
		//движение в проитвоположную сторону
		if(Input.GetKey(KeyCode.S) && isFishing && !isTwisting && isBite)
		{
			twister.transform.parent = rod.transform;
			handsOnRod(true);
			moveTheRod("down");
			lastKey = KeyCode.S;
		}
		//отпустили
		if(Input.GetKeyUp(KeyCode.S))
		{
			twister.transform.parent = base.transform;
		}
		
		//движение в одну сторону
		if(Input.GetKey(KeyCode.A) && isFishing && !isTwisting && isBite)
		{
			twister.transform.parent = rod.transform;
			handsOnRod(true);
			moveTheRod("left");
			lastKey = KeyCode.A;
		}
		//отпустили
		if(Input.GetKeyUp(KeyCode.A))
		{
			twister.transform.parent = base.transform;
		}
		
		//движение в проитвоположную сторону
		if(Input.GetKey(KeyCode.D) && isFishing && !isTwisting && isBite)
		{
			twister.transform.parent = rod.transform;
			handsOnRod(true);
			moveTheRod("right");
			lastKey = KeyCode.D;
		}
		//отпустили
		if(Input.GetKeyUp(KeyCode.D))
		{
			twister.transform.parent = base.transform;
		}
		//...............................
		//крутим катушку
		if(Input.GetKey(KeyCode.Space))
		{
			// Reeling needs an idle target. Setting isTwisting blocks the W/A/S/D steering
			// branches until Space is released.
			if(isFishing && isTargetIdle)	//если стоит
			{
				isTwisting = true;					//крутим катушку
				twistingTheCoil(true);			//крутим катушку
				bobber.animation.Stop("bobberShakes");	//останавливаем анимацию с кондовым
				
			}
		}
		//отпускаем катушку
		if(Input.GetKeyUp(KeyCode.Space) && isFishing)
		{
			twistingTheCoil(false);
			isTwisting = false;
			bobber.animation.Play("bobberIdle");
		}
		//...............................
		//Если рыбачим
		if(isFishing)
		{
			//начинается клюнуло
			biteStarted();			//начинается
		}
		//...............................
		//Если таймер сработал
		if(targetTimer.stopped)
		{
			//Переключаем состояние
			if(isTargetIdle)
				targetMoving();
			else if(isTargetMoving)
				targetIdle();
		}
		//...............................
		//Инфо о рыбе
		fishInfo();
	}
	//-------------------------------------------------------
	//---------------------этап начала рыбалки---------------
	
	//начало рыбалки
	void fishingStart()
	{
		catched = false;				//еще не поймал
		
		isFishing = true;				//рыбачит
		
		renderRod();					//выкл render
		turnOnOff();					//выкл скрипты
		Places();						//спавн и обнуление
		targetsPlace();					//починить позицию тунца
		// renderRod, turnOnOff and OnOffParents flip state instead of setting it, so they must run
		// exactly once in fishingStart and once in fishingEnd. The bite timer restarted below
		// waits GetRandom(10,1), a value in [1, 11).
		OnOffParents();					//выкл links(fishing mash)
		
		//запускаем таймер клевка
		timer.restart(GetRandom(10,1));
		//проигрывание анимации
		body.animation.Stop("waiting");
		rod.animation.Stop("RodIdle");
		body.animation.Play("throwTheRod");
		rod.animation.Play("rodThrowing");
	}
	//-------------------------------------------------------
	//---------------------этап конца рыбалки----------------
	//конец рыбалки
	public void fishingEnd()
	{
		if(catched)
		{
			twistingTheCoil(false);
			isTwisting = false;
			bobber.animation.Play("bobberIdle");
		}
		
		randomMoving.canMoving = false;	//тунец не может двигаться и выключен
		
		isFishing = false;				//не рыбачит
		isBite = false;					//не клюет
		once = true;					//для перезапуска
		isTargetIdle = false;			//не стоит
		isTargetMoving = false;			//не двигается
		
		OnOffTarget(false);				//тунец не виден
		handsOnRod(false);				//руки отцепились от удочки
		renderRod();					//вкл render
		turnOnOff();					//вкл скрипты
		targetsPlace();					//делает видимым тунца и меняет его позицию
		OnOffParents();					//вкл links(fishing mash)
		
		timer.stop();					//таймер закончен
		
		//идет анимация
		rod.animation.Stop("rodThrowing");	//убираем кол-во
		body.animation.Stop("throwTheRod");	//анимацию бросания удочки
		bobber.animation.Stop("bobberShakes");	//анимация бультыхания поплавка
		
		bobber.animation.Play("bobberIdle");	//анимация ожидания
		body.animation.Play("waiting");
		rod.animation.Play("RodIdle");		//поплавок рядом
		
		twister.transform.parent = base.transform;	//пересадка коушки
		twister.transform.localPosition = new Vector3(-0.09652014f,0.3874311f,0.7637444f);	//уст изначальной локальной позиции катушки
		twister.transform.localRotation = coilBeforeFishing;	//локальное вращение катушки
		
		lastKey = KeyCode.None;			//последне нажатая клавиша = 0
		
		//подсчет очков
		if(catched)
		{
			// A weight in [5, 8). For example, 6.237 gives Convert.ToInt32(623.7) = 624 points.
			// Convert rounds to nearest, and exact halves go to the even integer.
			fishWeight = GetRandom(3,5);
			scores.scores += Convert.ToInt32(fishWeight*100);
			scores.writeScores();	//запись
			
			showTheFish();				//показ рыбы
		}
	}
	//показ рыбы
	void showTheFish()
	{
		body.animation.Stop("waiting");			//убираем анимацию с ожиданием
		body.animation.Play("showTheFish");		//ставим свою
		// waiting starts only after showTheFish ends. fishInfo keys the score text to
		// IsPlaying("showTheFish"), so the text shows only during that clip.
		body.animation.PlayQueued("waiting");	//после ставим ожидание
	}
	//определение играется ли анимация showTheFish
	void fishInfo()
	{
		if(body.animation.IsPlaying("showTheFish"))
		{
			showTheText = true;					//показываем надпись
		}
		else
		{
			showTheText = false;				//не показываем
		}
	}
	//рендер
	void renderRod()
	{
		//нитка
		MeshRenderer rend = GameObject.Find("thread").GetComponent<MeshRenderer>();
		// Each renderer is inverted, so calling this twice restores the original visibility.
		rend.enabled = !rend.enabled;
		
		//удочка
		rend = GameObject.Find("rod1").GetComponent<MeshRenderer>();
		rend.enabled = !rend.enabled;
		
		//катушка
		rend = GameObject.Find("rod2").GetComponent<MeshRenderer>();
		rend.enabled = !rend.enabled;
		
		//поплавок
		rend = GameObject.Find("bobber").GetComponent<MeshRenderer>();
		rend.enabled = !rend.enabled;
		
		//рычаг
		rend = GameObject.Find("lever").GetComponent<MeshRenderer>();
		rend.enabled = !rend.enabled;	
	}
	//выключаем скрипты
	void turnOnOff()
	{
		//обьекты
		GameObject constructor = GameObject.Find("Constructor");
		GameObject fps = GameObject.Find("First Person Controller");
		GameObject fishCamera = GameObject.Find("Fishing camera");
		GameObject playerCamera = GameObject.Find("Main Camera");
		
		//скрипты
		PlayerAnimation anim = constructor.GetComponent<PlayerAnimation>();
		IWantToSeat seat = fps.GetComponent<IWantToSeat>();
		// These components are looked up by type name and cast with as, which yields null if the
		// found component is not a MonoBehaviour.
		MonoBehaviour motor = fps.GetComponent("CharacterMotor") as MonoBehaviour;
		MonoBehaviour controller = fps.GetComponent("FPSInputController") as MonoBehaviour;
		MouseLook look = playerCamera.GetComponent<MouseLook>();
		Camera camera = playerCamera.GetComponent<Camera>();
				
		//bool
		anim.enabled = !anim.enabled;
		seat.enabled = !seat.enabled;
		motor.enabled = !motor.enabled;
		controller.enabled = !controller.enabled;
		look.enabled = !look.enabled;
		// Both cameras and their MouseLook scripts are flipped together. Only one camera renders
		// if they start in opposite states.
		camera.enabled = !camera.enabled;
			
		//для look
		look = fps.GetComponent<MouseLook>();
		look.enabled = !look.enabled;
			
		//для камеры рыбалки
		look = fishCamera.GetComponent<MouseLook>();
		camera = fishCamera.GetComponent<Camera>();
		look.enabled = !look.enabled;
		camera.enabled = !camera.enabled;
	}
		
	//рандом
	public double GetRandom(int multiplication, int addition)
	{
		// NextDouble is in [0, 1), so the result is in [addition, addition + multiplication).
		System.Random rnd = new System.Random();
		return rnd.NextDouble()*multiplication+addition;
	}
	
	//изначальный обнуляющий спавнер
	void Places()
	{
		//обьекты
		GameObject bobberPos = GameObject.Find("bobberContainer");			//контейнер с поплавком
		GameObject getPos = GameObject.Find("getFishArea");					//тут ловит рыба
		
		//спавн поплавка
		bobberPos.transform.position = new Vector3(bobberPos.transform.position.x,12,bobberPos.transform.position.z);	
		// The world height is fixed at 12 first, then local x and z are set, keeping the local y
		// that results from that height.
		bobberPos.transform.localPosition = new Vector3(-1f,bobberPos.transform.localPosition.y,7.5f);	//уст позиции
		//спавн места ловли
		getPos.transform.position = new Vector3(getPos.transform.position.x,12,getPos.transform.position.z);
		target.transform.localPosition = new Vector3(-0.301f,0.786f,1.53f);		//уст позиции
		navigator.transform.localPosition = new Vector3(-0.339f,1.049f,1.646f);
	}
	//выкл/вкл видимость тунца
	void OnOffTarget(bool flag)
	{
		//рендер
		MeshRenderer rend = target.GetComponent<MeshRenderer>();
		rend.enabled = flag;
	}
	//позиция тунца сбрасывается
	void targetsPlace()
	{
		target.transform.localPosition = new Vector3(-0.301f,0.786f,1.53f);
	}
	//вращение катушки
	void twistingTheCoil(bool flag)
	{
		
		if(flag)
		{
			GameObject hander = GameObject.Find("hander");
			GameObject lever = GameObject.Find("lever");
			
			// The coil is parented to twister only for this step so that twister's rotation
			// carries it along. It is then returned to rod below, so the order matters.
			coil.transform.parent = twister.transform;	//временно становится дочерним обьектом twister
			
			//становится лишь дочерним для hander
			GameObject.Find("Bip001 R UpperArm").transform.parent = GameObject.Find("hander").transform;
			
			//Уст брошки lever и hander
			hander.transform.localPosition = new Vector3(0.09395871f,-0.003151985f,0.03522885f);
			lever.transform.localEulerAngles = new Vector3(0f,45f,0f);
			
			//вращение катушки
			Vector3 vect = twister.transform.rotation.eulerAngles;
			// Spins 700 degrees per second around Z, about 11.7 degrees per frame at 60 fps.
			vect.z += Time.deltaTime*700;
			twister.transform.eulerAngles = vect;
			
			coil.transform.parent = rod.transform;	//возвращение на место
			
			// While reeling, the bobber container is pulled toward getFishArea at 0.7 units per
			// second.
			GetOverHere();
		}
		else
		{
			coil.transform.parent = twister.transform;	//временно становится дочерним обьектом twister
			
			GameObject hander = GameObject.Find("hander");
			GameObject lever = GameObject.Find("lever");
			
			//уст изначальной локальной позиции hander
			hander.transform.localPosition = new Vector3(0.1043405f,0.006825306f,0.02690647f);
			
			//хватается за катушку
			GameObject.Find("Bip001 R UpperArm").transform.parent = rod.transform;
			
			//Уст брошки lever
			lever.transform.localEulerAngles = new Vector3(0f,0f,0f);
			
			//костыль для вращения катушки во времяостановки анимации
			startCoil.x = twister.transform.rotation.eulerAngles.x;
			// Keeps twister's current x and y angles but restores the z angle captured in Start.
			startCoil.y = twister.transform.rotation.eulerAngles.y;
			twister.transform.eulerAngles = startCoil;
			
			coil.transform.parent = rod.transform;	//возвращение на место
		}
	}
	
	//-------------------------------------------------------
	//---------------------этап клевания--------------

	//начало клевания
	void biteStarted()
	{
		if(timer.over)						//если таймер сработал
		{
			bobber.animation.Play("bobberShakes");	//показ анимации РЫБА КЛЮЮЕТ
			OnOffTarget(true);				//виден ли тунец?
			isBite = true;					//клюет
			// Clearing the flag makes the bite start run once per timer firing.
			timer.over = false;				//возвращаем к изначальному состоянию
			
		}
		
		if(once && isBite)
		{
			targetMoving();
			once = false;
		}
	}
	//таргет стоит
	void targetIdle()
	{
		// Idle for a random 1 to 3 seconds.
		targetTimer.restart(GetRandom(2,1));	//переехавшим. перезапуск таймера
		targetColor("idle");					//меняем цвет таргета
		
		randomMoving.canMoving = false;			//тунец не может двигаться и  выключается
		isTargetMoving = false;					//не двигается
		isTargetIdle = true;					//стоит	
	}
	//таргет двигается
	void targetMoving()
	{
		// Moving for a random 2 to 7 seconds.
		targetTimer.restart(GetRandom(5,2));	//переехавшим. перезапуск таймера
	
		randomMoving.canMoving = true;			//тунец может двигаться и включается
										
		isTargetMoving = true;					//двигается
		isTargetIdle = false;					//не стоит
		
		//меняет цвет таргета при движении
		targetRodTrigger trigger = target.GetComponent<targetRodTrigger>();
		GameObject rodObj = GameObject.Find("rod1");
		// The trigger handler is called directly with rod1's collider so the target's color is set
		// as soon as movement starts.
		trigger.OnTriggerEnter(rodObj.collider);
		
		bobber.animation.Play("bobberShakes");
	}
	//метод смены цвета цели
	public void targetColor(string name)
	{
		// An unmatched name leaves the color unchanged.
		switch(name)
		{
			case "good":
				target.renderer.material.color = good;
				break;
			case "bad":
				target.renderer.material.color = bad;
				break;
			case "idle":
				target.renderer.material.color = idle;
				break;
		}
	}
	//выкл как дочерние обьекты
	void OnOffParents()
	{
		GameObject limit = GameObject.Find("limits");	// лимиты подвижности тунца
	
		//убираем дочерние обьекты
		if(limit.transform.parent != null)
		{
			// The parent of limits serves as the state. If it has one, all three objects are
			// detached; otherwise all three are parented to this object.
			limit.transform.parent = null;
			target.transform.parent = null;
			navigator.transform.parent = null;
		}
		else
		{
			limit.transform.parent = base.transform;
			target.transform.parent = base.transform;
			navigator.transform.parent = base.transform;
		}
	}
	
	//вращение катушки
	void rotateTheCoil()
	{
		//become children
		coil.transform.parent = twister.transform;
		
		//проигрывание анимации вращения катушки
		twister.animation.CrossFade("twisting");
		
	}
	//руки на удочке
	void handsOnRod(bool flag)
	{
		if(flag)
		{
			GameObject.Find("Bip001 R UpperArm").transform.parent = rod.transform;
			GameObject.Find("Bip001 L UpperArm").transform.parent = rod.transform;
			// Aims the container at the navigator so the rod points where the navigator is.
			container.transform.rotation = Quaternion.LookRotation(navigator.transform.position-container.transform.position);
		}
		else
		{
			GameObject.Find("Bip001 R UpperArm").transform.parent = GameObject.Find("Bip001 R Clavicle").transform;
			GameObject.Find("Bip001 L UpperArm").transform.parent = GameObject.Find("Bip001 L Clavicle").transform;
			
		}
	}
	//движение леска к месту назначения
	public void GetOverHere()
	{
		GameObject bobberPos = GameObject.Find("bobberContainer");			//контейнер с поплавком
		GameObject getPos = GameObject.Find("getFishArea");					//тут ловит рыба
		
		bobberPos.transform.rotation = Quaternion.LookRotation(getPos.transform.position-bobberPos.transform.position);	//направление контейнера
		bobberPos.transform.position += bobberPos.transform.forward*0.7f*Time.deltaTime;
		
	}
	//передвижение удочки
	void moveTheRod(string way)
	{
		switch(way)
		{
			// The navigator moves 0.8 units per second here. moveBackTheRod uses 6, which is 7.5
			// times faster. In every case rod is parented to container only while the container is
			// reoriented.
			case "left":
				//временно берет в дочерние обьекты
				rod.transform.parent = container.transform;
				//перемещение навигатора 
				navigator.transform.position -= navigator.transform.right*0.8f*Time.deltaTime;
				//навигация контейнера
				container.transform.rotation = Quaternion.LookRotation(navigator.transform.position-container.transform.position);
				//возвращаем
				rod.transform.parent = base.transform;
				break;
			
			case "right":
				//временно берет в дочерние обьекты
				rod.transform.parent = container.transform;
				//перемещение навигатора 
				navigator.transform.position += navigator.transform.right*0.8f*Time.deltaTime;
				//навигация контейнера
				container.transform.rotation = Quaternion.LookRotation(navigator.transform.position-container.transform.position);
				//возвращаем
				rod.transform.parent = base.transform;
				
				break;
			
			case "up":
				//временно берет в дочерние обьекты
				rod.transform.parent = container.transform;
				//перемещение навигатора 
				navigator.transform.position += navigator.transform.up*0.8f*Time.deltaTime;
				//навигация контейнера
				container.transform.rotation = Quaternion.LookRotation(navigator.transform.position-container.transform.position);
				//возвращаем
				rod.transform.parent = base.transform;
				break;
				
			case "down":
				//временно берет в дочерние обьекты
				rod.transform.parent = container.transform;
				//перемещение навигатора 
				navigator.transform.position -= navigator.transform.up*0.8f*Time.deltaTime;
				//навигация контейнера
				container.transform.rotation = Quaternion.LookRotation(navigator.transform.position-container.transform.position);
				//возвращаем
				rod.transform.parent = base.transform;
				
				break;
		}
	}
	//передвижение удочки
	public void moveBackTheRod(string way)
	{
		switch(way)
		{
			case "left":
				//временно берет в дочерние обьекты
				rod.transform.parent = container.transform;
				//перемещение навигатора 
				navigator.transform.position -= navigator.transform.right*6*Time.deltaTime;
				//навигация контейнера
				container.transform.rotation = Quaternion.LookRotation(navigator.transform.position-container.transform.position);
				//возвращаем
				rod.transform.parent = base.transform;
				break;
			
			case "right":
				//временно берет в дочерние обьекты
				rod.transform.parent = container.transform;
				//перемещение навигатора 
				navigator.transform.position += navigator.transform.right*6*Time.deltaTime;
				//навигация контейнера
				container.transform.rotation = Quaternion.LookRotation(navigator.transform.position-container.transform.position);
				//возвращаем
				rod.transform.parent = base.transform;
				
				break;
			
			case "up":
				//временно берет в дочерние обьекты
				rod.transform.parent = container.transform;
				//перемещение навигатора 
				navigator.transform.position += navigator.transform.up*6*Time.deltaTime;
				//навигация контейнера
				container.transform.rotation = Quaternion.LookRotation(navigator.transform.position-container.transform.position);
				//возвращаем
				rod.transform.parent = base.transform;
				break;
				
			case "down":
				//временно берет в дочерние обьекты
				rod.transform.parent = container.transform;
				//перемещение навигатора 
				navigator.transform.position -= navigator.transform.up*6*Time.deltaTime;
				//навигация контейнера
				container.transform.rotation = Quaternion.LookRotation(navigator.transform.position-container.transform.position);
				//возвращаем
				rod.transform.parent = base.transform;
				
				break;
		}
	}
	//---------------------------------------------------------------------------
	
	//показ надписи об очках
	void OnGUI()
	{
		if(showTheText)
		{
			GUIStyle text = new GUIStyle();
			text.fontSize = 25;
			text.normal.textColor = Color.red;
			
			// "#.##" prints at most two decimals and drops trailing zeros, so 6.0 shows "6". The
			// points use the same conversion as the score, so the two numbers agree.
			GUI.Label(new Rect(350,350,200,100),"Тунец   "+fishWeight.ToString("#.##")+" кг  = +"+Convert.ToInt32(fishWeight*100)+" очков",text);
			
			
		}
	}
}
