using UnityEngine;
using Xunit;

public class SmokeTests
{
	[Theory]
	[InlineData("MainMenu")] [InlineData("Milk1")] [InlineData("Milk2")] [InlineData("Milk3")] [InlineData("Milk4")]
	[InlineData("Level1New")] [InlineData("Bank")] [InlineData("Ship")] [InlineData("Car")]
	public void Each_scene_runs_twenty_seconds (string scene) {
		new Play(scene).Do("wait 20");
	}
}
