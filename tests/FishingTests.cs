using UnityEngine;
using Xunit;

public class FishingTests
{
	static GameObject player => GameObject.Find("First Person Controller");
	static GameObject target => GameObject.Find("target");

	//заброс и ожидание клёва
	static void castAndBite()
	{
		Scene.start();
		Game.run("press E");
		Assert.True(Scene.until(() => target.renderer.enabled, 12));
	}

	[Fact]
	public void CastBiteReelAndCatch()
	{
		Scene.start();
		Game.run("press E");
		Assert.True(Scene.on<Camera>("Fishing camera"));
		Assert.False(Scene.on<Camera>("Main Camera"));
		Assert.False(Scene.on<FPSInputController>("First Person Controller"));
		Assert.True(GameObject.Find("rod1").renderer.enabled);
		Assert.True(Scene.playing("Constructor", "throwTheRod"));
		Assert.True(Scene.playing("Rod", "rodThrowing"));
		Assert.Equal(12, Scene.position("bobberContainer").y, 3);
		Assert.Equal(-5 + 7.5, Scene.position("bobberContainer").z, 3);

		Assert.True(Scene.until(() => target.renderer.enabled, 12));
		Assert.True(Scene.playing("bobber", "bobberShakes"));
		Host.Press(KeyCode.Space);
		Assert.True(Scene.until(() => !player.GetComponent<Fishing>().isFishing, 300));
		Host.Release(KeyCode.Space);
		Game.frame();

		int scores = player.GetComponent<ShowTheScores>().scores;
		Assert.InRange(scores, 500, 800);
		Assert.Contains("Очки: " + scores, Host.texts);
		Assert.Contains(Host.texts, t => t.StartsWith("Тунец") && t.EndsWith("+" + scores + " очков"));
		Assert.True(Scene.on<Camera>("Main Camera"));
		Assert.True(Scene.on<FPSInputController>("First Person Controller"));
		Scene.frames(2);
		Assert.False(Scene.shown("Тунец"));
	}

	[Fact]
	public void RodOnTunaAndLimits()
	{
		castAndBite();
		//удочка ушла с тунца - bad, навелась на него - good
		target.transform.position = Scene.position("rod1");
		Game.frame();
		target.transform.position = Scene.position("rod1") + Vector3.down;
		Game.frame();
		Assert.Equal(Color.red, target.renderer.material.color);
		target.transform.position = Scene.position("rod1");
		Game.frame();
		Assert.Equal(Color.green, target.renderer.material.color);

		//тунец, уходящий вверх за пределы, разворачивается вниз
		RandomMoving moving = target.GetComponent<RandomMoving>();
		GameObject.Find("bobber").GetComponent<SimpleTimer>().restart(100);
		moving.way = 1;
		target.transform.position = Scene.position("limits") + new Vector3(0, 0.45f, 0);
		Scene.frames(0.2);
		Assert.Equal(0, moving.way);

		//RodNavigator, уведённый W за пределы, толкается обратно вниз
		Game.run("hold W 2");
		Assert.InRange(Scene.position("RodNavigator").y - Scene.position("limits").y, 0, 0.6);
	}

	[Fact]
	public void NoReelWhileTunaMovesAndNoScoreWhenEndedWithE()
	{
		castAndBite();
		Vector3 bobber = Scene.position("bobberContainer");
		Game.run("hold Space 1");
		Assert.Equal(bobber, Scene.position("bobberContainer"));

		Game.run("press E");
		Assert.False(player.GetComponent<Fishing>().isFishing);
		Assert.True(Scene.on<Camera>("Main Camera"));
		Assert.Equal(0, player.GetComponent<ShowTheScores>().scores);
		Assert.False(Scene.shown("Очки"));
	}
}
