// The start: plays the engine's part. It builds the scenes from code and turns typed lines into
// frames, button presses, contacts and messages (see README.md).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Example
{
	/// <summary>
	/// Each line read runs as one command until input ends; Begin has to come first so scenes and
	/// builder are set.
	/// </summary>
	public static void Main()
	{
		Begin();
		string line;
		while ((line = Console.ReadLine()) != null)
			Run(line);
	}

	/// <summary>
	/// The scene list and builder hook must exist before LoadLevel, which only marks title pending;
	/// LoadPending then builds it at once instead of after the first frame.
	/// </summary>
	public static void Begin()
	{
		Engine.scenes = new List<string> { "title", "menu", "graveyard" };
		Engine.buildScene = Build;
		Application.LoadLevel("title");
		Engine.LoadPending();
	}

	/// <summary>
	/// The GameObject constructor adds a Transform and puts the object in Engine.objects, so it is
	/// live and findable.
	/// </summary>
	static T Add<T>(string name) where T : Component, new() => new GameObject(name).AddComponent<T>();

	static void Build(string scene)
	{
		Console.WriteLine("scene " + scene);
		if (scene == "title")
			Add<loadLevel>("title").level = "menu";
		else if (scene == "menu")
		{
			var start = Add<UI_StartButton>("start");
			start.sceneName = "graveyard";
			start.startButton = start.gameObject;
		}
		else
		{
			// The ragdoll template stays out of the live scene, like an asset.
			var ragdoll = Add<Animator>("ragdoll").gameObject;
			ragdoll.AddComponent<destroyAnimator>();
			// Out of Engine.objects, Find and the frame loop never reach it; ragdollReplace still
			// holds its transform.
			Engine.objects.Remove(ragdoll);
			var manager = Add<MovementManager>("manager");
			var bearers = new Rigidbody[5];
			for (int i = 1; i <= 4; i++)
			{
				bearers[i] = Add<Rigidbody>("bearer" + i);
				bearers[i].gameObject.AddComponent<Collider>();
				var player = bearers[i].gameObject.AddComponent<playerController>();
				player.leftTrigger = "L" + i;
				player.rightTrigger = "R" + i;
				player.playerNo = i;
				player.moveManager = manager;
				player.ragdoll = Add<ragdollReplace>("model" + i);
				player.ragdoll.ragdoll = ragdoll.transform;
				player.ragdoll.transform.parent = bearers[i].transform;
			}
			var casket = Add<Rigidbody>("casket").gameObject;
			casket.tag = "casket";
			casket.AddComponent<Collider>();
			var move = casket.AddComponent<MoveMe>();
			move.p1 = bearers[1];
			move.p2 = bearers[2];
			casket.AddComponent<restartScript>();
			Add<Collider>("floor").gameObject.tag = "floor";
			Add<ragdollReplace>("prerag").ragdoll = ragdoll.transform;
			Add<loseGameTriggerBox>("lose");
			var win = Add<winGame>("win");
			win.particle = win.gameObject.AddComponent<ParticleSystem>();
			Add<cameraControl>("camera").followObj = casket;
		}
	}

	// One typed line: held buttons, or enter, send, wait or show.
	public static void Run(string line)
	{
		var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		var command = words.FirstOrDefault();
		// Number of leading object names: enter takes two (receiver, then the object whose
		// Collider is passed), send and show one, others none; "enter lose casket" finds lose and
		// casket.
		var objects = words.Skip(1).Take(command == "enter" ? 2 : command == "send" || command == "show" ? 1 : 0).Select(GameObject.Find).ToList();
		if (objects.Contains(null))
		{
			Console.WriteLine("no object " + words[objects.IndexOf(null) + 1]);
			return;
		}
		if (command == "wait")
		{
			// Seconds become whole frames: wait 1 gives 1 / 0.02 = 50.
			for (int n = (int)Math.Round(float.Parse(words[1]) / Engine.fixedDeltaTime); n > 0; n--)
				Engine.Frame();
			return;
		}
		if (command == "show")
		{
			// Public instance fields only, minus Component's gameObject, so properties such as
			// rotation are not shown.
			foreach (var c in objects[0].components)
				Console.WriteLine(c.GetType().Name + string.Concat(c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance).Where(f => f.DeclaringType != typeof(Component)).Select(f => " " + f.Name + "=" + f.GetValue(c))));
			return;
		}
		if (command == "enter")
			objects[0].SendMessage("OnTriggerEnter", objects[1].GetComponent<Collider>());
		else if (command == "send")
			objects[0].SendMessage(words[2], words.Length > 3 ? int.Parse(words[3]) : null);
		// Command lines then run one frame with nothing held; any other line holds all its words
		// as buttons, so an empty line releases them all.
		Engine.Frame(objects.Count > 0 ? new string[0] : words);
	}
}
