// The typed commands: tap NAME, click X Y, drag X1 Y1 X2 Y2, key NAME, wait SECONDS, look, quit.
using System;
using System.Globalization;
using UnityEngine;

public static class Commands
{
	/// <summary>Runs one command; false ends the program.</summary>
	public static bool Run(string line)
	{
		string[] w = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0 || w[0].StartsWith("#")) return true;
		Console.WriteLine("> " + line.Trim());
		switch (w[0])
		{
			case "tap":
				GameObject go = GameObject.Find(string.Join(" ", w, 1, w.Length - 1));
				if (go == null) Console.WriteLine("no such object");
				else if (!Visible(go)) Console.WriteLine(go.name + " is not shown");
				else Click(ScreenPoint(go));
				break;
			case "click": Click(new Vector2(F(w[1]), F(w[2]))); break;
			case "drag":
				Vector2 a = new Vector2(F(w[1]), F(w[2])), b = new Vector2(F(w[3]), F(w[4]));
				Host.Press(a);
				Host.Frame();
				for (int i = 1; i <= 10; i++)
				{
					Host.Move(new Vector2(a.x + (b.x - a.x) * i / 10, a.y + (b.y - a.y) * i / 10));
					Host.Frame();
				}
				Host.Release(b);
				Host.Frame();
				break;
			case "key":
				Host.Key((KeyCode)Enum.Parse(typeof(KeyCode), w[1], true));
				Host.Frame();
				break;
			case "wait": Host.Wait(F(w[1])); break;
			case "look": Look(); break;
			case "quit": return false;
			default: Console.WriteLine("commands: tap NAME, click X Y, drag X1 Y1 X2 Y2, key NAME, wait SECONDS, look, quit"); break;
		}
		return true;
	}

	static float F(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	static void Click(Vector2 at)
	{
		Host.Press(at);
		Host.Frame();
		Host.Release(at);
		Host.Frame();
	}

	/// <summary>Where the object is on screen: the middle of its collider, or its position.</summary>
	public static Vector2 ScreenPoint(GameObject go)
	{
		Collider c = go.collider;
		Vector3 world = c != null ? go.transform.TransformPoint(c.center) : go.transform.position;
		return Camera.main.WorldToScreenPoint(world);
	}

	static bool OnScreen(Vector2 p) { return p.x >= 0 && p.y >= 0 && p.x <= Screen.width && p.y <= Screen.height; }

	/// <summary>Shown: active, with art that is on, not see-through, not shrunk to nothing, and on screen.</summary>
	public static bool Visible(GameObject go)
	{
		if (go == null || !go.activeInHierarchy || go.renderer == null) return false;
		Renderer r = go.renderer;
		Vector3 s = go.transform.lossyScale;
		return r.enabled && r.sharedMaterial.color.a > 0 && s.x != 0 && s.y != 0 && OnScreen(ScreenPoint(go));
	}

	/// <summary>Each object that is shown on screen: its path, screen position and text.</summary>
	static void Look()
	{
		foreach (GameObject go in Host.Objects())
		{
			if (!Visible(go)) continue;
			Vector2 p = ScreenPoint(go);
			tk2dTextMesh text = go.GetComponent<tk2dTextMesh>();
			string path = go.name;
			for (Transform t = go.transform.parent; t != null; t = t.parent) path = t.name + "/" + path;
			Console.WriteLine(path + " (" + (int)p.x + ", " + (int)p.y + ")" + (text != null ? " \"" + text.committedText + "\"" : ""));
		}
	}
}
