using System.Linq;
using StandIn;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameSceneTests : Play
{
	static float Z(string name) { return Game.Find(name).transform.position.z; }
	static GameObject[] Clones() { return Engine.Objects.Where(g => g.name.EndsWith("(Clone)")).ToArray(); }

	[Fact]
	public void TheSplashShowsTheStoryboardThenOpensTheGame()
	{
		Start("splash");
		Assert.True(Shown("splashImage"));
		Assert.False(Shown("storyboard"));
		Do("wait 2.1");
		Assert.True(Shown("storyboard"));
		Assert.False(Shown("splashImage"));
		Assert.Contains("[sound] titleSound", Log);
		Do("wait 4.3");
		Assert.Equal(0, Application.loadedLevel);
		Do("wait 0.2");
		Assert.Equal("GameScene", Engine.Levels[Application.loadedLevel]);
		Assert.True(Shown("tapToPlay"));
	}
}
