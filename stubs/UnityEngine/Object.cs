// Stand-in for the Unity engine (which can't run here): Object, Component and MonoBehaviour.
using System.Collections;

namespace UnityEngine {
	public class Object {
		public string name;

		// An Object is true when it exists.
		public static implicit operator bool(Object o) {
			return !ReferenceEquals(o, null);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			return ((GameObject)original).Clone();
		}
	}

	public class Component : Object {
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Light light { get { return GetComponent<Light>(); } }

		public T GetComponent<T>() where T : Component {
			return gameObject.GetComponent<T>();
		}

		public Component GetComponent(string type) {
			return gameObject.GetComponent(type);
		}

		public void SendMessage(string methodName, object value = null) {
			gameObject.SendMessage(methodName, value);
		}

		internal Component CopyTo(GameObject owner) {
			Component copy = (Component)MemberwiseClone();
			copy.gameObject = owner;
			copy.name = owner.name;
			return copy;
		}
	}

	public class MonoBehaviour : Component {
		// Runs the coroutine to its end at once.
		public void StartCoroutine(IEnumerator routine) {
			while (routine.MoveNext()) { }
		}
	}
}
