// Stand-in for the Unity engine, not Unity's code: immediate-mode GUI that records what each frame
// draws, and the art and sound assets, which are blank placeholders with a name.
using System.Collections.Generic;

namespace UnityEngine
{
	public class GUIStyle
	{
		public string name;
		public int fontSize;
		public float fixedWidth, fixedHeight;
	}

	public class GUISkin : Object
	{
		public GUIStyle[] customStyles;
	}

	public class Texture2D : Object
	{
	}

	public class AudioClip : Object
	{
	}

	/// <summary>The speaker is not rebuilt: a sound is only reported.</summary>
	public class AudioSource : Component
	{
		public void PlayOneShot (AudioClip clip, float volumeScale)
		{
			Engine.Log ("sound " + clip.name);
		}
	}

	/// <summary>One thing a frame drew: its kind, rect, text (a texture's name) and style.</summary>
	public record GUIElement (string kind, Rect rect, string text, string style)
	{
		public override string ToString ()
		{
			return kind + (style == null ? "" : " " + style) + (text == "" ? "" : " \"" + text.Replace ("\n", "\\n") + "\"") + " " + rect;
		}
	}

	public static class GUI
	{
		public static GUISkin skin;
		internal static bool used;

		static void Draw (string kind, Rect position, string text, GUIStyle style)
		{
			Engine.Drawn.Add (new GUIElement (kind, position, text ?? "", style?.name));
		}

		public static void Box (Rect position, string text)
		{
			Draw ("box", position, text, null);
		}

		public static void Box (Rect position, string text, GUIStyle style)
		{
			Draw ("box", position, text, style);
		}

		public static void Label (Rect position, string text, GUIStyle style)
		{
			Draw ("label", position, text, style);
		}

		/// <summary>True for the first button drawn this frame that holds the frame's tap.</summary>
		public static bool Button (Rect position, string text, GUIStyle style)
		{
			Draw ("button", position, text, style);
			if (used || !(Input.tap is Vector3 tap) || !position.Contains (tap))
				return false;
			return used = true;
		}

		public static void DrawTexture (Rect position, Texture2D image)
		{
			Draw ("texture", position, image.name, null);
		}
	}
}
