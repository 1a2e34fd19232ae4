/*
 * Drives the sample scene "C#" through the shared Play helpers. Each test starts the scene, feeds
 * input lines through Do, and checks one of four things: the camera fade, the lobbed bomb, the
 * walking unit or the older main menu. The checks read object positions, UI state, audio volume
 * and the captured log. Fade and Position are small readers over the live scene that the tests
 * call between steps.
 */
using System.Linq;
using StandIn;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The sample scripts' scene, "C#".
public class SampleSceneTests : Play
{
	/// <summary>
	/// Alpha of the full-screen fade image: near 1 means the view is covered, 0 means it is clear.
	/// </summary>
	static float Fade() { return iTween.cameraFade.GetComponent<Image>().color.a; }
	static Vector3 Position(string name) { return Game.Find(name).transform.position; }

	[Fact]
	public void TheCameraFadesInAndAClickFadesOutAndReloads()
	{
		Start("C#");
		Assert.True(Fade() > 0.9f);
		Do("wait 0.5");
		Assert.InRange(Fade(), 0.4f, 0.6f);
		Do("wait 0.6");
		Assert.Equal(0, Fade());
		Do("mouse 400 300", "wait 0.5");
		Assert.InRange(Fade(), 0.4f, 0.6f);
		// Split gives three pieces once the line has been printed twice, so this waits up to 0.6
		// seconds for the second print.
		Assert.True(WaitFor(() => Log.Split("chak de").Length == 3, 0.6f));
		Assert.Equal("C#", Scene());
		// One more frame lets the reloaded scene begin its fade in again.
		Do("wait 0");
		Assert.True(Fade() > 0.9f);
	}

	[Fact]
	public void ABombIsLobbedInAnArcToWhereThePointerHitsTheGround()
	{
		Start("C#");
		Do("mouse 400 100");
		Vector3 target = Position("target");
		Assert.Equal(0, target.y, 3);
		Assert.Equal(0, target.x, 3);
		GameObject bomb = Engine.Objects.Single(g => g.name == "Bomb(Clone)");
		Vector3 last = bomb.transform.position, start = last;
		float highest = 0;
		// Each frame measures how far the bomb is above the straight line from start to target at
		// its current z. For a start at z 0 and a target at z 10, a bomb at z 5 is compared with
		// the line's midpoint height. The peak of that gap should come to about 2. A destroyed
		// bomb compares equal to null, which ends the wait.
		Assert.True(WaitFor(() =>
		{
			if (bomb == null) return true;
			last = bomb.transform.position;
			highest = System.Math.Max(highest, last.y - (start.y + (target.y - start.y) * (last.z - start.z) / (target.z - start.z)));
			return false;
		}, 1.2f));
		Assert.Equal(target.z, last.z, 2);
		Assert.Equal(2, highest, 1);

		Start("C#");
		Do("mouse 400 100");
		target = Position("target");
		// A pointer near the bottom of the screen leaves the target where the last ground hit put
		// it.
		Do("mouse 400 470");
		Assert.Equal(target, Position("target"));
	}

	[Fact]
	public void TheUnitWalksRunsTurnsAndJumps()
	{
		Start("C#");
		// Half a second of walking moves one unit, so 2 units a second; running then adds 2.5
		// more, so 5 a second.
		Do("key W 0.5");
		Assert.Equal(1, Position("unit").z, 1);
		Do("key LeftShift+W 0.5");
		Assert.Equal(3.5f, Position("unit").z, 1);
		Do("key Space", "wait 0.2");
		Assert.True(Position("unit").y > 1.5f);
		Do("wait 1");
		Assert.Equal(1, Position("unit").y, 2);

		Do("mouse 600 0", "key W 0.5");
		Assert.Equal(4, Position("unit").x, 1);
		Assert.Equal(3.5f, Position("unit").z, 1);
		Do("mouse 600 479");
		// The pointer at the bottom pitches the camera so that its forward y is sin 45°, about
		// 0.707.
		Assert.Equal(System.MathF.Sin(System.MathF.PI / 4), Camera.main.transform.forward.y, 3);
	}

	[Fact]
	public void TheOlderMainMenuSwapsMenuForGameAndSetsTheSound()
	{
		Start("C#");
		Assert.False(Shown("gamePlayer") || Shown("gameScoreText") || Shown("pause") || Shown("resume"));
		Assert.True(Shown("tapplay"));
		Do("click MainMenu.hide_MainMenu_Elements");
		Assert.False(Shown("tapplay") || Shown("likefb") || Shown("soundon") || Shown("soundoff"));
		Assert.True(Shown("gamePlayer") && Shown("gameScoreText") && Shown("pause") && Shown("resume"));

		Do("click MainMenu.soundOff soundoff");
		Assert.Equal(0, AudioListener.volume);
		Assert.False(Shown("soundoff"));
		Do("click MainMenu.soundOn soundon");
		Assert.Equal(1, AudioListener.volume);
		Assert.True(Shown("soundon"));
		Do("click MainMenu.facebookLike");
		Assert.Contains("[OpenURL] https://www.facebook.com/ExampleGamePage", Log);
	}
}
