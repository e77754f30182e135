/*
 * Runs the example program in-process with console input and output redirected, feeds it lines of
 * frame commands and compares what it prints; one test drives cameraRotation directly. The
 * constructor deletes the prefs file and clears SIGNIN, so each test starts unconsented and signed
 * out. Parallel runs are disabled because Console, static fields such as Input.touches and
 * Time.frameCount, and the prefs file are shared by the whole process.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class SceneTests
{
	const string start = "camera (36.57, 7.08, 67.11) distance 6.0";
	const string consented = "policy text hidden\nads initialized YOUR_UNITY_ADS_GAME_ID\ninterstitial at MainMenu\nPlay Games activated\n";

	public SceneTests()
	{
		File.Delete("playerprefs.txt");
		Environment.SetEnvironmentVariable("SIGNIN", null);
	}

	static string run(string input, params string[] args)
	{
		var output = new StringWriter();
		Console.SetIn(new StringReader(input));
		Console.SetOut(output);
		Assembly.Load("example").EntryPoint.Invoke(null, new object[] { args });
		return output.ToString();
	}

	/// <summary>
	/// Splitting on '\n' leaves an empty last element after the final newline, which is why tests
	/// expect "" or use SkipLast(1).
	/// </summary>
	static string[] drive(string input) => run(input, "drive").Split('\n');

	[Fact]
	public void CameraStartsBehindSpawnedCarAndOrbitsWithinPitchLimits()
	{
		Assert.Equal(new[] { start, "camera (36.28, 7.08, 67.12) distance 6.0", "camera (36.21, 5.84, 66.17) distance 6.0", "" },
			drive("\ntouch 640 400 10 0 0.02\ntouch 640 400 0 200 0.02\n"));
	}

	[Fact]
	public void TouchOnPedalsGearboxOrWheelLeavesCameraStill()
	{
		// Each touch lands inside a pad (gas 1110 to 1260 by 20 to 170, brake, transmission, then
		// wheel), unflipped since HitTest uses raw coordinates, so every frame prints the start
		// line.
		Assert.All(drive("touch 1180 90 30 30 0.02\ntouch 1010 90 30 30 0.02\ntouch 90 270 30 30 0.02\ntouch 90 90 30 30 0.02").SkipLast(1), line => Assert.Equal(start, line));
	}

	[Fact]
	public void TouchDeltaScalesByFrameTimeOrFallsBackToOne()
	{
		string[] moves = drive("touch 640 400 10 0 0.02\ntouch 640 400 20 0 0.04\ntouch 640 400 10 0 0\n");
		Assert.Equal(new[] { "(36.28,", "(35.98,", "(35.69," }, moves.SkipLast(1).Select(line => line.Split(' ')[1]));
	}

	[Fact]
	public void UpsideDownCarReversesHorizontalDrag()
	{
		var none = new GUITexture();
		var cam = new cameraRotation { target = new Transform { rotation = Quaternion.Euler(0, 0, 180) }, gasPedal = none, brakePedal = none, transmissionControl = none, steeringWheel = new TouchSteering { wheel = none } };
		Input.touches = new[] { new Touch { phase = TouchPhase.Moved, deltaPosition = new Vector2(10, 0) } };
		cam.Update();
		// A 10-pixel horizontal drag with the target rolled 180 degrees turns yaw to -4 instead of
		// +4.
		Assert.Equal(-4, cam.transform.eulerAngles.y);
	}

	[Fact]
	public void DistanceGrowsPastSixtyDegreesWithinSixToEight()
	{
		string[] frames = drive("touch 640 400 0 -50 0.02" + new string('\n', 25) + "touch 640 400 0 100 0.02" + new string('\n', 25));
		// [^3..] takes the distance's last three characters; frame 0 is the drag, 24 the last idle
		// frame at the 8.0 cap, 25 the reverse drag, 49 settled at 6.0.
		Assert.Equal(new[] { "6.1", "8.0", "7.9", "6.0" }, new[] { 0, 24, 25, 49 }.Select(i => frames[i][^3..]));
	}

	[Fact]
	public void LoadingScreenLoadsPickedLevelAndFillsBar()
	{
		string[] lines = run(new string('\n', 12), "loading", "farm", "400", "640").Split('\n');
		Assert.Equal("loading level farm", lines[0]);
		Assert.Equal(new[] { "draw loading (0, 0, 400, 640)", "draw bar (0, 615, 200, 25)" }, lines[9..11]);
		// Frame 12 is past ten frames, so progress is capped at 1 and the bar is full width.
		Assert.Equal("draw bar (0, 615, 400, 25)", lines[24]);
	}

	[Fact]
	public void ConsentStartsAdsAndTriesSignInOnce()
	{
		const string shown = "draw menu (0, 0, 1280, 800)\n";
		Assert.Equal(consented + "sign-in failed\n" + shown + consented + shown, run("\nacceptPolicy\nacceptPolicy\n", "menu"));
		// A later run with no input still prints the consent lines, so acceptance persists through
		// playerprefs.txt.
		Assert.Equal(consented, run("", "menu"));
	}

	[Fact]
	public void MenuButtonsLoadLevelOpenStoreAndSignInBeforeLeaderboardOnScaledScreen()
	{
		PlayerPrefs.SetInt("acceptPolicy", 1);
		Environment.SetEnvironmentVariable("SIGNIN", "1");
		// The draw lines are removed; the two taps at 50 370 yield one sign-in and then one
		// leaderboard line.
		Assert.Equal(consented + "load level levelSelect\nopen market://details?id=com.zalmeren.tractorparkingsimulator3d\nsign-in succeeded\nleaderboard shown\n",
			run("tap 260 50\ntap 320 50\ntap 380 50\ntap 50 370\ntap 50 370\n", "menu", "640", "400").Replace("draw menu (0, 0, 640, 400)\n", ""));
	}
}
