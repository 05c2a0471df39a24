using UnityEngine;
using Xunit;

public class BoatTests
{
	const string prompt = "Сядьте в лодку и нажмите F";
	static GameObject player => GameObject.Find("First Person Controller");

	[Fact]
	public void PromptWhenTheBoatIsAhead()
	{
		Scene.start();
		Assert.False(Scene.shown(prompt));
		Host.Press(KeyCode.W);
		Assert.True(Scene.until(() => Scene.shown(prompt), 5));
		Host.Release(KeyCode.W);
		//ближний край лодки - в 5 единицах впереди камеры
		Assert.InRange(Scene.position("boat").z - 3 - Scene.position("Main Camera").z, 0, 5);
		Game.run("hold S 1");
		Assert.False(Scene.shown(prompt));
	}

	[Fact]
	public void SitDownAndStandUp()
	{
		Scene.start();
		Game.run("press F");
		Assert.False(player.GetComponent<IWantToSeat>().isSeat);
		Assert.True(Scene.on<Camera>("Main Camera"));

		Game.run("hold W 4.5");
		float body = GameObject.Find("Constructor").transform.localPosition.y;
		Game.run("press F");
		Assert.Same(GameObject.Find("boat").transform, player.transform.parent);
		Assert.Equal(Scene.position("boat3").y + 1, player.transform.position.y, 3);
		Assert.True(Scene.on<Camera>("Second camera"));
		Assert.False(Scene.on<Camera>("Main Camera"));
		Assert.False(Scene.on<Fishing>("First Person Controller"));
		Assert.False(Scene.on<FPSInputController>("First Person Controller"));
		Assert.True(Scene.on<BoatController>("boat"));
		Assert.True(GameObject.Find("paddleL").renderer.enabled);
		Assert.True(Scene.playing("Constructor", "SeatingWithPaddle"));
		Assert.Equal(body - 0.995f, GameObject.Find("Constructor").transform.localPosition.y, 3);

		Game.run("press F");
		Assert.Null(player.transform.parent);
		Assert.True(Scene.on<Camera>("Main Camera"));
		Assert.False(Scene.on<Camera>("Second camera"));
		Assert.False(Scene.on<BoatController>("boat"));
		Vector3 standing = player.transform.position;
		Game.run("hold W 0.5");
		Assert.NotEqual(standing.z, player.transform.position.z);
	}

	[Fact]
	public void RowForwardAndTurn()
	{
		Scene.start();
		Game.run("hold W 4.5");
		Game.run("press F");
		Vector3 boat = Scene.position("boat");
		Vector3 seated = player.transform.position;

		Host.Press(KeyCode.W);
		Scene.frames(2);
		Assert.True(Scene.playing("Constructor", "RowForward"));
		Assert.True(Scene.playing("boat", "paddleRowForward"));
		Host.Release(KeyCode.W);
		Scene.frames(2);
		//вдоль Navigator вперёд, игрок вместе с лодкой
		Assert.InRange(Scene.position("boat").z - boat.z, 4, 7);
		Assert.Equal(Scene.position("boat").z - boat.z, player.transform.position.z - seated.z, 3);

		//S зажата - лодка идёт назад, пока клавиша не отпущена
		boat = Scene.position("boat");
		Host.Press(KeyCode.S);
		Scene.frames(1);
		Assert.True(Scene.playing("Constructor", "RowForward"));
		Assert.InRange(boat.z - Scene.position("boat").z, 1.5, 2.5);
		Host.Release(KeyCode.S);

		Game.run("hold A 3");
		Assert.InRange(GameObject.Find("boat").transform.eulerAngles.y, 330, 350);
	}
}
