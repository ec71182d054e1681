using UnityEngine;

/// <summary>
/// Plays the game's sounds by clip name; one AudioSource per sound. Instance points to the latest Awake.
/// </summary>
public class Sounder : MonoBehaviour
{
	public static Sounder Instance;
	public AudioSource[] sounds;

	void Awake()
	{
		Instance = this;
	}

	public void Play(string name)
	{
		foreach (AudioSource s in sounds)
		{
			if (s.clip.name == name) s.Play();
		}
	}

	public bool IsPlaying(string name)
	{
		foreach (AudioSource s in sounds)
		{
			if (s.clip.name == name && s.isPlaying) return true;
		}
		return false;
	}
}
