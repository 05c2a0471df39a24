using UnityEngine;
using Xunit;

public class PlayerTests
{
	[Fact]
	public void WalkAnimationWhileWalking()
	{
		Scene.start();
		Host.Press(KeyCode.W);
		Scene.frames(0.5);
		Assert.True(Scene.playing("Constructor", "walk"));
		Assert.True(Scene.position("First Person Controller").z > -4);
		Host.Release(KeyCode.W);
		Game.frame();
		Assert.False(Scene.playing("Constructor", "walk"));
		Assert.True(Scene.playing("Constructor", "waiting"));
	}

	[Fact]
	public void RadioOnlyWhenNotFishing()
	{
		Scene.start();
		Game.run("press R");
		Assert.True(Scene.playing("Constructor", "takeRadio"));
		Game.run("wait 2");
		Game.run("press E");
		Game.run("press R");
		Assert.False(Scene.playing("Constructor", "takeRadio"));
	}

	[Fact]
	public void FogUnderWater()
	{
		Scene.start();
		Assert.False(Scene.on<GlobalFog>("Main Camera"));
		Assert.False(Global.stats);
		Game.run("hold S 2.5");
		Game.run("wait 3");
		Assert.True(Scene.position("Main Camera").y < 12);
		Assert.True(Scene.on<GlobalFog>("Main Camera"));
		Assert.True(Global.stats);
	}
}
