using System.Linq;
using UnityEngine;
using Xunit;

public class ClassicFishingTests
{
	static string shownKey() => Host.texts.FirstOrDefault(t => t == "W" || t == "A" || t == "S" || t == "D");

	[Fact]
	public void FiveRightKeysWinAndEscapeTogglesTheCursor()
	{
		Scene.start(true);
		Assert.False(Screen.showCursor);
		Game.run("press Escape");
		Assert.True(Screen.showCursor);
		Game.run("press Escape");
		Assert.False(Screen.showCursor);

		Game.run("press E");
		Assert.False(Scene.on<Camera>("Fishing camera"));
		Game.run("press Q");
		Assert.True(GameObject.Find("rod1").renderer.enabled);
		Assert.True(Scene.playing("Constructor", "waitingWithRod"));
		Game.run("press E");
		Assert.True(Scene.on<Camera>("Fishing camera"));
		Assert.False(Scene.on<Camera>("Main Camera"));
		Assert.True(GameObject.Find("bobber").renderer.enabled);

		for(int i = 0; i < 5; i++)
		{
			Assert.True(Scene.until(() => shownKey() != null, 12));
			Assert.True(Scene.playing("bobber", "bobberShakes"));
			Game.run("press " + shownKey());
			Game.frame();
		}
		Assert.Contains("ВЫ ПОБЕДИЛИ!", Host.texts);
		Assert.True(Scene.on<Camera>("Main Camera"));
	}

	[Fact]
	public void RodPutAwayByFAndNoKeyInTimeLoses()
	{
		Scene.start(true);
		Game.run("press Q");
		Game.run("press F");
		Assert.False(GameObject.Find("rod1").renderer.enabled);

		Game.run("press Q");
		Game.run("press E");
		Game.run("wait 15");
		Assert.Contains("ВЫ ПРОИГРАЛИ", Host.texts);
		Assert.True(Scene.on<Camera>("Main Camera"));
		Assert.False(Scene.on<Camera>("Fishing camera"));
	}
}
