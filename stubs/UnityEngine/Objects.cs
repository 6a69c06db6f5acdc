// Stand-in for the Unity engine: objects, components and the messages that reach them.
using System;
using System.Collections;
using System.Linq;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		public static void Destroy(Object obj)
		{
			// Only a GameObject is queued for removal at the end of the frame; a component passed
			// here is left in place, whereas Unity removes it.
			if (obj is GameObject gameObject)
			{
				Application.doomed.Add(gameObject);
			}
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var from = (GameObject)original;
			// The clone starts active even from an inactive original, while Unity's clone keeps
			// the original's active state; its components are shallow copies.
			var copy = new GameObject(from.name + "(Clone)") { tag = from.tag };
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (var component in from.components.Skip(1))
			{
				copy.Add(component.Clone());
			}
			return copy;
		}

		public static Object[] FindObjectsOfType(Type type)
		{
			return Application.Active<Component>().Where(type.IsInstanceOfType).ToArray();
		}

		public static Object FindObjectOfType(Type type)
		{
			return FindObjectsOfType(type).FirstOrDefault();
		}

		public static void DontDestroyOnLoad(Object target)
		{
			Application.kept.Add((GameObject)target);
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> components = new();

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Application.objects.Add(this);
		}

		public bool activeSelf { get; private set; } = true;

		public void SetActive(bool value)
		{
			activeSelf = value;
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public Component AddComponent(Type componentType)
		{
			return Add((Component)Activator.CreateInstance(componentType));
		}

		public T AddComponent<T>() where T : Component, new()
		{
			return (T)Add(new T());
		}

		internal Component Add(Component component)
		{
			component.gameObject = this;
			components.Add(component);
			Application.Send(component, "Awake");
			return component;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public Animation animation => GetComponent<Animation>();
		public AudioSource audio => GetComponent<AudioSource>();

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}

		internal virtual Component Clone()
		{
			return (Component)MemberwiseClone();
		}
	}

	public class MonoBehaviour : Component
	{
		public void StartCoroutine(IEnumerator routine)
		{
			Application.Resume(this, routine);
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public enum Space
	{
		Self
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;

		public void Translate(Vector3 translation, Space relativeTo = Space.Self)
		{
			position = position + rotation * translation;
		}

		public void LookAt(Vector3 worldPosition, Vector3? worldUp = null)
		{
			rotation = Quaternion.LookRotation(worldPosition - position, worldUp ?? Vector3.up);
		}
	}
}
