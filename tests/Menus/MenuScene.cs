using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using PlayerPrefs = PreviewLabs.PlayerPrefs;

/// <summary>
/// Builds menu screens as a scene would and plays the player's part: choosing a language,
/// earning medals through the game's own rewards and coupons, and touches.
/// </summary>
public abstract class MenuScene : SceneTest
{
	/// <summary>The coupon server's answer: code 1 is its first 11 characters, code 2 its first 7.</summary>
	protected const string Answer = "DUNE7XK2QPL-2025\n";
	protected const string Code1 = "DUNE7XK2QPL";
	protected const string Code2 = "DUNE7XK";

	/// <summary>
	/// The script on its own button, its unset object fields filled as a scene would (hidden
	/// objects, labels, cameras, sounds named after the field), set as given, then woken.
	/// </summary>
	protected static T Made<T> (Action<T> set = null, string name = null) where T : Component
	{
		T script = Script<T>(name);
		Fill(script);
		set?.Invoke(script);
		Wake(script);
		return script;
	}

	static void Fill (object owner)
	{
		foreach (FieldInfo field in owner.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			object value = field.GetValue(owner);
			Type type = field.FieldType;
			if (value is GameObject[] slots)
				for (int i = 0; i < slots.Length; i++)
					slots[i] = slots[i] ?? Hidden(field.Name + i);
			else if (value is not null)
				continue;
			else if (type == typeof(GameObject))
				field.SetValue(owner, Hidden(field.Name));
			else if (type == typeof(AudioClip))
				field.SetValue(owner, new AudioClip { name = field.Name });
			else if (type == typeof(Texture2D))
				field.SetValue(owner, new Texture2D { name = field.Name });
			else if (typeof(Component).IsAssignableFrom(type))
			{
				Component part = Thing(field.Name).AddComponent(type);
				Fill(part);
				field.SetValue(owner, part);
			}
		}
	}

	protected static GameObject Hidden (string name)
	{
		GameObject go = Thing(name);
		go.SetActive(false);
		return go;
	}

	protected static GameObject[] Slots (int count)
	{
		return Enumerable.Range(0, count).Select(i => Hidden("slot" + i)).ToArray();
	}

	/// <summary>The language bar's button for 1 (Arabic) or 2 (English) is tapped.</summary>
	protected static void Speak (int lang)
	{
		Tap(Made<LangBar>(bar => bar.Lang = lang));
	}

	/// <summary>Free-medal icons tapped: 1 follow, 2 subscribe, 3 share.</summary>
	protected static void Earn (params int[] icons)
	{
		foreach (int icon in icons)
			Tap(Made<FreeMedalsScripts>(free => free.IconSelect = icon));
	}

	/// <summary>The coupon server answers as given; the code is typed and "GO..." pressed.</summary>
	protected static void Redeem (InputTextControl box, string answer, string code)
	{
		string file = Path.Combine(Application.persistentDataPath, "coupon.txt");
		Directory.CreateDirectory(Application.persistentDataPath);
		File.WriteAllText(file, answer);
		box.GetHighscoreUrl = new Uri(file).AbsoluteUri;
		Host.Type(code);
		Host.Click("GO...");
		Host.Frames(2);
	}

	/// <summary>
	/// A release that did not begin on the button: one finger is held elsewhere (touch 0) while a
	/// second one (touch 1) begins elsewhere and ends on the button.
	/// </summary>
	protected static void Slide (Component onto)
	{
		Vector2 away = new Vector2(-100, -100);
		Host.Touch(0, away, TouchPhase.Began);
		Host.Touch(1, away, TouchPhase.Began);
		Host.Frame();
		Host.Touch(1, Centre(onto), TouchPhase.Ended);
		Host.Frame();
		Host.Touch(0, away, TouchPhase.Ended);
		Host.Frame();
	}

	protected static int Balance ()
	{
		return PlayerPrefs.GetInt("_D_ollers");
	}

	/// <summary>What the data folder holds under the key.</summary>
	protected static int Saved (string key)
	{
		return PlayerPrefs.Saved()[key].GetInt32();
	}

	protected static int Count (string printedStart)
	{
		return Host.printed.Count(line => line.StartsWith(printedStart));
	}
}
