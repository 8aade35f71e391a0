// Stand-in for Unity's engine (UnityEngine): game objects, their components and scripts, renders nothing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Object {
		public string name;

		// Assets here belong to no level, so a load never destroys them anyway.
		public static void DontDestroyOnLoad(Object target){}
	}

	public class GameObject : Object {
		// The loaded level's objects.
		public static List<GameObject> all = new List<GameObject>();
		public List<Component> components = new List<Component>();
		public Transform transform;

		public GameObject(string name){
			this.name = name;
			transform = AddComponent<Transform>();
			all.Add(this);
		}

		public static GameObject Find(string name){
			return all.FirstOrDefault(g => g.name == name);
		}

		public T AddComponent<T>() where T : Component, new(){
			var component = new T { gameObject = this, name = name };
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component {
			return (T)components.FirstOrDefault(c => c is T);
		}

		public Component GetComponent(string type){
			return components.FirstOrDefault(c => c.GetType().Name == type);
		}

		// Calls the method on every script of the object, enabled or not.
		public void SendMessage(string methodName, object value, SendMessageOptions options){
			bool received = false;
			foreach (var script in components.OfType<MonoBehaviour>().ToList()) {
				var method = script.GetType().GetMethod(methodName);
				if (method == null)
					continue;
				received = true;
				method.Invoke(script, method.GetParameters().Length == 0 ? null : new[] {value});
			}
			if (!received && options == SendMessageOptions.RequireReceiver)
				Console.Error.WriteLine("SendMessage " + methodName + " has no receiver!");
		}
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class Component : Object {
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return gameObject.GetComponent<Renderer>(); } }
		public Light light { get { return gameObject.GetComponent<Light>(); } }
		public AudioSource audio { get { return gameObject.GetComponent<AudioSource>(); } }
		public Camera camera { get { return gameObject.GetComponent<Camera>(); } }

		public Component GetComponent(string type){
			return gameObject.GetComponent(type);
		}

		public void SendMessage(string methodName, object value, SendMessageOptions options){
			gameObject.SendMessage(methodName, value, options);
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		public void StartCoroutine(IEnumerator routine){
			Engine.StartCoroutine(this, routine);
		}

		public void StopAllCoroutines(){
			Engine.StopCoroutines(this);
		}

		public void StartCoroutine(string methodName){
			StartCoroutine((IEnumerator)GetType().GetMethod(methodName).Invoke(this, null));
		}

		public void StartCoroutine_Auto(IEnumerator routine){
			StartCoroutine(routine);
		}
	}

	// Positions and angles are kept in world space; a parent only groups its children for Find.
	public class Transform : Component {
		public Vector3 position;
		public Transform parent;
		Vector3 angles;

		public Vector3 eulerAngles {
			get { return angles; }
			set { angles = new Vector3(Wrap(value.x), Wrap(value.y), Wrap(value.z)); }
		}

		public Vector3 forward { get { return TransformDirection(new Vector3(0, 0, 1)); } }

		static float Wrap(float angle){
			return (angle % 360 + 360) % 360;
		}

		public Transform Find(string name){
			return GameObject.all.FirstOrDefault(g => g.transform.parent == this && g.name == name)?.transform;
		}

		// Adding the angles is what a turn about one axis gives, the only kind the scripts make.
		public void Rotate(Vector3 eulers){
			eulerAngles = angles + eulers;
		}

		// Rotates by z, then x, then y, as Unity orders Euler angles.
		public Vector3 TransformDirection(Vector3 v){
			float x = angles.x * Mathf.Deg2Rad, y = angles.y * Mathf.Deg2Rad, z = angles.z * Mathf.Deg2Rad;
			v = new Vector3(v.x * MathF.Cos(z) - v.y * MathF.Sin(z), v.x * MathF.Sin(z) + v.y * MathF.Cos(z), v.z);
			v = new Vector3(v.x, v.y * MathF.Cos(x) - v.z * MathF.Sin(x), v.y * MathF.Sin(x) + v.z * MathF.Cos(x));
			return new Vector3(v.x * MathF.Cos(y) + v.z * MathF.Sin(y), v.y, v.z * MathF.Cos(y) - v.x * MathF.Sin(y));
		}
	}

	public class Renderer : Component {
		public bool enabled = true;
		public Material material = new Material();
	}

	public class Material {
		public Color color;

		// Only the main colour, "_Color", is kept.
		public void SetColor(string propertyName, Color value){
			color = value;
		}
	}

	public class Light : Behaviour {}

	public class GUIText : Behaviour {
		public string text = "";
	}

	// The speaker's stand-in: it records each clip played, for the host to print.
	public class AudioSource : Behaviour {
		public static List<string> played = new List<string>();

		public void PlayOneShot(AudioClip clip){
			played.Add(clip.name);
		}
	}

	public class AudioClip : Object {}

	public class Texture : Object {
		public int width;
		public int height;
	}

	public class Texture2D : Texture {
		public Texture2D(int width, int height){
			this.width = width;
			this.height = height;
		}
	}

	public class Collider : Component {}

	public class BoxCollider : Collider {
		public Vector3 size = new Vector3(1, 1, 1);
	}

	// An orthographic camera over a fixed screen; a screen point's y runs up from the bottom.
	public class Camera : Behaviour {
		public static float width = 640, height = 480;
		public float orthographicSize = 10;

		float UnitsPerPixel { get { return orthographicSize * 2 / height; } }

		public Ray ScreenPointToRay(Vector3 position){
			var offset = new Vector3(position.x - width / 2, position.y - height / 2, 0) * UnitsPerPixel;
			return new Ray(transform.position + transform.TransformDirection(offset), transform.forward);
		}

		public Vector3 WorldToScreenPoint(Vector3 position){
			var offset = position - transform.position;
			return new Vector3(width / 2 + Vector3.Dot(offset, transform.TransformDirection(new Vector3(1, 0, 0))) / UnitsPerPixel,
				height / 2 + Vector3.Dot(offset, transform.TransformDirection(new Vector3(0, 1, 0))) / UnitsPerPixel,
				Vector3.Dot(offset, transform.forward));
		}
	}

	public static class GUI {
		// What was drawn in the last frame.
		public static List<Texture> drawn = new List<Texture>();

		public static void Label(Rect position, Texture image){
			drawn.Add(image);
		}
	}
}
