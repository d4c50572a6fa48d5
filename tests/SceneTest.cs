using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in's state is static, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty scene and an empty data folder, as a fresh install, and builds
/// its objects as a scene would: scripts added to an inactive object, fields wired, then Wake.
/// </summary>
public abstract class SceneTest : IDisposable
{
	static int buttons;

	protected SceneTest ()
	{
		Host.Reset();
		Host.echo = false;
		Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
	}

	public void Dispose ()
	{
		if (Directory.Exists(Application.persistentDataPath))
			Directory.Delete(Application.persistentDataPath, true);
	}

	/// <summary>A script on a new, still inactive object that has a GUITexture of its own on the screen.</summary>
	protected static T Script<T> (string name = null) where T : Component
	{
		GameObject go = new GameObject(name ?? typeof(T).Name);
		go.SetActive(false);
		GUITexture texture = go.AddComponent<GUITexture>();
		texture.pixelInset = new Rect(buttons % 9 * 110, buttons / 9 * 110, 100, 100);
		buttons++;
		return go.AddComponent<T>();
	}

	/// <summary>A plain active object, such as a panel or an icon a script shows and hides.</summary>
	protected static GameObject Thing (string name)
	{
		return new GameObject(name);
	}

	/// <summary>A plain object hanging from another, as a part of it.</summary>
	protected static GameObject Child (GameObject parent, string name)
	{
		GameObject child = Thing(name);
		child.transform.parent = parent.transform;
		return child;
	}

	protected static GUIText Text (string name)
	{
		return Thing(name).AddComponent<GUIText>();
	}

	/// <summary>Activates the object: its scripts wake (Awake), and Start comes with the next frame.</summary>
	protected static void Wake (Component script)
	{
		script.gameObject.SetActive(true);
	}

	protected static Vector2 Centre (Component onScreen)
	{
		Rect rect = onScreen.guiTexture.pixelInset;
		return new Vector2(rect.x + rect.width / 2, rect.y + rect.height / 2);
	}

	/// <summary>A finger goes down on the object in one frame and up in the next.</summary>
	protected static void Tap (Component onScreen, int finger = 0)
	{
		Host.Touch(finger, Centre(onScreen), TouchPhase.Began);
		Host.Frame();
		Host.Touch(finger, Centre(onScreen), TouchPhase.Ended);
		Host.Frame();
	}
}
