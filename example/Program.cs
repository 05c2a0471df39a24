// Хост вместо Unity: строит сцену, которую скрипты ищут по именам, и гонит кадры по командам со стандартного ввода
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Game
{
	static string screen;								//последняя напечатанная строка экрана

	static void Main(string[] args)
	{
		// Invariant culture makes default float formatting, such as positions printed by show, use
		// a dot on any machine's locale.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		// Only an exact first argument "classic" selects the mode; any other argument, or none,
		// builds the menu version.
		build(args.Length > 0 && args[0] == "classic");
		string line;
		// Reading stops at end of input or as soon as a frame sets Application.isQuitting.
		while(!Application.isQuitting && (line = Console.ReadLine()) != null)
			run(line);
	}

	//сцена; classic - без меню, сразу игра с классической рыбалкой
	public static void build(bool classic)
	{
		Host.Reset();
		// Clearing the last printed line makes the first frame after a rebuild always print.
		screen = null;

		//вода (верх на 12), дно, пирс, камера меню
		box(make("water", null, 0, 11.95f, 0), 200, 0.1f, 200, true);
		// The bottom box spans y 7 to 8, well under the water; the pier spans z -10 to 10 with its
		// top at 13.
		box(make("bottom", null, 0, 7.5f, 0), 200, 1, 200);
		box(make("pier", null, 0, 12.5f, 0), 4, 1, 20);
		add<Camera>(make("Menu Camera", null, 0, 20, -20), !classic);

		//лодка у переднего края пирса, boat3 - сиденье у пирса
		GameObject boat = make("boat", null, 0, 12.2f, 13);
		add<BoatController>(boat, false);
		clips(boat, "paddleRightIdle paddleLeftIdle", "paddleRowLeft paddleRowRight paddleRowForward");
		box(boat, 3, 0.6f, 6);
		// Seats boat0 to boat3 sit at boat-local z 2.25, 0.75, -0.75 and -2.25. The last is at
		// world z 10.75, nearest to the pier end at z 10.
		for(int i = 0; i < 4; i++)
			box(make("boat" + i, boat, 0, 0.4f, 2.25f - 1.5f * i), 2.8f, 0.2f, 1.5f);
		make("Navigator", boat, 0, 0, 3);
		foreach(string name in new[] { "paddleL", "paddleR", "pdL", "pdR" })
			mesh(make(name, boat, 0, 0.3f, 0));
		GameObject second = make("Second camera", boat, 0, 1.5f, -1);
		add<Camera>(second, false);
		add<MouseLook>(second, false);

		//игрок на пирсе лицом к лодке
		GameObject player = make("First Person Controller", null, 0, 14, -5);
		// Fishing starts disabled in both modes; only its three target colours are set here.
		Fishing fishing = add<Fishing>(player, false);
		fishing.good = Color.green;
		fishing.bad = Color.red;
		fishing.idle = Color.yellow;
		player.AddComponent<SimpleTimer>();
		player.AddComponent<ShowTheScores>();
		// In classic mode seating, looking and walking start enabled; otherwise the menu starts
		// with them off.
		add<IWantToSeat>(player, classic);
		add<MouseLook>(player, classic);
		add<CharacterMotor>(player, classic);
		add<FPSInputController>(player, classic);
		add<SeatInTheBoatTEXT>(player, false);
		if(classic)
		{
			player.AddComponent<HideCursor>();
			player.AddComponent<IWantToFishing>();
		}
		else
			player.AddComponent<Menu>();
		player.AddComponent<Radio>();

		//камера смотрит вперёд и вниз: её луч в 5 единиц встречает пирс или воду
		GameObject cam = make("Main Camera", player, 0, 0.8f, 0);
		cam.transform.localEulerAngles = new Vector3(40, 0, 0);
		add<Camera>(cam, classic);
		add<MouseLook>(cam, classic);
		add<SeatInTheBoat>(cam, classic);
		cam.AddComponent<PlayerWater>().Distance = 100;
		add<GlobalFog>(cam, false);
		GameObject fishCam = make("Fishing camera", player, 0, 1, 0);
		add<Camera>(fishCam, false);
		add<MouseLook>(fishCam, false);

		//тело
		GameObject body = make("Constructor", player, 0, 0, 0);
		add<PlayerAnimation>(body, classic);
		clips(body, "waiting walk waitingWithRod SeatingWithPaddle", "throwTheRod showTheFish RowForward RowLeft RowRight takeRadio");
		// Each upper arm is parented to its clavicle, so its 0.1 offset is relative to the
		// clavicle, not the body.
		make("Bip001 R UpperArm", make("Bip001 R Clavicle", body, 0.2f, 0.5f, 0), 0.1f, 0, 0);
		make("Bip001 L UpperArm", make("Bip001 L Clavicle", body, -0.2f, 0.5f, 0), -0.1f, 0, 0);
		make("hander", body, 0.3f, 0.3f, 0.3f);

		//удочка: основание в RodContainer, кончик rod1 там, где RodNavigator
		GameObject navigator = make("RodNavigator", player, -0.339f, 1.049f, 1.646f);
		box(navigator, 0.1f, 0.1f, 0.1f);
		GameObject rod = make("Rod", player, -0.2f, 0.5f, 0.6f);
		clips(rod, "RodIdle", "rodThrowing");
		GameObject tip = make("rod1", rod, 0, 0, 0);
		// The tip is placed in world space, so its local offset under Rod becomes navigator minus
		// rod: (-0.139, 0.549, 1.046).
		tip.transform.position = navigator.transform.position;
		mesh(tip);
		box(tip, 0.1f, 0.1f, 0.1f);
		foreach(string name in new[] { "rod2", "thread", "lever" })
			mesh(make(name, rod, 0, 0, 0.2f));
		GameObject container = make("RodContainer", player, -0.2f, 0.5f, 0.6f);
		// The container is turned to face the navigator, so the rod's base points at the tip.
		container.transform.rotation = Quaternion.LookRotation(navigator.transform.position - container.transform.position);
		make("twister", player, -0.09652014f, 0.3874311f, 0.7637444f);

		//поплавок на воде впереди, место ловли у пирса
		GameObject bobber = make("bobber", make("bobberContainer", player, -1, -2, 7.5f), 0, 0, 0);
		mesh(bobber);
		clips(bobber, "bobberShakes bobberIdle", "");
		bobber.AddComponent<SimpleTimer>();
		box(bobber, 0.2f, 0.2f, 0.2f);
		// The catch area is at world (-2.6, 12, -3), just past the pier's left edge at x -2.
		GameObject area = make("getFishArea", player, -2.6f, -2, 2);
		box(area, 1, 1, 1, true);
		area.AddComponent<getFishAreaTrigger>();

		//тунец (вперёд - поперёк взгляда) и его пределы
		GameObject target = make("target", player, -0.301f, 0.786f, 1.53f);
		target.transform.localEulerAngles = new Vector3(0, 90, 0);
		mesh(target);
		box(target, 0.4f, 0.15f, 0.3f, true);
		target.AddComponent<SimpleTimer>();
		target.AddComponent<RandomMoving>();
		target.AddComponent<targetRodTrigger>();
		// The limits box contains the navigator at start, so an exit fires only once the rod
		// leaves it.
		GameObject limits = make("limits", player, -0.32f, 0.92f, 1.59f);
		box(limits, 1.2f, 0.8f, 0.6f, true);
		limits.AddComponent<limitsTrigger>();

		// One frame is run at once, so the starting screen is printed before any command.
		frame();
	}

	static GameObject make(string name, GameObject parent, float x, float y, float z)
	{
		GameObject go = new GameObject(name);
		if(parent != null)
			go.transform.parent = parent.transform;
		// The position is set after parenting, so x, y, z are relative to the parent.
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	static T add<T>(GameObject go, bool on) where T : Behaviour, new()
	{
		T behaviour = go.AddComponent<T>();
		behaviour.enabled = on;
		return behaviour;
	}

	static void box(GameObject go, float x, float y, float z, bool trigger = false)
	{
		Collider collider = go.AddComponent<Collider>();
		collider.size = new Vector3(x, y, z);
		collider.isTrigger = trigger;
	}

	//спрятанный меш
	static void mesh(GameObject go)
	{
		// The renderer exists but is hidden; show can still report it as off with its colour.
		go.AddComponent<MeshRenderer>().enabled = false;
	}

	//зацикленные клипы по 1 с, остальные по 1.5 с
	static void clips(GameObject go, string loops, string once)
	{
		Animation animation = go.AddComponent<Animation>();
		foreach(string name in loops.Split(' ', StringSplitOptions.RemoveEmptyEntries))
			animation.AddClip(name, 1, true);
		foreach(string name in once.Split(' ', StringSplitOptions.RemoveEmptyEntries))
			animation.AddClip(name, 1.5f, false);
	}

	//кадр; строка экрана печатается, когда она изменилась
	public static void frame()
	{
		Host.Frame();
		// Only enabled cameras are listed, in creation order, so the line shows which view is
		// active.
		string cameras = string.Join(", ", UnityEngine.Object.FindObjectsOfType<Camera>().Where(c => c.enabled).Select(c => c.name));
		string now = "camera: " + cameras + " | cursor: " + (Screen.showCursor ? "shown" : "hidden") + " | " + string.Join(" ", Host.texts);
		if(now != screen)
			Console.WriteLine("[" + Host.time.ToString("F2", CultureInfo.InvariantCulture) + " s] " + now);
		screen = now;
	}

	static void frames(double seconds)
	{
		// The frame count is seconds / deltaTime rounded. With a deltaTime of 0.02, "wait 1" runs
		// 50 frames. The loop ends early if a frame quits.
		for(int i = 0; i < Math.Round(seconds / Time.deltaTime) && !Application.isQuitting; i++)
			frame();
	}

	//одна команда: press KEY, hold KEY SECONDS, wait SECONDS, click TEXT, show NAME
	public static void run(string line)
	{
		// Splitting into at most two parts keeps spaces inside a click text.
		string[] words = line.Trim().Split(' ', 2);
		string arg = words.Length > 1 ? words[1].Trim() : "";
		string[] hold = arg.Split(' ');
		KeyCode key;
		double seconds;
		// IsDefined rejects numeric strings such as "5", which TryParse would accept as a KeyCode.
		if(words[0] == "press" && Enum.TryParse(arg, true, out key) && Enum.IsDefined(key))
		{
			Host.Press(key);
			// The key is down for exactly one frame, then one more frame runs so the release is
			// seen.
			frame();
			Host.Release(key);
			frames(Time.deltaTime);
		}
		else if(words[0] == "hold" && hold.Length == 2 && Enum.TryParse(hold[0], true, out key) && Enum.IsDefined(key)
			&& double.TryParse(hold[1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
		{
			Host.Press(key);
			frames(seconds);
			Host.Release(key);
			frames(Time.deltaTime);
		}
		else if(words[0] == "wait" && double.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
			frames(seconds);
		else if(words[0] == "click" && arg != "")
		{
			Host.click = arg;
			// The text stays in Host.click while two frames run.
			frames(2 * Time.deltaTime);
		}
		else if(words[0] == "show" && GameObject.Find(arg) != null)
			show(GameObject.Find(arg));
		else if(line.Trim() != "")
			Console.WriteLine("unknown command or name: " + line);
	}

	static void show(GameObject go)
	{
		Transform t = go.transform;
		Console.WriteLine(go.name + ": position " + t.position + ", angles " + t.eulerAngles + ", parent " + (t.parent == null ? "none" : t.parent.name));
		// Transform is always listed first because every GameObject adds it on creation;
		// behaviours also show on or off.
		Console.WriteLine("  components: " + string.Join(", ", go.GetComponents<Component>().Select(c => c.GetType().Name + (c is Behaviour b ? (b.enabled ? " on" : " off") : ""))));
		if(go.animation != null)
			Console.WriteLine("  playing: " + string.Join(", ", go.animation.Where(s => s.enabled).Select(s => s.name)));
		if(go.renderer != null)
			Console.WriteLine("  renderer: " + (go.renderer.enabled ? "on" : "off") + ", colour " + go.renderer.material.color);
	}
}
