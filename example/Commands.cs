// The host's input: each typed command stands for a touch, a key or a button press, and advances the
// frames it needs.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Commands
{
	/// <summary>
	/// The cat slot at the strip's detector since the last swipe (-1: none was swiped yet).
	/// </summary>
	static int slot = -1;

	/// <summary>
	/// Runs one command; false once the game has quit.
	/// </summary>
	public static bool Run(string line)
	{
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		switch (w.Length == 0 ? "" : w[0])
		{
			case "tap":
				Input.touches.Add(new Touch { phase = TouchPhase.Began, position = new Vector2(Screen.width * (w[1] == "left" ? 0.25f : 0.75f), Screen.height / 2) });
				Wait(0.2f);
				break;
			case "hold":
				Input.mouseHeld = true;
				Wait(Number(w[1]));
				break;
			case "release":
				Input.mouseHeld = false;
				Wait(3);
				break;
			case "key":
				Input.keysDown.Add(KeyCode.Escape);
				Wait(1);
				break;
			case "press":
				Press(w[1], w.Length > 2 ? w[2] : null);
				Wait(1);
				break;
			case "swipe":
				Swipe(int.Parse(w[1]));
				Wait(1);
				break;
			case "wait":
				Wait(Number(w[1]));
				break;
			case "show":
				Show();
				break;
			case "":
				break;
			default:
				Console.WriteLine("unknown command: " + line);
				break;
		}
		return !Application.quitRequested;
	}

	public static void Wait(float seconds)
	{
		for (int i = Math.Max(1, (int)Math.Round(seconds / Player.deltaTime)); i > 0; i--)
			Player.Frame();
	}

	static float Number(string text) { return float.Parse(text, CultureInfo.InvariantCulture); }

	/// <summary>
	/// Calls the public method of that name on the scene's components, as an NGUI button does.
	/// </summary>
	static void Press(string method, string arg)
	{
		foreach (MonoBehaviour c in UnityEngine.Object.FindObjectsOfType<MonoBehaviour>())
		{
			MethodInfo m = c.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
			if (m == null)
				continue;
			Type type = m.GetParameters().Select(p => p.ParameterType).FirstOrDefault();
			object value = type == typeof(bool) ? bool.Parse(arg) : type == typeof(int) ? int.Parse(arg)
				: type == typeof(GameObject) ? (arg == null ? Scene.tapGo : csGameManager.Inst.modeLbls[int.Parse(arg)].gameObject) : null;
			m.Invoke(c, type == null ? null : new[] { value });
			return;
		}
		Console.WriteLine("no button calls " + method);
	}

	/// <summary>
	/// Cat slot n reaches the detector: the trigger calls that physics would send.
	/// </summary>
	static void Swipe(int n)
	{
		Collider detector = GameObject.FindWithTag("Detector").GetComponent<Collider>();
		Transform holder = csGameManager.Inst.charaHolder;
		if (slot >= 0)
			holder.FindChild(slot.ToString()).SendMessage("OnTriggerExit", detector, SendMessageOptions.DontRequireReceiver);
		slot = n;
		holder.FindChild(n.ToString()).SendMessage("OnTriggerEnter", detector, SendMessageOptions.DontRequireReceiver);
	}

	static void Show()
	{
		csGameManager mng = csGameManager.Inst;
		Console.WriteLine("uiState " + mng.uiState + ", gState " + mng.gState + ", mode " + mng.mode + ", gems " + csData.Inst.Gem);
		foreach (UILabel label in UnityEngine.Object.FindObjectsOfType<UILabel>())
			Console.WriteLine("label " + label.name + ": " + label.text.Replace("\r\n", " "));
		foreach (FieldInfo f in typeof(csGameManager).GetFields().Where(f => f.FieldType == typeof(GameObject)))
		{
			GameObject go = (GameObject)f.GetValue(mng);
			Console.WriteLine("panel " + f.Name + ": " + (go.activeInHierarchy ? "active" : "inactive") + " at " + go.transform.localPosition);
		}
		Vector3 cat = mng.unitSc.CatTf.position;
		Console.WriteLine("cat " + mng.unitSc.GetComponent<Animator>().state + " at " + cat);
		GameObject summoned = GameObject.FindWithTag("Summon");
		if (summoned)
			Console.WriteLine("summoned " + summoned.name);
		foreach (MonoBehaviour c in UnityEngine.Object.FindObjectsOfType<MonoBehaviour>().Where(c => c is csBlock || c is csGem))
		{
			Vector3 d = c.transform.position - cat;
			if (d.x * d.x + d.y * d.y + d.z * d.z < 4)
				Console.WriteLine((c is csGem ? "gem at " : "block at ") + c.transform.position);
		}
	}
}
