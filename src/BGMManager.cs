/*
 * Plays one randomly chosen clip from clip_BGM on a loop each time the object is enabled and stops
 * it when disabled; the AudioSource is added once and reused.
 */
using UnityEngine;

public class BGMManager : MonoBehaviour {
	public AudioClip[] clip_BGM;
	AudioSource source_BGM;

	void OnEnable() {
		if (source_BGM == null) {
			source_BGM = gameObject.AddComponent<AudioSource>();
		}
		source_BGM.playOnAwake = false;
		source_BGM.loop = true;

		source_BGM.playClip(clip_BGM[Random.Range(0, clip_BGM.Length)]);
	}

	public void SetVolume(float volume) {
		source_BGM.volume = volume;
	}

	void OnDisable() {
		source_BGM.Stop();
	}
}
