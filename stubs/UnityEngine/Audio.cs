// Stand-in for Unity's audio (the Unity engine is not here): no sound is made. AudioSource keeps whether
// it plays, how often it was started, pitch, volume and loop, and starts itself on waking where the scene
// sets playOnAwake; AudioListener keeps its master volume; AudioMixer the values of the parameters the host
// exposes (SetFloat/GetFloat on unknown names fail, as in Unity).
using System.Collections.Generic;

namespace UnityEngine
{
	public class AudioClip : Object
	{
		public AudioClip (string name) { this.name = name; }
	}

	public class AudioSource : Behaviour
	{
		bool playing;

		public AudioClip clip;
		public float pitch = 1f;
		public float volume = 1f;
		public bool loop;
		/// <summary>Set in the scene: the source starts itself when its object wakes (the engine calls Play).</summary>
		public bool playOnAwake;

		/// <summary>How many times Play started this source.</summary>
		public int playCount { get; private set; }

		/// <summary>Playing from Play until Stop (clips have no length here), while the source is enabled on an active object.</summary>
		public bool isPlaying { get { return playing && isActiveAndEnabled; } }

		public void Play ()
		{
			if (!isActiveAndEnabled) {
				Debug.LogWarning ("AudioSource " + name + " is off or on an inactive object: Play does nothing");
				return;
			}
			playing = true;
			playCount++;
		}

		public void Stop () { playing = false; }
	}

	public class AudioListener : Behaviour
	{
		public static float volume = 1f;
	}
}

namespace UnityEngine.Audio
{
	public class AudioMixer : Object
	{
		readonly Dictionary<string, float> parameters = new Dictionary<string, float> ();

		/// <summary>The host exposes a parameter, as the mixer asset does.</summary>
		public void AddParameter (string name, float value = 0f) { parameters[name] = value; }

		public bool SetFloat (string name, float value)
		{
			if (!parameters.ContainsKey (name)) return false;
			parameters[name] = value;
			return true;
		}

		public bool GetFloat (string name, out float value) { return parameters.TryGetValue (name, out value); }
	}
}
