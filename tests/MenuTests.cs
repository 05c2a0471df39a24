using UnityEngine;
using Xunit;

public class MenuTests
{
	//скрипты игрока, которые меню выключает и включает
	static Behaviour[] scripts()
	{
		GameObject player = GameObject.Find("First Person Controller");
		GameObject cam = GameObject.Find("Main Camera");
		return new Behaviour[] { player.GetComponent<Fishing>(), player.GetComponent<IWantToSeat>(), player.GetComponent<FPSInputController>(),
			player.GetComponent<CharacterMotor>(), player.GetComponent<MouseLook>(), cam.GetComponent<MouseLook>(), cam.GetComponent<SeatInTheBoat>(),
			GameObject.Find("Constructor").GetComponent<PlayerAnimation>() };
	}

	[Fact]
	public void PlayEscapeInstructionAndQuit()
	{
		Game.build(false);
		Assert.Equal(new[] { "[Играть]", "[Сложность]", "[Инструкция]", "[Выход]" }, Host.texts);
		Assert.True(Scene.on<Camera>("Menu Camera"));
		Assert.True(Screen.showCursor);

		Game.run("click Играть");
		Assert.Empty(Host.texts);
		Assert.True(Scene.on<Camera>("Main Camera"));
		Assert.False(Scene.on<Camera>("Menu Camera"));
		Assert.False(Screen.showCursor);
		Assert.All(scripts(), s => Assert.True(s.enabled));

		Game.run("press Escape");
		Assert.Equal(4, Host.texts.Count);
		Assert.True(Scene.on<Camera>("Menu Camera"));
		Assert.False(Scene.on<Camera>("Main Camera"));
		Assert.True(Screen.showCursor);
		Assert.All(scripts(), s => Assert.False(s.enabled));

		Game.run("click Инструкция");
		Assert.True(Scene.shown("F - сесть в лодку"));
		Game.run("click Инструкция");
		Assert.False(Scene.shown("F - сесть в лодку"));

		Game.run("click Выход");
		Assert.True(Application.isQuitting);
	}
}
