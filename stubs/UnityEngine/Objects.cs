// Stand-in for the Unity engine (not the engine itself): objects, game objects and components,
// with only the members that src/, the example and the tests call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Object {
		internal bool destroyed;
		public virtual string name { get; set; }

		/// <summary>Takes effect at the end of the frame.</summary>
		public static void Destroy (Object obj) {
			Engine.pendingDestroy.Add(obj);
		}

		/// <summary>False for null or destroyed.</summary>
		public static implicit operator bool (Object obj) {
			return (object)obj != null && !obj.destroyed;
		}
	}

	public sealed class GameObject : Object {
		internal static List<GameObject> scene = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		internal bool activeSelf = true;

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			scene.Add(this);
		}

		public Transform transform { get; private set; }
		public Collider collider { get { return GetComponent<Collider>(); } }

		public static GameObject Find (string name) {
			return scene.FirstOrDefault(g => g.activeSelf && g.name == name);
		}

		/// <summary>An inactive object gets no frame calls, and components added to it are woken
		/// (Awake) only when it is activated, as a scene's objects are once their settings are loaded.</summary>
		public void SetActive (bool value) {
			activeSelf = value;
			if (value) foreach (var c in components.ToList()) Engine.Awake(c);
		}

		/// <summary>Adds the components named by T's RequireComponent first, then wakes T.</summary>
		public T AddComponent<T> () where T : Component {
			return (T)AddComponent(typeof(T));
		}

		Component AddComponent (Type type) {
			foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true)) {
				if (!components.Any(required.type.IsInstanceOfType)) AddComponent(required.type);
			}
			var component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			if (activeSelf) Engine.Awake(component);
			return component;
		}

		public T GetComponent<T> () where T : Component {
			return components.OfType<T>().FirstOrDefault();
		}

		/// <summary>Calls the method of that name on every script of this object, as the physics
		/// delivers OnTriggerExit.</summary>
		public void SendMessage (string methodName, object value) {
			foreach (var c in components.ToList()) Engine.Invoke(c, methodName, value);
		}
	}

	public class Component : Object {
		internal bool awoken, started;
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }

		public override string name {
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public T GetComponent<T> () where T : Component {
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component {
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour {
		public void StartCoroutine (IEnumerator routine) {
			Engine.StartCoroutine(this, routine);
		}
	}

	/// <summary>Position in world space; rotation kept as Euler angles.</summary>
	public class Transform : Component {
		Vector3 angles;
		public Vector3 position { get; set; }
		public Transform parent { get; set; }

		public Vector3 localPosition {
			get { return parent ? position - parent.position : position; }
			set { position = parent ? parent.position + value : value; }
		}

		/// <summary>Read back in 0..360.</summary>
		public Vector3 eulerAngles {
			get { return angles; }
			set { angles = new Vector3(Wrap(value.x), Wrap(value.y), Wrap(value.z)); }
		}

		public Vector3 forward { get { return Quaternion.Euler(angles.x, angles.y, angles.z) * Vector3.forward; } }

		/// <summary>Turns yaw and pitch towards the point.</summary>
		public void LookAt (Vector3 point) {
			var d = point - position;
			var pitch = -Math.Atan2(d.y, Math.Sqrt(d.x * d.x + d.z * d.z));
			eulerAngles = new Vector3((float)(pitch * 180 / Math.PI), (float)(Math.Atan2(d.x, d.z) * 180 / Math.PI), 0);
		}

		static float Wrap (float angle) {
			angle %= 360;
			return angle < 0 ? angle + 360 : angle;
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute {}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute {
		public Type type;
		public RequireComponent (Type type) { this.type = type; }
	}
}
