/*
 * Runs the game's Unity scenes from text lines, one fixed frame at a time. Start registers the
 * menu and match scenes and their resources, loads main_start_UI and runs one frame. Do splits
 * each line into words and turns it into a SendMessage call, a touch sequence, a key press, a
 * button release or a wait; each of these advances EngineHost by Frame. FindActive and PrintScreen
 * walk the active hierarchy under EngineHost.Roots depth-first. Make and Make<T> are the helpers
 * the scene builders use to create objects.
 */
using System;
using System.Globalization;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

// The Unity player's part: registers the scenes, runs frames of 1/60 s and turns input lines into clicks, touches and keys.
public static partial class Host
{
	/// <summary>
	/// Wait and Swipe turn seconds into frame counts with this step: at 60 steps a second, 0.25 s
	/// is 15 frames.
	/// </summary>
	public const float FrameTime = 1 / 60f;

	public static void Start ()
	{
		// The scene builders and resources are registered first, then the first scene is loaded by
		// name and given one frame.
		RegisterMenu ();
		RegisterMatch ();
		EngineHost.LoadScene ("main_start_UI");
		Frame ();
	}

	public static void Frame ()
	{
		EngineHost.Frame (FrameTime);
	}

	public static void Wait (float seconds)
	{
		// The loop stops early once a quit is requested. Zero or negative seconds run no frame.
		for (float t = 0; t < seconds && !EngineHost.QuitRequested; t += FrameTime) {
			Frame ();
		}
	}

	// Runs one input line: click, tap, swipe, key, button, wait, screen. Returns what is printed.
	public static string Do (string line)
	{
		// Empty entries are dropped, so repeated spaces do not shift the word positions. A blank
		// line prints nothing.
		string[] w = line.Trim ().Split (' ', StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) {
			return "";
		}
		switch (w [0]) {
		case "click":
			GameObject target = FindActive (w [1]);
			if (target == null) {
				return "no " + w [1] + " on the screen\n";
			}
			// A fourth word becomes the message's argument through Argument. For example, "click
			// Sound SetOn true" sends the bool true. Any words after the fourth are ignored.
			if (w.Length > 3) {
				target.SendMessage (w [2], Argument (w [3]));
			} else {
				target.SendMessage (w [2]);
			}
			// One frame follows the message so that its effects show before the next line runs.
			Frame ();
			break;
		case "tap":
			Vector2 at = new Vector2 (Number (w [1]), Number (w [2]));
			// A tap is a Began touch and an Ended touch at the same point, with each followed by
			// its own frame.
			Touch (TouchPhase.Began, at, Vector2.zero);
			Touch (TouchPhase.Ended, at, Vector2.zero);
			break;
		case "swipe":
			Swipe (new Vector2 (Number (w [1]), Number (w [2])), new Vector2 (Number (w [3]), Number (w [4])), Number (w [5]));
			break;
		case "key":
			EngineHost.KeyDown ((KeyCode)Enum.Parse (typeof(KeyCode), w [1]));
			Frame ();
			break;
		case "button":
			EngineHost.ButtonUp (w [1]);
			Frame ();
			break;
		case "wait":
			Wait (Number (w [1]));
			break;
		case "screen":
			return PrintScreen ();
		default:
			return "unknown: " + line + "\n";
		}
		// Every command except screen, and except the two error texts, prints nothing.
		return "";
	}

	public static void Swipe (Vector2 from, Vector2 to, float seconds)
	{
		// The count is rounded and is at least 1. For example, 0.25 s gives 15 Moved touches and 0
		// s gives 1. The Began and Ended touches add two more frames.
		int frames = Math.Max (1, (int)Math.Round (seconds / FrameTime));
		Touch (TouchPhase.Began, from, Vector2.zero);
		Vector2 last = from;
		for (int i = 1; i <= frames; i++) {
			// The last step lands exactly on to. Each delta is the step from the previous point:
			// from (0,0) to (30,0) in 0.05 s gives 3 moves, each with delta (10,0).
			Vector2 p = from + (to - from) * ((float)i / frames);
			Touch (TouchPhase.Moved, p, p - last);
			last = p;
		}
		Touch (TouchPhase.Ended, to, Vector2.zero);
	}

	static void Touch (TouchPhase phase, Vector2 position, Vector2 delta)
	{
		EngineHost.SetTouch (phase, position, delta);
		Frame ();
	}

	static float Number (string s)
	{
		return float.Parse (s, CultureInfo.InvariantCulture);
	}

	static object Argument (string s)
	{
		int i;
		bool b;
		// An integer is tried first, then a bool, and anything else stays a string. So "2" becomes
		// int 2, "true" becomes a bool, and "1.5" stays a string.
		if (int.TryParse (s, out i)) {
			return i;
		}
		if (bool.TryParse (s, out b)) {
			return b;
		}
		return s;
	}

	// The active object of that name, anywhere in the scene; "name#3" is the third of that name (items made from one prefab).
	public static GameObject FindActive (string name)
	{
		// "Item#3" gives hash 4, name "Item" and skip 2, so two earlier matches are passed over. A
		// name starting with '#', or with a non-number after it, is searched whole with skip 0.
		int skip = 0;
		int hash = name.LastIndexOf ('#');
		if (hash > 0 && int.TryParse (name.Substring (hash + 1), out skip)) {
			name = name.Substring (0, hash);
			skip--;
		}
		// skip is passed by reference, so counting continues from one root to the next in Roots
		// order.
		foreach (GameObject root in EngineHost.Roots) {
			GameObject found = FindActive (root.transform, name, ref skip);
			if (found != null) {
				return found;
			}
		}
		return null;
	}

	static GameObject FindActive (Transform t, string name, ref int skip)
	{
		// An inactive object ends the search of its whole subtree, so nothing in it matches or
		// counts toward "#n".
		if (!t.gameObject.activeInHierarchy) {
			return null;
		}
		// skip counts down only on a name match, because && stops at a different name.
		if (t.name == name && skip-- == 0) {
			return t.gameObject;
		}
		for (int i = 0; i < t.childCount; i++) {
			GameObject found = FindActive (t.GetChild (i), name, ref skip);
			if (found != null) {
				return found;
			}
		}
		return null;
	}

	// Each active object with its text or picture, indented by hierarchy.
	public static string PrintScreen ()
	{
		StringBuilder s = new StringBuilder ("[" + EngineHost.CurrentScene + "]\n");
		foreach (GameObject root in EngineHost.Roots) {
			Print (s, root.transform, 0);
		}
		return s.ToString ();
	}

	static void Print (StringBuilder s, Transform t, int depth)
	{
		if (!t.gameObject.activeInHierarchy) {
			return;
		}
		// Two spaces are added for each level of depth.
		s.Append (' ', depth * 2).Append (t.name);
		Text text = t.GetComponent<Text> ();
		GUIText guiText = t.GetComponent<GUIText> ();
		Image image = t.GetComponent<Image> ();
		RawImage raw = t.GetComponent<RawImage> ();
		GUITexture guiTexture = t.GetComponent<GUITexture> ();
		AudioSource audio = t.GetComponent<AudioSource> ();
		Toggle toggle = t.GetComponent<Toggle> ();
		Slider slider = t.GetComponent<Slider> ();
		Renderer renderer = t.GetComponent<Renderer> ();
		if (text != null && text.enabled) {
			s.Append (" \"").Append (text.text).Append ('"');
		}
		if (guiText != null && guiText.enabled) {
			s.Append (" \"").Append (guiText.text).Append ('"');
		}
		if (image != null && image.enabled && image.sprite != null) {
			s.Append (" <").Append (image.sprite.name).Append ('>');
		}
		if (raw != null && raw.enabled && raw.texture != null) {
			s.Append (" <").Append (raw.texture.name).Append ('>');
		}
		if (guiTexture != null && guiTexture.enabled && guiTexture.texture != null) {
			s.Append (" <").Append (guiTexture.texture.name).Append ('>');
		}
		if (renderer != null && renderer.enabled && renderer.sharedMaterial != null && renderer.sharedMaterial.mainTexture != null) {
			s.Append (" <").Append (renderer.sharedMaterial.mainTexture.name).Append ('>');
		}
		if (audio != null && audio.isPlaying) {
			s.Append (" (playing)");
		}
		if (toggle != null && toggle.isOn) {
			s.Append (" [on]");
		}
		if (t.GetComponent<Rigidbody> () != null) {
			s.Append (" at ").Append (t.position);
		}
		if (slider != null) {
			// The value is shown with up to two decimals in invariant culture: 0.5 prints as "0.5"
			// and 1/3 prints as "0.33".
			s.Append (" [").Append (slider.value.ToString ("0.##", CultureInfo.InvariantCulture)).Append (']');
		}
		s.Append ('\n');
		for (int i = 0; i < t.childCount; i++) {
			Print (s, t.GetChild (i), depth + 1);
		}
	}

	// A new object under parent with the given components; the first component of type T is returned.
	public static GameObject Make (string name, Transform parent, params Type[] components)
	{
		GameObject go = new GameObject (name);
		if (parent != null) {
			go.transform.parent = parent;
		}
		foreach (Type c in components) {
			go.AddComponent (c);
		}
		return go;
	}

	public static T Make<T> (string name, Transform parent, params Type[] more) where T : Component
	{
		GameObject go = Make (name, parent, more);
		// If one of the more components is already a T, that component is returned; otherwise a T
		// is added.
		return go.GetComponent<T> () ?? go.AddComponent<T> ();
	}
}
