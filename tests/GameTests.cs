/*
 * Drives the game through Program.Run and checks what the scripts change: health sprites, label
 * texts, positions, child counts, the saved best distance and the ad line on the console. Every
 * test begins from a fresh layout with a best distance of 0, because the constructor calls
 * Start(0); some tests call Start again with another value. Objects that are hidden are checked
 * with Assert.Null, since Find skips inactive objects.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in holds one scene at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test lays out the scene of the start and drives it with the start's own commands.
/// </summary>
public class GameTests {

	public GameTests()
	{
		Start(0);
	}

	static void Start(int bestDistance)
	{
		// Saved before the layout and its first frame, so the run already has this best distance;
		// BestDistanceIsKeptWhenARunFallsShort uses 5.
		PlayerPrefs.SetInt("PlayerHighScore", bestDistance);
		Program.LayOut();
		// The first frame runs every Start, as Program.Main does.
		Engine.Frame();
	}

	static void Run(params string[] commands)
	{
		foreach(string command in commands)
		{
			// Each command must be recognised, so a mistyped command fails the test instead of
			// doing nothing.
			Assert.True(Program.Run(command));
		}
	}

	static GameObject Find(string name)
	{
		return GameObject.Find(name);
	}

	static string Text(string label)
	{
		return Find(label).GetComponent<UILabel>().text;
	}

	static string Health()
	{
		return string.Join(" ", Enumerable.Range(1,4).Select(i => Find("Sprites_"+i).GetComponent<UISprite>().spriteName));
	}

	static Vector3 Diver()
	{
		return Find("SeaDiver").transform.position;
	}

	[Fact]
	public void RunStartsWithFullHealthNoScoreAndOnePathAhead()
	{
		Assert.Equal("power_bullet power_bullet power_bullet power_bullet", Health());
		Assert.Equal(" 0", Text("CurrScore"));
		Assert.Null(Find("GameOver"));
		Transform paths = Find("PathObjects").transform;
		Assert.Equal(1, paths.childCount);
		Assert.Equal(1000, paths.GetChild(0).localPosition.x);
	}

	[Fact]
	public void ButtonsSteerAndUpperCancelsThePush()
	{
		Run("press RightBtn", "wait 1");
		Assert.True(Diver().x>0);
		Run("press LeftBtn", "wait 3");
		Assert.True(Diver().x<0);
		float y = Diver().y;
		Run("press UpBtn", "wait 1");
		Assert.True(Diver().y>y);
		Run("hit Upper");
		Assert.Equal(0, Find("SeaDiver").GetComponent<ConstantForce>().force.y);
	}

	[Fact]
	public void CameraBackgroundsPathsAndDistanceFollowTheDiver()
	{
		Run("press RightBtn", "wait 9");
		Assert.InRange(Find("Camera").transform.position.x, Diver().x-10, Diver().x);
		// After nine seconds of pushing right, the first background is expected at 3072.
		Assert.Equal(3072, Find("BackGround1").transform.position.x);
		Transform paths = Find("PathObjects").transform;
		Assert.Equal(2, paths.childCount);
		Assert.InRange(paths.GetChild(1).position.x, 1670, 1700);
		Assert.Equal("Distance Cover : 23 m ", Text("CurrDistance"));
	}

	[Fact]
	public void TreasureAddsTenASecondLater()
	{
		Run("hit Box TresureBox");
		Assert.Null(Find("Box"));
		Assert.Equal(" + 10", Text("AddScore"));
		Assert.Equal(" 0", Text("CurrScore"));
		Run("wait 1");
		Assert.Equal(" 10", Text("CurrScore"));
		Assert.Null(Find("AddScore"));
	}

	[Fact]
	public void HitsAndTheBottomCostHealth()
	{
		Run("hit Rock Hurdle");
		Assert.Equal("power_bullet power_bullet power_bullet power_down_bullet", Health());
		// 0.6 s is 18 frames of OnCollisionStay on the bottom, and the test expects one more slot
		// to be lost.
		Run("touch Bottom 0.6");
		Assert.Equal("power_bullet power_bullet power_down_bullet power_down_bullet", Health());
	}

	[Fact]
	public void LeavingAHurdleKeepsTheStayTimerButLeavingTheBottomResetsIt()
	{
		// Two 0.4 s touches on a hurdle (12 frames each) cost a slot, but two on the bottom do
		// not; the exit between them is what differs.
		Run("touch Rock Hurdle 0.4", "touch Rock Hurdle 0.4");
		Assert.EndsWith("power_bullet power_down_bullet", Health());
		Start(0);
		Run("touch Bottom 0.4", "touch Bottom 0.4");
		Assert.EndsWith("power_bullet power_bullet", Health());
	}

	[Fact]
	public void GameOverFreezesTheDiverSavesTheBestDistanceAndShowsTheAd()
	{
		StringWriter console = new StringWriter();
		Console.SetOut(console);
		// A hit with no tag makes an "Untagged" Rock; four of them are expected to end the run.
		Run("press RightBtn", "wait 3", "hit Rock", "hit Rock", "hit Rock", "hit Rock");
		Vector3 at = Diver();
		Assert.Equal("Score : 0", Text("CurrScore"));
		Assert.Equal("Max Distance : 2 m", Text("MaxDistanceLbl"));
		Assert.Equal(2, PlayerPrefs.GetInt("PlayerHighScore", 0));
		Assert.Null(Find("GameOver"));
		// The game-over panel is expected only a second later, and the diver must not move in
		// between.
		Run("wait 1");
		Assert.NotNull(Find("GameOver"));
		Assert.Equal(at.x, Diver().x);
		Assert.Contains("Interstitial ad interstitial shown", console.ToString());
	}

	[Fact]
	public void BestDistanceIsKeptWhenARunFallsShort()
	{
		Start(5);
		Run("hit Rock", "hit Rock", "hit Rock", "hit Rock");
		Assert.Equal("Max Distance : 5 m", Text("MaxDistanceLbl"));
		Assert.Equal(5, PlayerPrefs.GetInt("PlayerHighScore", 0));
	}

	[Fact]
	public void PauseStopsTheTimersUntilResume()
	{
		// Pausing sets timeScale to 0, so deltaTime and the routine clock stop and "wait 2" must
		// not pay out the treasure.
		Run("hit Box TresureBox", "click PauseBtn");
		Assert.NotNull(Find("PausePanel"));
		Assert.Equal(0, Time.timeScale);
		Run("wait 2");
		Assert.Equal(" 0", Text("CurrScore"));
		Run("click ResumeBtn", "wait 1");
		Assert.Null(Find("PausePanel"));
		Assert.Equal(" 10", Text("CurrScore"));
	}

	[Fact]
	public void AFishComesEveryFiveSeconds()
	{
		Transform fish = Find("SceneController").transform;
		Assert.Equal(1, fish.childCount);
		Assert.Equal(1000, fish.GetChild(0).position.x);
		// 4.9 s is 147 frames and 0.2 s a further 6, which brackets the five-second fish.
		Run("wait 4.9");
		Assert.Equal(1, fish.childCount);
		Run("wait 0.2");
		Assert.Equal(2, fish.childCount);
	}

	[Fact]
	public void BackgroundFramesShowInTurn()
	{
		string shown = "";
		for(int i=0;i<4;i++)
		{
			// Each 0.5 s wait is 15 frames; the frame names shown are collected after each wait.
			Run("wait 0.5");
			shown += string.Concat(new[] { "Frame1", "Frame2", "Frame3" }.Where(f => Find(f)!=null));
		}
		Assert.Equal("Frame1Frame2Frame3Frame1", shown);
	}

	[Fact]
	public void APassedPathGoesWithItsGroup()
	{
		Run("pass");
		Assert.Equal(0, Find("PathObjects").transform.childCount);
	}

	[Fact]
	public void NoButtonPushesUp()
	{
		// Called directly with null, the case Run also produces for a button name that is not
		// found.
		Find("SeaDiver").GetComponent<PlayerHandler>().AddForceToPlayer(null);
		Run("wait 1");
		Assert.True(Diver().y>0);
	}
}
