// Does the engine's part: builds a scene's objects, starts them, then runs a frame for each line read.
using System;
using System.Globalization;
using UnityEngine;

string scene = args.Length > 0 ? args[0] : "";
// The loading scene takes its level name as args[1], so the optional width and height move one
// place later: "loading farm 400 640" gives at = 2 and a 400 by 640 screen.
int at = scene == "loading" ? 2 : 1;
bool sized = args.Length > at + 1;
// Without a size, loading defaults to portrait 800 by 1280 and the other scenes to landscape 1280
// by 800.
Screen.width = sized ? int.Parse(args[at]) : at == 2 ? 800 : 1280;
Screen.height = sized ? int.Parse(args[at + 1]) : at == 2 ? 1280 : 800;
Texture2D texture(string name) => new Texture2D { name = name, width = 200, height = 100 };
GUITexture pad(float x, float y) => new GUITexture { pixelInset = new Rect(x, y, 150, 150) };
// Stays null outside the drive scene, which turns off the per-frame camera line.
cameraRotation camera = null;
MonoBehaviour[] scripts;
if (scene == "menu")
	scripts = new[] { new mainMenuScript { mainTexture = texture("menu"), startGameBtn = texture("start"), rateGameBtn = texture("rate"), leaderBoardBtn = texture("leaderboard"), gui = new GUIStyle(), textHolder = new GameObject { name = "policy text" } } };
else if (scene == "loading" && args.Length > 1)
{
	Game.level_name = args[1];
	scripts = new[] { new loadingScript { mainTexture = texture("loading"), progressBar = texture("bar") } };
}
else if (scene == "drive")
{
	var car = new setPos();
	camera = new cameraRotation { target = car.transform, transform = { rotation = Quaternion.Euler(45, 0, 0) }, gasPedal = pad(1110, 20), brakePedal = pad(940, 20), transmissionControl = pad(20, 200), steeringWheel = new TouchSteering { wheel = pad(20, 20) } };
	scripts = new MonoBehaviour[] { car, camera };
}
else
{
	Console.Error.WriteLine("scenes: menu, loading LEVEL, drive");
	return 1;
}
// Restored before each script's call so a GUI scale set by one script does not carry into the
// next.
Matrix4x4 identity = GUI.matrix;
void call(string method)
{
	foreach (MonoBehaviour script in scripts)
	{
		GUI.matrix = identity;
		// GetMethod with Type.EmptyTypes finds only a public parameterless method, and the ?.
		// skips scripts that have none.
		script.GetType().GetMethod(method, Type.EmptyTypes)?.Invoke(script, null);
	}
}
call("Start");
Time.deltaTime = 0.02f;
for (string line; (line = Console.ReadLine()) != null;)
{
	// A line is "touch x y dx dy dt", "tap x y", any other word naming a method to call, or blank
	// for an idle frame.
	string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	float n(int i) => float.Parse(words[i], CultureInfo.InvariantCulture);
	// Cleared every frame, so a touch lasts exactly one frame.
	Input.touches = new Touch[0];
	if (words.Length == 0) { }
	else if (words[0] == "touch")
		Input.touches = new[] { new Touch { phase = TouchPhase.Moved, position = new Vector2(n(1), n(2)), deltaPosition = new Vector2(n(3), n(4)), deltaTime = n(5) } };
	else if (words[0] == "tap")
		Input.touches = new[] { new Touch { phase = TouchPhase.Began, position = new Vector2(n(1), n(2)) } };
	else
		call(words[0]);
	// Counted before Update so frame-based progress includes this frame.
	Time.frameCount++;
	call("Update");
	call("OnGUI");
	if (camera != null)
		Console.WriteLine($"camera {camera.transform.position} distance {camera.distance:0.0}");
}
return 0;
