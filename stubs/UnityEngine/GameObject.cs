// Stand-in for the Unity engine (which can't run here): GameObject, Transform, Vector3 and Quaternion.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public class GameObject : Object {
		// The loaded scene's objects in the order they were made; the example's loop runs them.
		public static List<GameObject> scene = new List<GameObject>();
		public List<Component> components = new List<Component>();
		public Transform transform = new Transform();
		public string tag = "Untagged";
		public bool activeSelf = true;

		public GameObject(string name) {
			this.name = name;
			transform.gameObject = this;
			scene.Add(this);
		}

		public bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value) {
			if (value == activeSelf) return;
			activeSelf = value;
			// Only this object's own components get OnEnable or OnDisable here; Unity also calls
			// them on the components of children whose active state changes.
			SendMessage(value ? "OnEnable" : "OnDisable");
		}

		// Like the engine, forbids loading in the component's constructor and calls its Awake once it is added.
		public Component AddComponent(Type componentType) {
			Resources.constructing = true;
			Component component;
			try {
				component = (Component)Activator.CreateInstance(componentType);
			} finally {
				Resources.constructing = false;
			}
			component.gameObject = this;
			component.name = name;
			components.Add(component);
			MethodInfo awake = componentType.GetMethod("Awake", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (awake != null) awake.Invoke(component, null);
			return component;
		}

		public Component AddComponent(string className) {
			foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies()) {
				Type type = assembly.GetType(className);
				if (type != null) return AddComponent(type);
			}
			return null;
		}

		public T GetComponent<T>() where T : Component {
			return (T)components.Find(c => c is T);
		}

		public Component GetComponent(string type) {
			return components.Find(c => c.GetType().Name == type);
		}

		// Calls the named method, public or not, on each component that has it.
		public void SendMessage(string methodName, object value = null) {
			// A message that no component has is ignored here; Unity's SendMessage, by default,
			// logs an error when nothing receives it.
			foreach (Component component in components.ToArray()) {
				MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (method != null) method.Invoke(component, method.GetParameters().Length == 0 ? null : new object[] { value });
			}
		}

		public static GameObject FindGameObjectWithTag(string tag) {
			// An unknown tag gives null here, while Unity throws for a tag that is not defined.
			return scene.Find(g => g.tag == tag && g.activeInHierarchy);
		}

		internal static IEnumerable<T> Active<T>() where T : Component {
			foreach (GameObject g in scene.ToArray()) {
				T component = g.GetComponent<T>();
				if (component && g.activeInHierarchy) yield return component;
			}
		}

		internal GameObject Clone() {
			GameObject copy = new GameObject(name + "(Clone)");
			copy.tag = tag;
			copy.activeSelf = activeSelf;
			foreach (Component component in components) copy.components.Add(component.CopyTo(copy));
			return copy;
		}
	}

	public class Transform : Component {
		public Vector3 localPosition;
		public Vector3 localEulerAngles;
		public Transform parent;

		public void Rotate(float x, float y, float z) {
			localEulerAngles = new Vector3(localEulerAngles.x + x, localEulerAngles.y + y, localEulerAngles.z + z);
		}

		// Moves along the object's own axes, turned by its heading (the y angle).
		public void Translate(float x, float y, float z) {
			// Only the y angle turns the move here; Unity uses the object's full rotation.
			double heading = localEulerAngles.y * Math.PI / 180;
			localPosition.x += (float)(x * Math.Cos(heading) + z * Math.Sin(heading));
			localPosition.y += y;
			localPosition.z += (float)(z * Math.Cos(heading) - x * Math.Sin(heading));
		}
	}

	public struct Vector3 {
		public static Vector3 zero;
		public float x, y, z;

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public override string ToString() {
			return string.Format("({0:0.00}, {1:0.00}, {2:0.00})", x, y, z);
		}
	}

	public struct Quaternion {
		public static Quaternion identity;
	}
}
