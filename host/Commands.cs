using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;

namespace Host
{
	/// <summary>
	/// The player's commands, one a line: load, tap, touch, swipe, click, wait, show, prefs, quit.
	/// </summary>
	public static class Commands
	{
		public static void Run(string line)
		{
			string[] words = line.Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0 || words[0].StartsWith("#")) return;
			switch (words[0])
			{
				case "load":
					Scenes.Load(string.Join(" ", words.Skip(1)));
					break;
				case "tap":
					Tap(words[1], words.Skip(2).ToArray());
					Engine.EndOfFrame();
					break;
				case "touch":
				case "swipe":
					Touch(words.Skip(1).Select(int.Parse).ToArray());
					break;
				case "click":
					Input.Click();
					Engine.Frame();
					break;
				case "wait":
					Engine.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
					break;
				case "show":
					Console.Write(Show(words.Length > 1 ? words[1] : null));
					break;
				case "prefs":
					foreach (var pair in PlayerPrefs.All) Console.WriteLine(pair.Key + " = " + pair.Value);
					break;
				default:
					Console.WriteLine("unknown command: " + words[0]);
					break;
			}
		}

		static readonly string[] Refused = { "SellItemIAP_Promo.giveItems", "SellItemIAP_Promo.ProcessPurchase", "TakeTime.UnlimitedLivesActive" };

		// `tap Class.method args` or `tap Class#i.method args`: the button wired to that public
		// method on the first (or i-th) component of that class, active ones first.
		public static object Tap(string target, params string[] args)
		{
			int dot = target.LastIndexOf('.');
			string typeName = target.Substring(0, dot), method = target.Substring(dot + 1);
			int index = 0;
			if (typeName.Contains("#"))
			{
				index = int.Parse(typeName.Substring(typeName.IndexOf('#') + 1));
				typeName = typeName.Substring(0, typeName.IndexOf('#'));
			}
			// Active ones first; a button may also be wired to a window that is still closed.
			Component component = Engine.AllObjects().OrderBy(g => !g.activeInHierarchy)
				.SelectMany(g => g.GetComponents<Component>())
				.Where(c => c.GetType().Name == typeName && (!(c is Behaviour b) || b.enabled))
				.ElementAtOrDefault(index);
			// Else the name is an object's: the first of its components with that method.
			component = component ?? Engine.AllObjects().Where(g => g.name == typeName).OrderBy(g => !g.activeInHierarchy)
				.SelectMany(g => g.GetComponents<Component>()).FirstOrDefault(c => c.GetType().GetMethods().Any(m => m.Name == method));
			if (component == null) throw new ArgumentException("no " + typeName + " #" + index);
			// What a payment buys is handed out only after the billing has paid, never by a tap.
			if (Refused.Contains(component.GetType().Name + "." + method))
			{
				Console.WriteLine("refused: " + component.GetType().Name + "." + method + " hands out what a payment buys, without the payment");
				return null;
			}
			MethodInfo m = component.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public)
				.First(x => x.Name == method && x.GetParameters().Count(p => !p.IsOptional) <= args.Length && x.GetParameters().Length >= args.Length);
			ParameterInfo[] ps = m.GetParameters();
			object[] values = ps.Select((p, i) => i < args.Length ? Convert(args[i], p.ParameterType) : p.DefaultValue).ToArray();
			return m.Invoke(component, values);
		}

		// `touch R C`, `swipe R1 C1 R2 C2 ...`: a finger down on the tower's block at each cell in
		// turn, a frame on each, lifted on the last; then 1.5 s of game time for the tower to settle.
		public static void Touch(params int[] cells)
		{
			TowerControll tower = GameControll.instance == null ? null : GameControll.instance.towerControll;
			if (tower == null) throw new ArgumentException("no tower: load a level first");
			GameObject block = null;
			for (int i = 0; i + 1 < cells.Length; i += 2)
			{
				block = tower.blockGrid[cells[i], cells[i + 1]];
				EasyTouch.FingerDown(block);
				Engine.Frame();
			}
			EasyTouch.FingerUp(block);
			Engine.Frame();
			Engine.Run(1.5f);
		}

		static object Convert(string arg, Type type)
		{
			if (type.IsEnum) return Enum.Parse(type, arg);
			return System.Convert.ChangeType(arg, type, CultureInfo.InvariantCulture);
		}

		// The screen in text: each active object with its position, rotation, scale and what its
		// components show.
		public static string Show(string root)
		{
			StringBuilder sb = new StringBuilder();
			GameObject[] tops = root == null ? Engine.Roots.ToArray()
				: Engine.AllObjects().Where(g => g.name == root && g.activeInHierarchy).ToArray();
			foreach (GameObject go in tops) Write(go, 0, sb);
			return sb.ToString();
		}

		static void Write(GameObject go, int depth, StringBuilder sb)
		{
			if (!go.activeSelf) return;
			Transform t = go.transform;
			sb.Append(new string(' ', depth * 2)).Append(go.name);
			if (t.localPosition != Vector3.zero) sb.Append(" pos=").Append(t.localPosition);
			if (t.localEulerAngles != Vector3.zero && UnityEngine.Quaternion.Angle(t.localRotation, UnityEngine.Quaternion.identity) > 0.01f) sb.Append(" rot=").Append(t.localEulerAngles);
			if (t.localScale != Vector3.one) sb.Append(" scale=").Append(t.localScale);
			foreach (Component c in go.GetComponents<Component>())
			{
				string d = c.Describe();
				if (d != null) sb.Append(" [").Append(d).Append(']');
			}
			sb.AppendLine();
			foreach (Transform child in t) Write(child.gameObject, depth + 1, sb);
		}

		/// <summary>Sets the culture and the data folder, as the player's device would.</summary>
		public static void Start(string dataFolder)
		{
			CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
			CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
			Application.persistentDataPath = Path.GetFullPath(dataFolder);
			UnityEngine.SceneManagement.SceneManager.Loader = Scenes.Load;
			Directory.CreateDirectory(Application.persistentDataPath);
		}
	}
}
