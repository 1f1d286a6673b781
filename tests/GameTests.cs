/*
 * Drives the example through typed lines as a player would, then checks fields of scene
 * components. Engine state is static, so all tests sit in one class and run one at a time, each
 * clearing or rebuilding the live scene first; a static that scene loads leave alone, such as
 * fixedSteps, is put back by the test that changes it.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// All in one class: the engine's stand-in is static, so these run one at a time.
public class GameTests
{
	// Starts the example at the title, then types the lines.
	static void Play(params string[] lines)
	{
		Example.Begin();
		// The leading empty line runs a frame with nothing held, so buttons held at the end of an
		// earlier test are released first.
		foreach (var line in new[] { "" }.Concat(lines))
			Example.Run(line);
	}

	/// <summary>
	/// After x the menu's start object exists; sending StartGame from there loads the graveyard
	/// scene.
	/// </summary>
	static void Graveyard(params string[] lines) => Play(new[] { "x", "send start StartGame" }.Concat(lines).ToArray());

	static T Get<T>(string name) where T : Component => GameObject.Find(name).GetComponent<T>();

	static MovementManager Manager => Get<MovementManager>("manager");

	[Fact]
	public void LeftButtonCountsAStep()
	{
		// Clears the live scene without loading one, so only objects made below get Start and
		// Update.
		Engine.objects.Clear();
		Engine.Frame();
		var manager = new GameObject("manager").AddComponent<MovementManager>();
		var bearer = new GameObject("bearer");
		bearer.AddComponent<Rigidbody>();
		var player = bearer.AddComponent<playerController>();
		player.leftTrigger = "L1";
		player.rightTrigger = "R1";
		player.playerNo = 1;
		player.moveManager = manager;
		// With zero physics steps the L1 frame runs no FixedUpdate; the test expects the press
		// counted after the next frame's physics step.
		Engine.fixedSteps = 0;
		Engine.Frame("L1");
		Engine.fixedSteps = 1;
		Engine.Frame();
		Assert.Equal(1, manager.p1steps);
	}

	[Fact]
	public void ScenesFollowTitleAndStartButton()
	{
		Play("x");
		Assert.NotNull(GameObject.Find("start"));
		// An unknown scene name is only reported, so the menu, index 1 in the build settings,
		// stays loaded.
		Get<UI_StartButton>("start").sceneName = "nowhere";
		Example.Run("send start StartGame");
		Assert.Equal(1, Application.loadedLevel);
		Get<UI_StartButton>("start").sceneName = "graveyard";
		Example.Run("send start StartGame");
		Assert.NotNull(GameObject.Find("manager"));
	}

	[Fact]
	public void BearersStepInTurn()
	{
		// Each argument is one frame: the fifth presses L2 and R2 together.
		Graveyard("L1", "R1", "", "R1", "L2 R2", "");
		Assert.Equal(2, Manager.p1steps);
		Assert.Equal(1, Manager.p2steps);
		Assert.Equal(Side.Left, Get<playerController>("bearer2").lastSide);
		Assert.Equal(1.6f, Get<Rigidbody>("bearer2").velocity.z);
		Example.Run("");
		Assert.Equal(1.52f, Get<Rigidbody>("bearer2").velocity.z, 4);
		Example.Run("send manager Step 5");
		Assert.Equal(new[] { 2, 1, 0, 0 }, new[] { Manager.p1steps, Manager.p2steps, Manager.p3steps, Manager.p4steps });
	}

	[Fact]
	public void BearersOutOfStepRestart()
	{
		Graveyard("L1", "R1", "");
		Assert.Equal(2, Manager.p1steps);
		Example.Run("L1");
		Example.Run("");
		Assert.Equal(0, Manager.p1steps);
	}

	[Fact]
	public void CasketAndCameraFollowTheBearers()
	{
		Graveyard("L1", "", "");
		var casket = Get<Rigidbody>("casket");
		Assert.Equal(1.52f / 2, casket.velocity.z, 4);
		Assert.Equal(0.016f, casket.transform.position.z, 4);
		var camera = GameObject.Find("camera").transform.position;
		Assert.Equal(3.227f, camera.y);
		Assert.Equal(casket.transform.position.z - 3f, camera.z);
	}

	[Fact]
	public void RaggedBearerIgnoresButtons()
	{
		Graveyard("", "send bearer3 ragMe", "L3", "");
		Assert.Equal(0, Manager.p3steps);
		Assert.Same(GameObject.Find("bearer3").transform, GameObject.Find("ragdoll(Clone)").transform.parent);
		Assert.NotNull(GameObject.Find("model3"));
		// wait 1 runs 50 frames, enough for timers of up to one second.
		Example.Run("wait 1");
		Assert.Null(GameObject.Find("model3"));
	}

	[Fact]
	public void CasketInLoseBoxRagdollsAndReloads()
	{
		Graveyard("enter lose bearer1");
		Assert.Null(GameObject.Find("ragdoll(Clone)"));
		Example.Run("enter lose casket");
		var rag = GameObject.Find("ragdoll(Clone)");
		Example.Run("wait 1");
		Assert.Null(GameObject.Find("prerag"));
		Assert.Null(rag.GetComponent<Animator>());
		Example.Run("enter lose casket");
		Assert.Single(Engine.objects, o => o.name == "ragdoll(Clone)");
		// wait 5 runs 250 frames; a prerag again means the graveyard scene was rebuilt.
		Example.Run("wait 5");
		Assert.NotNull(GameObject.Find("prerag"));
	}

	[Fact]
	public void FloorUnderCasketReloads()
	{
		Graveyard("L1", "enter casket floor");
		Assert.Equal(0, Manager.p1steps);
	}

	[Fact]
	public void CasketInWinBoxPlaysParticles()
	{
		Graveyard("enter win bearer1");
		var particle = Get<ParticleSystem>("win");
		Assert.False(particle.enableEmission);
		Example.Run("enter win casket");
		Assert.True(particle.enableEmission && particle.isPlaying);
	}
}
