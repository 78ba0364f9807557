// Stand-in for the Unity engine: sound, particles, looks and HUD text, as state only; nothing is played or drawn.

namespace UnityEngine
{
	public class AudioSource : Behaviour
	{
		public float volume = 1;
		public float pitch = 1;
		public bool isPlaying { get; private set; }

		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class ParticleSystem : Component
	{
		public float startSize = 1;
		public float startLifetime = 1;
		public bool enableEmission = true;
		public bool isPlaying { get; private set; }

		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		// No particles are simulated, so there are none to clear.
		public void Clear() { }
	}

	public class Material : Object
	{
	}

	public class Renderer : Component
	{
		public Material material;
	}

	public class GUIText : Behaviour
	{
		public string text = "";
	}
}
