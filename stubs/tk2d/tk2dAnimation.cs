// Stand-in for 2D Toolkit's sprite animation: a library of clips (name, length, loop) and the
// animator that plays them over game time.
using System.Collections.Generic;
using UnityEngine;

public class tk2dSpriteAnimation : Object
{
	internal readonly List<(string name, float length, bool loop)> clips = new List<(string, float, bool)>();

	public tk2dSpriteAnimation(string name) { this.name = name; }

	public void AddClip(string clipName, float length, bool loop) { clips.Add((clipName, length, loop)); }

	public int GetClipIdByName(string clipName) { return clips.FindIndex(c => c.name == clipName); }
}

public class tk2dSpriteAnimator : MonoBehaviour
{
	public tk2dSpriteAnimation Library;
	public int DefaultClipId = -1;
	int playing = -1;
	double since;

	/// <summary>Plays the default clip.</summary>
	public void Play() { Begin(DefaultClipId); }

	public void Play(string clipName)
	{
		int id = Library == null ? -1 : Library.GetClipIdByName(clipName);
		if (id < 0) Debug.Log("tk2dSpriteAnimator: no clip " + clipName + " for " + name);
		Begin(id);
	}

	void Begin(int id)
	{
		if (Library == null || id < 0 || id >= Library.clips.Count) return;
		playing = id;
		since = Time.timeAsDouble;
	}

	/// <summary>True while that clip plays: always for a looping clip, for its length for a one-shot clip.</summary>
	public bool IsPlaying(string clipName)
	{
		if (Library == null || playing < 0 || playing >= Library.clips.Count) return false;
		(string n, float length, bool loop) = Library.clips[playing];
		return n == clipName && (loop || Time.timeAsDouble - since < length);
	}
}
