// Stand-in for Unity 4's components and immediate-mode GUI (UnityEngine). Nothing is drawn or
// simulated: GUI buttons answer the label the host clicked, sounds are printed, bodies, wheels and
// colliders only hold their values, and a raycast finds nothing (there is no physics engine).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Field)]
	public class RangeAttribute : Attribute
	{
		public RangeAttribute (float min, float max)
		{
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class ExecuteInEditMode : Attribute
	{
	}

	public class GUIStyle
	{
	}

	public static class GUI
	{
		public static bool Button (Rect position, string text)
		{
			return Host.clicked.Contains(text);
		}

		public static bool Button (Rect position, string text, GUIStyle style)
		{
			return Button(position, text);
		}

		public static bool Button (Rect position, Texture image, GUIStyle style)
		{
			return image is not null && Button(position, image.name);
		}

		public static bool RepeatButton (Rect position, Texture image, GUIStyle style)
		{
			return Button(position, image, style);
		}

		public static void Label (Rect position, string text)
		{
			Host.shown.Add(text);
		}

		public static void DrawTexture (Rect position, Texture image)
		{
		}

		/// <summary>Gives the text the host typed this frame, else the text as it was.</summary>
		public static string TextField (Rect position, string text, int maxLength)
		{
			if (Host.typed == null)
				return text;
			return Host.typed.Length > maxLength ? Host.typed.Substring(0, maxLength) : Host.typed;
		}
	}

	public static class GUILayout
	{
		public static void BeginArea (Rect screenRect) { }
		public static void EndArea () { }
		public static void Label (string text) { GUI.Label(new Rect(), text); }
		public static bool Button (string text) { return GUI.Button(new Rect(), text); }
	}

	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
	}

	public class AudioClip : Object
	{
	}

	public class GUIText : Behaviour
	{
		public string text = "";
	}

	/// <summary>A screen-space image; pixelInset is where it lies on the screen, in pixels.</summary>
	public class GUITexture : Behaviour
	{
		public Texture texture;
		public Rect pixelInset;

		public bool HitTest (Vector3 screenPosition)
		{
			return enabled && pixelInset.Contains(screenPosition);
		}
	}

	public class AudioSource : Behaviour
	{
		public float pitch = 1;

		/// <summary>Prints the sound and leaves a "One shot audio" object, as Unity does while it plays.</summary>
		public static void PlayClipAtPoint (AudioClip clip, Vector3 position, float volume = 1)
		{
			Host.Print("sound: " + (clip is null ? "(none)" : clip.name));
			new GameObject("One shot audio");
		}
	}

	public class Camera : Behaviour
	{
	}

	public class Material : Object
	{
		public Color color = Color.white;
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 centerOfMass;
		public float drag;
		public float mass = 1;
		public bool isKinematic;
	}

	public class Collider : Component
	{
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = new Vector3(1, 1, 1);
		public Vector3 center;
	}

	public struct WheelFrictionCurve
	{
		public float extremumValue;
	}

	public class WheelCollider : Collider
	{
		public float brakeTorque;
		public float motorTorque;
		public float steerAngle;
		public float rpm;
		public bool isGrounded;
		public Vector3 center;
		public float suspensionDistance = 0.1f;
		public float radius = 0.5f;
		public WheelFrictionCurve sidewaysFriction;
		public WheelFrictionCurve forwardFriction;
	}

	public struct RaycastHit
	{
		public Vector3 point;
	}

	public static class Physics
	{
		internal static List<KeyValuePair<Collider, Collider>> ignored = new List<KeyValuePair<Collider, Collider>>();

		/// <summary>There is nothing to hit without a physics engine.</summary>
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance)
		{
			hitInfo = new RaycastHit();
			return false;
		}

		public static void IgnoreCollision (Collider collider1, Collider collider2)
		{
			ignored.Add(new KeyValuePair<Collider, Collider>(collider1, collider2));
		}

		public static bool GetIgnoreCollision (Collider collider1, Collider collider2)
		{
			return ignored.Contains(new KeyValuePair<Collider, Collider>(collider1, collider2))
				|| ignored.Contains(new KeyValuePair<Collider, Collider>(collider2, collider1));
		}
	}

	public static class Gizmos
	{
		public static Color color;
		public static void DrawLine (Vector3 from, Vector3 to) { }
		public static void DrawWireSphere (Vector3 center, float radius) { }
	}
}
