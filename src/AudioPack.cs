using UnityEngine;

/// <summary>
/// A named sound in AudioStore.store.
/// </summary>
[System.Serializable]
public class AudioPack
{
	public string name;
	public AudioClip clip;
}
