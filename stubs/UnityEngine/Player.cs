// Stand-in for the host program (the Unity player): runs the level and takes a player's commands
// on a console: click NAME, touch X Y, wait S, show, quit. Tests drive the game through it too.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public class Player
	{
		readonly TextWriter output;

		/// <summary>A fresh engine, as when the program starts; screens and logs go to output.</summary>
		public Player(TextWriter output)
		{
			this.output = output;
			Debug.output = output;
			Engine.Reset();
			ObjectPoolExtensions.Reset();
		}

		public static void AddLevel(string name, Action build) { Engine.AddLevel(name, build); }

		/// <summary>Builds the level, wakes it and runs its first frame.</summary>
		public void Load(string level)
		{
			Engine.Load(level);
			Engine.Frame(null);
		}

		public bool running { get { return !Engine.quit; } }

		public void Run(TextReader input)
		{
			output.WriteLine(Screen());
			string line;
			while (running && (line = input.ReadLine()) != null)
			{
				output.WriteLine("> " + line);
				Command(line);
				output.WriteLine(Screen());
			}
		}

		public void Command(string line)
		{
			string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
			string verb = words.Length > 0 ? words[0] : "", rest = words.Length > 1 ? words[1].Trim() : "";
			string[] xy = rest.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (verb == "click" && rest != "") Click(rest);
			else if (verb == "touch" && xy.Length == 2 && float.TryParse(xy[0], NumberStyles.Float, CultureInfo.InvariantCulture, out float x)
				&& float.TryParse(xy[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float y)) Touch(x, y);
			else if (verb == "wait" && float.TryParse(rest, NumberStyles.Float, CultureInfo.InvariantCulture, out float s) && s >= 0) Wait(s);
			else if (verb == "show") { output.Write(Show()); Engine.Frame(null); }
			else if (verb == "quit") Engine.quit = true;
			else output.WriteLine("commands: click NAME (or a/b/NAME), touch X Y, wait SECONDS, show, quit");
		}

		/// <summary>
		/// Taps the active, enabled button of that name (or path end): the pointer moves onto it and
		/// goes up this frame. A disabled, ambiguous or missing button is told and nothing happens.
		/// </summary>
		public bool Click(string name)
		{
			List<tk2dUIItem> shown = new List<tk2dUIItem>(), ready = new List<tk2dUIItem>();
			foreach (GameObject g in Engine.objects)
				if (!g.destroyed && g.activeInHierarchy && Matches(g, name) && g.GetComponent<tk2dUIItem>() is tk2dUIItem item)
				{
					shown.Add(item);
					if (Clickable(item)) ready.Add(item);
				}
			if (ready.Count != 1)
			{
				if (shown.Count == 0) output.WriteLine("no button " + name + " on the screen");
				else if (ready.Count == 0) output.WriteLine(name + " can't be clicked now");
				else output.WriteLine(name + " is more than one button: " + string.Join(", ", ready.ConvertAll(i => Path(i.gameObject))));
				Engine.Frame(null);
				return false;
			}
			Point(ready[0].transform.position);
			Engine.Frame(() => Tap(ready[0]));
			return true;
		}

		static void Tap(tk2dUIItem item)
		{
			try { item.SimulateClick(); }
			catch (Exception e) { Debug.Log("Exception in click on " + item.name + ": " + e.GetType().Name + ": " + e.Message); }
		}

		public void Touch(float x, float y)
		{
			Point(new Vector3(x, y, 0));
			Engine.Frame(null);
		}

		void Point(Vector3 world)
		{
			Camera camera = Camera.main;
			if (camera != null) Input.mousePosition = camera.WorldToScreenPoint(world);
			Input.upFrame = Time.frameCount + 1;
		}

		public void Wait(float seconds)
		{
			int frames = Math.Max(1, (int)Math.Round(seconds * 60));
			for (int i = 0; i < frames && running; i++) Engine.Frame(null);
		}

		/// <summary>Any object, shown or hidden, by name or by the end of its path.</summary>
		public GameObject Find(string name)
		{
			foreach (GameObject g in Engine.objects)
				if (!g.destroyed && Matches(g, name)) return g;
			return null;
		}

		/// <summary>The buttons that can be clicked and the texts that can be seen.</summary>
		public string Screen()
		{
			List<string> buttons = new List<string>(), texts = new List<string>();
			Dictionary<string, int> names = new Dictionary<string, int>();
			List<GameObject> ready = new List<GameObject>();
			foreach (GameObject g in Engine.objects)
			{
				if (g.destroyed || !g.activeInHierarchy) continue;
				if (g.GetComponent<tk2dUIItem>() is tk2dUIItem item && Clickable(item))
				{
					ready.Add(g);
					names[g.name] = names.TryGetValue(g.name, out int n) ? n + 1 : 1;
				}
				if (g.GetComponent<tk2dTextMesh>() is tk2dTextMesh text && !string.IsNullOrEmpty(text.text)) texts.Add(g.name + ": " + text.text);
			}
			foreach (GameObject g in ready) buttons.Add(names[g.name] > 1 ? Path(g) : g.name);
			return string.Format(CultureInfo.InvariantCulture, "[{0:0.00} s] buttons: {1}\ntexts: {2}", Time.time, string.Join(" | ", buttons), string.Join(" | ", texts));
		}

		/// <summary>Every shown object: path, position, sprite and text.</summary>
		public string Show()
		{
			StringBuilder b = new StringBuilder();
			foreach (GameObject g in Engine.objects)
			{
				if (g.destroyed || !g.activeInHierarchy) continue;
				tk2dBaseSprite sprite = g.GetComponent<tk2dBaseSprite>();
				if (sprite != null && sprite.color.a == 0) continue;
				b.Append(Path(g)).Append(' ').Append(g.transform.position);
				if (sprite != null && sprite.CurrentName != null)
				{
					b.Append(" sprite ").Append(sprite.CurrentName);
					Vector3 s = Vector3.Scale(g.transform.lossyScale, sprite.scale);
					string size = s.x.ToString("F2", CultureInfo.InvariantCulture) + " " + s.y.ToString("F2", CultureInfo.InvariantCulture);
					if (size != "1.00 1.00") b.Append(" scale ").Append(size);
					if (sprite is tk2dClippedSprite clipped && clipped.ClipRect.width < 1) b.Append(" clip ").Append(clipped.ClipRect.width.ToString("F2", CultureInfo.InvariantCulture));
				}
				if (g.GetComponent<tk2dTextMesh>() is tk2dTextMesh text) b.Append(" text \"").Append(text.text).Append('"');
				b.AppendLine();
			}
			return b.ToString();
		}

		static bool Clickable(tk2dUIItem item)
		{
			BoxCollider box = item.GetComponent<BoxCollider>();
			return item.enabled && (box == null || box.enabled);
		}

		static bool Matches(GameObject g, string name)
		{
			return g.name == name || (name.Contains('/') && ("/" + Path(g)).EndsWith("/" + name, StringComparison.Ordinal));
		}

		static string Path(GameObject g)
		{
			Transform p = g.transform.parent;
			return p == null ? g.name : Path(p.gameObject) + "/" + g.name;
		}
	}
}
