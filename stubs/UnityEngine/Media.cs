// Stand-in for the Unity engine: animation timing, sound, and the GUI drawn as lines of text.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum AnimationPlayMode
	{
		Stop
	}

	public class AnimationState
	{
		public string name;
		public float length, speed = 1;
	}

	public class Animation : Component
	{
		readonly List<AnimationState> states = new();
		AnimationState playing;
		float time;

		public bool isPlaying => playing != null;

		public List<AnimationState>.Enumerator GetEnumerator() => states.GetEnumerator();

		public void AddClip(string name, float length)
		{
			states.Add(new AnimationState { name = name, length = length });
		}

		public void Play(string animation, AnimationPlayMode mode = AnimationPlayMode.Stop)
		{
			playing = states.Find(s => s.name == animation);
			time = 0;
		}

		internal void Advance(float seconds)
		{
			time += seconds * (playing?.speed ?? 0);
			if (time >= playing?.length)
			{
				playing = null;
			}
		}
	}

	public class AudioSource : Component
	{
		public void Play()
		{
			// Logs a line instead of playing a clip.
			Debug.Log(gameObject.name + " plays its sound");
		}
	}

	public class Texture2D : Object
	{
	}

	public class GUIStyle
	{
	}

	public static class GUI
	{
		public static readonly List<string> lines = new();

		public static void Label(Rect position, string text, GUIStyle style)
		{
			lines.Add($"label {text} at {position}");
		}

		public static void DrawTexture(Rect position, Texture2D image)
		{
			lines.Add($"texture {image.name} at {position}");
		}

		public static bool Button(Rect position, string text, GUIStyle style = null)
		{
			lines.Add($"button {text} at {position}");
			// True in the frame the button goes down inside the rect; Unity's GUI.Button reports a
			// click on release.
			return Input.GetMouseButtonDown(0) && position.Contains(Input.mousePosition.x, Screen.height - Input.mousePosition.y);
		}
	}

	// Editor drawing: there is no editor here, so nothing is drawn.
	public static class Gizmos
	{
		public static void DrawSphere(Vector3 center, float radius)
		{
		}
	}
}
