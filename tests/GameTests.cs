using System.Linq;
using UnityEngine;
using Xunit;

// All in one class: the engine's stand-in is static, so these run one at a time.
public class GameTests
{
	[Fact]
	public void LeftButtonCountsAStep()
	{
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
		Engine.Frame("L1");
		Assert.Equal(1, manager.p1steps);
	}
}
