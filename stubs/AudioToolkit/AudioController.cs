// Stand-in for the Audio Toolkit (ClockStone) AudioController, AudioObject and PoolableReference. A device
// stand-in: no sound is made; what is playing and the category volumes are kept so they can be read.
using System.Collections.Generic;
using UnityEngine;

public class AudioObject : MonoBehaviour
{
	public string audioID;
	public float volume = 1f;
	public bool isPlaying { get; internal set; }

	public void Stop()
	{
		isPlaying = false;
		AudioController.playing.Remove(this);
	}
}

public class AudioController : MonoBehaviour
{
	internal static readonly List<AudioObject> playing = new List<AudioObject>();
	static readonly Dictionary<string, float> categoryVolumes = new Dictionary<string, float>();

	public static AudioObject Play(string audioID) { return Play(audioID, null, 1f, 0f, 0f); }

	public static AudioObject Play(string audioID, float volume, float delay, float startTime) { return Play(audioID, null, volume, delay, startTime); }

	public static AudioObject Play(string audioID, Transform parentObj) { return Play(audioID, parentObj, 1f, 0f, 0f); }

	/// <summary>
	/// The delay and startTime arguments are ignored here, whereas Audio Toolkit delays the start
	/// and begins the clip at startTime.
	/// </summary>
	public static AudioObject Play(string audioID, Transform parentObj, float volume, float delay, float startTime)
	{
		AudioObject sound = Host.CreatePrefab("AudioObject " + audioID).AddComponent<AudioObject>();
		if (parentObj) sound.transform.position = parentObj.position;
		sound.audioID = audioID;
		sound.volume = volume;
		sound.isPlaying = true;
		playing.Add(sound);
		return sound;
	}

	public static bool Stop(string audioID)
	{
		List<AudioObject> found = playing.FindAll(a => a.audioID == audioID);
		foreach (AudioObject a in found) a.Stop();
		return found.Count > 0;
	}

	public static bool IsPlaying(string audioID) { return playing.Exists(a => a.audioID == audioID); }

	public static void SetCategoryVolume(string name, float volume) { categoryVolumes[name] = volume; }

	public static float GetCategoryVolume(string name) { return categoryVolumes.TryGetValue(name, out float v) ? v : 1f; }

	internal static void ResetStandIn() { playing.Clear(); categoryVolumes.Clear(); }
}

public class PoolableReference<T> where T : Component
{
	readonly T reference;

	public PoolableReference(T reference) { this.reference = reference; }

	public T Get() { return reference ? reference : null; }
}
