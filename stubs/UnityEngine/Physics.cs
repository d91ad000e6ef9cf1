// Stand-in for the Unity engine (which can't run here): cameras and physics. A ray is a screen point
// and a collider a screen rectangle, in pixels from the screen's top left.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Camera : Component {
		public static Camera[] allCameras { get { return GameObject.Active<Camera>().ToArray(); } }
		public static Camera main { get { return GameObject.Active<Camera>().FirstOrDefault(c => c.tag == "MainCamera"); } }

		public Ray ScreenPointToRay(Vector3 position) {
			return new Ray { origin = position };
		}
	}

	public class Collider : Component {
		public Rect rect;
	}

	public struct Ray {
		public Vector3 origin;
	}

	public struct RaycastHit {
		public Collider collider;
	}

	public static class Physics {
		// Hits the last made of the shown colliders under the ray's point, the one on top.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo) {
			hitInfo = new RaycastHit { collider = GameObject.Active<Collider>().LastOrDefault(c => c.rect.Contains(ray.origin)) };
			return hitInfo.collider;
		}
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public bool Contains(Vector3 point) {
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}

		public override string ToString() {
			return string.Format("({0:0}, {1:0}, {2:0}, {3:0})", x, y, width, height);
		}
	}
}
