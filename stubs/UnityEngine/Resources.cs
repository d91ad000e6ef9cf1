// Stand-in for the Unity engine (which can't run here): assets, sound and light. Resources.Load reads
// the placeholders copied to the output's Resources folder.
using System;
using System.Buffers.Binary;
using System.IO;

namespace UnityEngine {
	public static class Resources {
		internal static bool constructing;

		public static Object Load(string path) {
			if (constructing) throw new InvalidOperationException("Resources.Load can't run in a component's constructor: load in Awake or Start");
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
			Object asset = null;
			if (File.Exists(file + ".png")) {
				byte[] png = File.ReadAllBytes(file + ".png");
				asset = new Texture2D { width = BinaryPrimitives.ReadInt32BigEndian(png.AsSpan(16)), height = BinaryPrimitives.ReadInt32BigEndian(png.AsSpan(20)) };
			} else if (File.Exists(file + ".wav")) {
				asset = new AudioClip();
			} else if (File.Exists(file + ".guiskin")) {
				asset = new GUISkin();
			}
			if (asset) asset.name = Path.GetFileName(path);
			return asset;
		}
	}

	public class Texture2D : Object {
		public int width, height;
	}

	public class AudioClip : Object { }

	public class Sprite : Object { }

	public class AudioSource : Component {
		public bool isPlaying;

		public void PlayOneShot(AudioClip clip) {
			isPlaying = true;
		}

		public void Stop() {
			isPlaying = false;
		}
	}

	public class Light : Component {
		public float intensity = 1;
	}

	public class WaitForSeconds {
		/// <summary>
		/// The seconds are ignored here; in Unity, yielding this from a coroutine suspends it for
		/// that many seconds of scaled time.
		/// </summary>
		public WaitForSeconds(float seconds) { }
	}
}
