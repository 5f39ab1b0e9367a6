/*
 * Plays one random clip from clip_Sound once, without looping, each time the object is enabled,
 * and stops it when disabled.
 */
using UnityEngine;

public class SoundPlayer : MonoBehaviour {
	public AudioClip[] clip_Sound;
	AudioSource source_Sound;
	
	void OnEnable() {	
		if (source_Sound == null) {
			source_Sound = gameObject.AddComponent<AudioSource>();
		}
		source_Sound.playOnAwake = false;
		source_Sound.loop = false;
		
		source_Sound.playClip(clip_Sound[Random.Range(0, clip_Sound.Length)]);
	}
	
	void OnDisable() {
		source_Sound.Stop();
	}	
}
