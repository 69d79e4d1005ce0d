// The start: plays Unity's part on a phone. It boots the game's first scene, MainMenu, runs the frame loop, and
// reads one command a line (touches, keys, tilt, contacts, animation events, show, prefs); see README.md.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public partial class Player
{
	/// <summary>
	/// Every frame advances by this step times Time.timeScale, so at timeScale 0.5 a frame is 1/120
	/// s, and at 0 time stands still.
	/// </summary>
	const float Step = 1 / 60f;
	/// <summary>
	/// The centre of the screen; with Screen at 640 by 960 that is (320, 480). `hold` presses here
	/// and `drag` keeps its height.
	/// </summary>
	static readonly Vector3 Middle = new Vector3(Screen.width / 2f, Screen.height / 2f, 0);
	/// <summary>
	/// True once a script has called Application.Quit; Main and `frames` stop as soon as it is set.
	/// </summary>
	public bool Stopped => Application.quitting;

	/// <summary>
	/// Reads standard input a line at a time until the input ends or the game quits, and hands each
	/// line to Run.
	/// </summary>
	public static void Main()
	{
		var player = new Player();
		string line;
		while (!player.Stopped && (line = Console.ReadLine()) != null) player.Run(line);
	}

	// A new game: whatever an earlier one left (objects, saved progress, time, input) is gone, and MainMenu is loaded.
	public Player()
	{
		// Only root objects are passed to Kill. ToList copies GameObject.live before any Kill
		// runs, so changes to the live list during the loop cannot disturb the enumeration.
		foreach (var go in GameObject.live.Where(g => g.transform.parent == null).ToList()) go.Kill();
		GameObject.dying.Clear();
		MonoBehaviour.routines.Clear();
		PlayerPrefs.values.Clear();
		prefabs.Clear();
		Time.time = 0;
		Time.timeScale = 1;
		AudioListener.volume = 1;
		Input.mousePosition = Input.acceleration = Vector3.zero;
		Application.quitting = false;
		Application.pendingLevel = null;
		// A fixed seed makes every new game draw the same random numbers, so a script of commands
		// gives the same output each run.
		UnityEngine.Random.source = new System.Random(1);
		RRInappBillingPluginKit.AnswerPaidForTest(false);
		RRInappBillingPluginKit.pending = null;
		// Prefabs are built on demand by LoadPrefab; prefabs was cleared above, so a new game
		// builds them afresh.
		Resources.loader = LoadPrefab;
		// The menu's objects exist from construction on, but their Start only runs in the first
		// Frame.
		Load("MainMenu");
	}

	public void Run(string line)
	{
		// Text after '#' is dropped and empty words are skipped, so "tap  PlayButton # go" gives
		// verb tap and the single argument PlayButton.
		var words = line.Split('#')[0].Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return;
		// A missing argument (IndexOutOfRange), an unparsable number or an unknown verb
		// (FormatException) and an ArgumentException become one "bad command" line. Any other
		// exception leaves Run and ends Main.
		try { Command(words[0], words.Skip(1).ToArray()); }
		catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException || e is ArgumentException) { Console.WriteLine("error: bad command: " + line); }
	}

	void Command(string verb, string[] a)
	{
		switch (verb)
		{
			// `frames N` runs N frames and stops early on quit; zero or a negative N runs none.
			case "frames": for (int i = int.Parse(a[0]); i > 0 && !Stopped; i--) Frame(); break;
			case "tap":
				// `tap` takes two frames: a press with down set, then a release.
				var target = Need(a[0]);
				if (target == null) return;
				var point = ScreenPoint(target);
				// Menus parked at x = 20 land at 20 × 640 = 12800 px, so they cannot be tapped
				// until they move onto the screen.
				if (!OnScreen(point)) { Console.WriteLine("error: " + a[0] + " is not on the screen"); return; }
				Press(point, true); Frame();
				Release(); Frame();
				break;
			case "hold":
				// `hold N` presses the middle for N frames, with down only on the first, and then
				// releases in one more frame. `hold 3` takes 4 frames.
				for (int i = 0; i < int.Parse(a[0]); i++) { Press(Middle, i == 0); Frame(); }
				Release(); Frame();
				break;
			case "drag":
				float x1 = Fraction(a[0]), x2 = Fraction(a[1]);
				// Six presses step from x1 to x2 in fifths, then a release frame, 7 frames in all.
				// `drag 0.2 0.8` presses at 128, 204.8, 281.6, 358.4, 435.2 and 512 px, at mid
				// height.
				for (int i = 0; i <= 5; i++) { Press(new Vector3((x1 + (x2 - x1) * i / 5) * Screen.width, Middle.y, 0), i == 0); Frame(); }
				Release(); Frame();
				break;
			case "key":
				// Only escape is accepted. Any other key throws, and Run reports a bad command.
				if (a[0] != "escape") throw new FormatException();
				// The key is held for one frame and reported released in the next.
				Input.keyHeld = true; Frame();
				Input.keyUp = true; Frame();
				break;
			// Sets only the y of acceleration and runs no frame; the tilt stays until the next
			// `tilt`.
			case "tilt": Input.acceleration = new Vector3(0, Fraction(a[0]), 0); break;
			// Every component of the first object gets OnTriggerEnter with the second one's
			// collider, and then the reverse.
			case "touch": Contact(a[0], a[1], (x, y) => Call(x, "OnTriggerEnter", y.collider), (x, y) => Call(y, "OnTriggerEnter", x.collider)); break;
			case "leave": Contact(a[0], a[1], (x, y) => Call(x, "OnTriggerExit", y.collider), (x, y) => Call(y, "OnTriggerExit", x.collider)); break;
			case "hit":
				float force = Fraction(a[2]);
				// Each side gets its own Collision, with the other object as gameObject and the
				// force along y.
				Contact(a[0], a[1], (x, y) => Call(x, "OnCollisionEnter", Collide(x, y, force)), (x, y) => Call(y, "OnCollisionEnter", Collide(y, x, force)));
				break;
			case "rest":
				// With zero velocity, Frame's movement step no longer moves the body.
				var body = Need(a[0])?.rigidbody;
				if (body != null) body.velocity = Vector3.zero;
				break;
			case "event":
				var holder = Need(a[0]);
				// Only pairs listed in Events count, and the component's exact type must match, so
				// a subclass is not found. An optional third word is passed as the event's
				// argument.
				var clip = holder?.components.FirstOrDefault(c => Events.Contains((c.GetType(), a[1])));
				if (clip != null) Send(clip, a[1], a.Length > 2 ? a[2] : null);
				else if (holder != null) Console.WriteLine("error: " + a[0] + " has no animation event " + a[1]);
				break;
			case "show": Show(); break;
			case "prefs":
				// Keys are printed in ordinal order and values in invariant culture, so 0.5 always
				// prints as "0.5" whatever the machine's locale.
				foreach (var p in PlayerPrefs.values.OrderBy(p => p.Key, StringComparer.Ordinal))
					Console.WriteLine(p.Key + " = " + Convert.ToString(p.Value, CultureInfo.InvariantCulture));
				break;
			// An unknown verb ends up in Run's catch as a bad command.
			default: throw new FormatException();
		}
	}

	/// <summary>
	/// Parsing is invariant, so "0.5" reads the same in every locale.
	/// </summary>
	static float Fraction(string s) => float.Parse(s, CultureInfo.InvariantCulture);

	// An active object by name, NAME:N for the N-th of several in the scene's order, or a path from one (Tropik/country_lock).
	static GameObject Need(string name)
	{
		// "Tropik:2/country_lock" splits into path ["Tropik:2", "country_lock"] and nth ["Tropik",
		// "2"].
		var path = name.Split('/');
		var nth = path[0].Split(':');
		// Only active objects are searched for the first name. An N past the count gives null, and
		// so does 0, since index -1 yields the default. A child found by Find may be inactive,
		// which the check below catches.
		var go = Live().Where(g => g.name == nth[0]).ElementAtOrDefault(nth.Length > 1 ? int.Parse(nth[1]) - 1 : 0);
		foreach (var child in path.Skip(1)) go = go?.transform.Find(child)?.gameObject;
		if (go == null || !go.activeInHierarchy) { Console.WriteLine("error: no active object " + name); return null; }
		return go;
	}

	// GUI objects stand in screen fractions; the others are seen through the camera.
	static Vector3 ScreenPoint(GameObject go) =>
		go.GetComponent<GUITexture>() != null || go.GetComponent<GUIText>() != null ? new Vector3(go.transform.position.x * Screen.width, go.transform.position.y * Screen.height, 0)
			: Camera.main.WorldToScreenPoint(go.transform.position);

	/// <summary>
	/// The edges count as on the screen.
	/// </summary>
	static bool OnScreen(Vector3 p) => p.x >= 0 && p.x <= Screen.width && p.y >= 0 && p.y <= Screen.height;

	/// <summary>
	/// Frame clears held at its end, so a hold must press again every frame; down is set only when
	/// the caller asks for it.
	/// </summary>
	static void Press(Vector3 point, bool down)
	{
		Input.mousePosition = point;
		Input.down = down;
		Input.held = true;
	}

	/// <summary>
	/// Only up is set; held was already cleared by the frame that followed the last press.
	/// </summary>
	static void Release() => Input.up = true;

	/// <summary>
	/// Both names are looked up first, and nothing is sent unless both are found; the first
	/// object's handler always runs before the second's.
	/// </summary>
	static void Contact(string a, string b, Action<GameObject, GameObject> toA, Action<GameObject, GameObject> toB)
	{
		GameObject x = Need(a), y = Need(b);
		if (x == null || y == null) return;
		toA(x, y);
		toB(x, y);
	}

	/// <summary>
	/// Built from self's side: `hit A B 2` gives A a Collision naming B, with impactForceSum (0, 2,
	/// 0) and one contact whose thisCollider is A's.
	/// </summary>
	static Collision Collide(GameObject self, GameObject other, float force) => new Collision
	{
		gameObject = other,
		impactForceSum = new Vector3(0, force, 0),
		contacts = new[] { new ContactPoint { thisCollider = self.collider, otherCollider = other.collider } },
	};

	// One frame of 1/60 s: Start, FixedUpdate and physics, Update, coroutines, destroys, then a pending level load.
	void Frame()
	{
		// Time moves before any script runs, so the first frame already sees Time.time = 1/60.
		Time.deltaTime = Step * Time.timeScale;
		Time.time += Time.deltaTime;
		// RRInappBillingPluginKit.Answer runs before any script callback of the frame.
		RRInappBillingPluginKit.Answer();
		// Start is repeated until no enabled, unstarted component is left on an active object.
		// Objects made or enabled inside Start therefore start in the same frame. Each component
		// is marked started before its Start runs, so a Start that throws is not tried again.
		for (var fresh = Fresh(); fresh.Count > 0; fresh = Fresh())
			foreach (var c in fresh) { c.started = true; Send(c, "Start"); }
		// While paused (timeScale 0), FixedUpdate and movement are skipped, but Update and
		// coroutines still run.
		if (Time.timeScale > 0)
		{
			Each("FixedUpdate");
			// Plain integration with no gravity or collisions: velocity (0, 3, 0) moves a body
			// 0.05 per frame.
			foreach (var body in Live().Select(g => g.rigidbody).Where(r => r != null && !r.isKinematic))
				body.transform.position += body.velocity * Time.deltaTime;
		}
		Each("Update");
		foreach (var r in MonoBehaviour.routines.ToList())
		{
			// A destroyed owner drops its routines. An inactive owner, or one whose until time has
			// not yet come, keeps its routine waiting.
			if (r.owner.destroyed) { MonoBehaviour.routines.Remove(r); continue; }
			if (!r.owner.gameObject.activeInHierarchy || Time.time < r.until) continue;
			// Step returning false means the routine has finished. A routine that throws is
			// removed and reported.
			try { if (!MonoBehaviour.Step(r)) MonoBehaviour.routines.Remove(r); }
			catch (Exception e) { MonoBehaviour.routines.Remove(r); Report(e, r.owner, "coroutine"); }
		}
		// Destroy requests are carried out only after all scripts of the frame have run, and
		// objects that are already destroyed are skipped.
		foreach (var go in GameObject.dying.ToList()) if (!go.destroyed) go.Kill();
		GameObject.dying.Clear();
		// A level asked for during a frame is loaded at its end, after the destroys, so the new
		// scene's Start runs in the next frame.
		if (Application.pendingLevel != null) Load(Application.pendingLevel);
		// Clearing the input flags makes each press, release or key event last for exactly one
		// frame.
		Input.down = Input.held = Input.up = Input.keyHeld = Input.keyUp = false;
	}

	/// <summary>
	/// A snapshot of the objects active in the hierarchy right now.
	/// </summary>
	static List<GameObject> Live() => GameObject.live.Where(g => g.activeInHierarchy).ToList();

	static List<Component> Fresh() => Live().SelectMany(g => g.components).Where(c => !c.started && Enabled(c)).ToList();

	/// <summary>
	/// Components that are not Behaviours have no enabled flag and always count as enabled.
	/// </summary>
	static bool Enabled(Component c) => !(c is Behaviour b) || b.enabled;

	/// <summary>
	/// The component list is copied, and each component is checked again just before its call. One
	/// destroyed, disabled or deactivated earlier in the pass is therefore skipped, and one added
	/// during the pass waits for its Start.
	/// </summary>
	static void Each(string method)
	{
		foreach (var go in Live())
			foreach (var c in go.components.ToList())
				if (c.started && !c.destroyed && go.activeInHierarchy && Enabled(c)) Send(c, method);
	}

	/// <summary>
	/// Goes to every component, whether or not it is enabled or started.
	/// </summary>
	static void Call(GameObject go, string method, object arg)
	{
		foreach (var c in go.components.ToList()) Send(c, method, arg);
	}

	/// <summary>
	/// A TargetInvocationException is unwrapped, so the report names the script's own exception;
	/// other exceptions pass on to the caller.
	/// </summary>
	static void Send(Component c, string method, params object[] args)
	{
		try { c.Send(method, args); }
		catch (TargetInvocationException e) { Report(e.InnerException, c, method); }
	}

	// As Unity's console does, a script's exception is printed and the game goes on.
	static void Report(Exception e, Component c, string method) =>
		Console.WriteLine("error: " + e.GetType().Name + " in " + c.GetType().Name + "." + method + ": " + e.Message);

	/// <summary>
	/// pendingLevel is cleared first, so a LoadLevel made while this scene is being built is kept
	/// for a later frame.
	/// </summary>
	void Load(string scene)
	{
		Application.pendingLevel = null;
		// Objects marked kept survive the change of scene. For an unknown scene the old roots are
		// still gone, while loadedLevelName stays as it was.
		foreach (var go in GameObject.live.Where(g => g.transform.parent == null && !g.kept).ToList()) go.Kill();
		var before = new HashSet<GameObject>(GameObject.live);
		if (!Build(scene)) { Console.WriteLine("error: no scene " + scene); return; }
		Application.loadedLevelName = scene;
		// Only the objects Build created are enabled, and only after loadedLevelName has been set.
		foreach (var go in GameObject.live.Where(g => !before.Contains(g)).ToList()) go.Enable();
	}

	// The scene's name, then each active object on the screen that shows a text, a texture or a drawing: its name, screen point and text.
	void Show()
	{
		Console.WriteLine("scene: " + Application.loadedLevelName);
		foreach (var go in Live())
		{
			// A GUIText's text comes first, then a TextMesh's.
			string text = go.GetComponent<GUIText>()?.text ?? go.GetComponent<TextMesh>()?.text;
			if (text == null && go.GetComponent<GUITexture>() == null && go.GetComponent<Renderer>() == null) continue;
			var p = ScreenPoint(go);
			if (!OnScreen(p)) continue;
			// Coordinates are rounded with Math.Round, which rounds halves to even, so 2.5 prints
			// as 2. Newlines become \n, so each object stays on one line.
			Console.WriteLine(go.name + " (" + Math.Round(p.x) + ", " + Math.Round(p.y) + ")" + (text == null ? "" : " \"" + text.Replace("\n", "\\n") + "\""));
		}
	}
}
