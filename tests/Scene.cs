using System;
using System.Linq;
using UnityEngine;
using Xunit;

//сцена - общее состояние: тесты идут по одному
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Scene
{
	//новая сцена примера; в сцене с меню сразу нажата Играть
	public static void start(bool classic = false)
	{
		Game.build(classic);
		if(!classic)
			Game.run("click Играть");
	}

	public static bool on<T>(string name) where T : Behaviour => GameObject.Find(name).GetComponent<T>().enabled;
	public static bool playing(string name, string clip) => GameObject.Find(name).animation.IsPlaying(clip);
	public static Vector3 position(string name) => GameObject.Find(name).transform.position;
	public static bool shown(string text) => Host.texts.Any(t => t.Contains(text));

	//кадры, пока не выполнится условие, но не дольше seconds
	public static bool until(Func<bool> done, double seconds)
	{
		for(int i = 0; i < seconds / Time.deltaTime && !done(); i++)
			Game.frame();
		return done();
	}

	public static void frames(double seconds) => until(() => false, seconds);
}
