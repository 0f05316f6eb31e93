// The start: plays the engine's part, as Unity would load the race scene and run its frames.
using UnityEngine;

public static class Race
{
	/// <summary>
	/// Only scripts added through Script&lt;T&gt; are here, so only they get Send's messages;
	/// components added with AddComponent alone get none.
	/// </summary>
	public static readonly List<MonoBehaviour> scripts = new List<MonoBehaviour> ();
	public static GameObject mainCamera;
	public static UISprite countdownSprite;
	public static PedaButton pedal;
	public static PedaRaceButton racePedal;

	static GameObject Make (string name, string tag = "Untagged", float x = 0, float z = 0)
	{
		// The GameObject constructor puts the object in the scene, and every object made here
		// stands at y 0.
		var made = new GameObject (name) { tag = tag };
		made.transform.position = new Vector3 (x, 0, z);
		return made;
	}

	static T Script<T> (GameObject owner) where T : MonoBehaviour, new ()
	{
		var script = owner.AddComponent<T> ();
		scripts.Add (script);
		return script;
	}

	// Builds what the scripts look up; args [0], when given, is the saved car choice.
	public static void Build (params string[] args)
	{
		// The scene, coroutines and script list are static, so they are emptied first for a second
		// Build to start anew; Time.time and PlayerPrefs are not reset.
		GameObject.scene.Clear ();
		MonoBehaviour.coroutines.Clear ();
		scripts.Clear ();
		if (args.Length > 0) PlayerPrefs.SetInt ("CarId", int.Parse (args [0]));
		// Both prefabs are tagged Player and leave the scene once handed to Resources, so Cars
		// counts only the clone of one of them.
		for (var i = 1; i <= 2; i++) {
			var prefab = Make ("PlayerCar" + i, "Player");
			prefab.AddComponent<Car> ();
			Resources.Add ("Prefabs/PlayerCar" + i, prefab);
		}
		// aicar2 stands at x 1100, the point the minimap test expects to be drawn at x 161.
		foreach (var tag in new [] { "aicar", "aicar2", "aicar3", "aicar4" })
			Make (tag, tag, tag == "aicar2" ? 1100 : 0).AddComponent<AICarScript> ();
		mainCamera = Make ("Main Camera", "MainCamera");
		mainCamera.AddComponent<CarCamera> ();
		Make ("scamera", "scamera");
		Make ("twc", "twc");
		Make ("CenterOfMass");
		var ui = Make ("UI");
		countdownSprite = ui.AddComponent<UISprite> ();
		ui.AddComponent<GamePLayUI> ().sprtCoundown = countdownSprite;
		Script<countDowno> (ui).countMax = 3;
		pedal = Script<PedaButton> (ui);
		racePedal = Script<PedaRaceButton> (ui);
		Script<MiniMapScript> (Make ("MiniMap", x: 550, z: 350));
		Script<Spin> (Make ("Spin"));
		Script<RotateAroundObject> (Make ("Orbiter", x: 10)).target = Make ("Centre").transform;
	}

	// Calls the message by name on each enabled script, as Unity does.
	public static void Send (string message)
	{
		// GetMethod finds only public methods, and a script without one of that name is skipped.
		foreach (var script in scripts)
			if (script.enabled) script.GetType ().GetMethod (message)?.Invoke (script, null);
	}

	public static void Frame (float deltaTime)
	{
		// Update runs before waiting coroutines resume, and OnGUI runs last, so a coroutine due
		// this frame acts after that frame's Update.
		Time.deltaTime = deltaTime;
		Time.time += deltaTime;
		Send ("Update");
		MonoBehaviour.ResumeCoroutines ();
		Send ("OnGUI");
	}

	/// <summary>
	/// Objects with neither component give null, which OfType drops.
	/// </summary>
	public static List<Behaviour> Cars () =>
		GameObject.scene.Select (o => o.GetComponent (typeof (Car)) ?? o.GetComponent (typeof (AICarScript))).OfType<Behaviour> ().ToList ();

	public static void Main (string[] args)
	{
		Build (args);
		Send ("Start");
		// Twelve frames of 0.25 s cover three seconds of game time.
		for (var frame = 1; frame <= 12; frame++) {
			Frame (0.25f);
			var cars = Cars ();
			// A touch goes down on frame 4 and up on frame 5.
			if (frame == 4 || frame == 5) {
				// This is true on frame 4 and false on frame 5, so both pedals read pressed in
				// frame 4's line only.
				pedal.OnPress (frame == 4);
				racePedal.OnPress (frame == 4);
			}
			Console.WriteLine ($"{Time.time:0.00} s: sprite {countdownSprite.spriteName} {(countdownSprite.enabled ? "shown" : "hidden")}, "
				+ $"cars enabled {cars.Count (c => c.enabled)} of {cars.Count}, main camera {(mainCamera.activeSelf ? "on" : "off")}, "
				+ $"pedals {(pedal.PedalPressed && racePedal.PedalRacePressed ? "pressed" : "up")}");
		}
	}
}
