// The start: builds the scene, then reads commands from standard input, one a line ('#' starts a
// comment), and prints what each gives back. At the end of the input every script gets
// OnApplicationQuit, as when the app quits. The commands are listed in the README.
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

public static class Program
{
	static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
	const BindingFlags Members = BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static;
	static bool reload;

	static Program() { Application.onLoadLevel = level => reload = true; }

	public static void Main()
	{
		Scene.Build();
		string line;
		while ((line = Console.In.ReadLine()) != null)
		{
			int comment = line.IndexOf('#');
			line = (comment < 0 ? line : line.Substring(0, comment)).Trim();
			if (line.Length == 0) continue;
			Console.WriteLine("> " + line);
			try { Execute(line); }
			catch (Exception e) { Console.WriteLine("error: " + (e.InnerException ?? e).Message); }
		}
		foreach (GameObject o in Object.FindObjectsOfType(typeof(GameObject))) o.SendMessage("OnApplicationQuit");
	}

	public static void Execute(string line)
	{
		string[] w = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		switch (w[0])
		{
			case "wait": Engine.Run(float.Parse(w[1], Inv)); break;
			case "input":
				if (w[1] == "mouse") Input.mousePosition = (Vector2)Parse(typeof(Vector2), w[2]);
				else Input.Set(w[1], float.Parse(w[2], Inv));
				break;
			case "screen": ShowScreen(); break;
			case "call": Call(w[1], w[2], w[3], w.Skip(4).ToArray()); break;
			case "get": Console.WriteLine(Format(Member(w[1], w[2], w[3], null))); break;
			case "set": Member(w[1], w[2], w[3], string.Join(" ", w.Skip(4))); break;
			default: throw new ArgumentException("unknown command " + w[0]);
		}
		// The engine loads the level that a script asked for anew: a fresh scene; statics and the preferences file stay.
		if (reload) { reload = false; Scene.Build(); }
	}

	static Type FindType(string name)
	{
		return new[] { typeof(startScript).Assembly, typeof(GameObject).Assembly }.SelectMany(a => a.GetTypes()).FirstOrDefault(t => t.Name == name)
			?? throw new ArgumentException("no type " + name);
	}

	/// <summary>The object named (else tagged) obj, or its component comp; null for a static member of a component it lacks.</summary>
	static object Target(string obj, string comp, out Type type)
	{
		GameObject o = Scene.Find(obj) ?? throw new ArgumentException("no object " + obj);
		type = FindType(comp);
		return type == typeof(GameObject) ? o : (object)o.GetComponent(type);
	}

	static void Call(string obj, string comp, string method, string[] args)
	{
		Type type;
		object target = Target(obj, comp, out type);
		foreach (MethodInfo m in type.GetMethods(Members).Where(m => m.Name == method))
		{
			ParameterInfo[] ps = m.GetParameters();
			string[] a = args;
			if (ps.Length > 0 && ps.Last().ParameterType == typeof(string) && args.Length > ps.Length)
				a = args.Take(ps.Length - 1).Concat(new[] { string.Join(" ", args.Skip(ps.Length - 1)) }).ToArray();
			if (a.Length != ps.Length) continue;
			object[] values;
			try { values = ps.Select((p, i) => Parse(p.ParameterType, a[i])).ToArray(); }
			catch (FormatException) { continue; }
			object result = m.Invoke(m.IsStatic ? null : target, values);
			if (result is IEnumerator) ((MonoBehaviour)target).StartCoroutine((IEnumerator)result);
			else if (m.ReturnType != typeof(void)) Console.WriteLine(Format(result));
			return;
		}
		throw new ArgumentException("no method " + comp + "." + method + " for " + args.Length + " arguments");
	}

	/// <summary>Reads a field or property, or writes it when value is given.</summary>
	static object Member(string obj, string comp, string name, string value)
	{
		Type type;
		object target = Target(obj, comp, out type);
		FieldInfo f = type.GetField(name, Members);
		PropertyInfo p = type.GetProperty(name, Members);
		if (f == null && p == null) throw new ArgumentException("no member " + comp + "." + name);
		Type memberType = f != null ? f.FieldType : p.PropertyType;
		if (value == null) return f != null ? f.GetValue(target) : p.GetValue(target);
		object v = Parse(memberType, value);
		if (f != null) f.SetValue(target, v); else p.SetValue(target, v);
		return v;
	}

	static object Parse(Type t, string s)
	{
		if (t == typeof(string)) return s;
		if (t == typeof(int)) return int.Parse(s, Inv);
		if (t == typeof(long)) return long.Parse(s, Inv);
		if (t == typeof(float)) return float.Parse(s, Inv);
		if (t == typeof(bool)) return bool.Parse(s);
		if (t.IsEnum) return Enum.Parse(t, s);
		if (t == typeof(Vector3) || t == typeof(Vector2))
		{
			float[] n = s.Split(',').Select(x => float.Parse(x, Inv)).ToArray();
			if (n.Length != (t == typeof(Vector3) ? 3 : 2)) throw new FormatException(s);
			return t == typeof(Vector3) ? (object)new Vector3(n[0], n[1], n[2]) : new Vector2(n[0], n[1]);
		}
		GameObject o = Scene.Find(s);
		if (o == null) throw new FormatException("no object " + s);
		return t == typeof(GameObject) ? (object)o : o.GetComponent(t) ?? throw new FormatException("no " + t.Name + " on " + s);
	}

	static string Format(object v)
	{
		Object o = v as Object;
		if (v is Object) return o ? o.name : "null";
		if (v is Array) return "[" + string.Join(", ", ((Array)v).Cast<object>().Select(Format)) + "]";
		return v == null ? "null" : Convert.ToString(v, Inv);
	}

	/// <summary>Prints the active labels' texts and what the GUI drew in the last frame.</summary>
	static void ShowScreen()
	{
		foreach (UILabel label in Object.FindObjectsOfType(typeof(UILabel)))
			if (label.text.Trim().Length > 0) Console.WriteLine(label.name + ": " + label.text.Replace("\n", " | "));
		foreach (var d in GUI.drawn) Console.WriteLine("drawn " + d.Value.name + " at " + d.Key);
	}
}
