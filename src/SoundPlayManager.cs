/*
 * AudioSource extension methods: playClip starts a clip, its coroutine overload also reports when
 * a non-looping clip ends, and fadeOut and fadeIn ramp the volume linearly per frame; the
 * IEnumerator versions do nothing unless run with StartCoroutine.
 */
using UnityEngine;
using System.Collections;

public static class SoundPlayManager {

    public static void playClip(this AudioSource audioSource, AudioClip audioClip) {
        audioSource.clip = audioClip;
        audioSource.Play();
    }

    public static IEnumerator playClip(this AudioSource audioSource, AudioClip audioClip, System.Action onComplete) {
        if (audioSource == null) {
            Debug.LogError("playClip - audioSource is null");
            yield break;
        }

        playClip(audioSource, audioClip);

        // Looping clips never stop by themselves, so the callback is skipped for them.
        if (onComplete == null ||audioSource.loop)
            yield break;
        
        while (audioSource.isPlaying) {
            yield return null;
        }
        
        onComplete();
    }

    public static IEnumerator fadeOut(this AudioSource audioSource, AudioClip audioClip, float duration,System.Action onComplete = null) {
        if (!audioSource.isPlaying) {
            playClip(audioSource, audioClip);
        }
        
        float startingVolume = audioSource.volume;

        while (audioSource.volume > 0) {
            // Volume falls by startingVolume/duration per second, e.g. 1.0 over 2 s loses 0.5 per
            // second and reaches 0 after about 2 s; the start volume is restored after Stop so the
            // next play is audible.
            audioSource.volume -= Time.deltaTime * startingVolume / duration;
            yield return null;
        }
        
        audioSource.volume = startingVolume;
        audioSource.Stop();
        
        if (onComplete != null)
            onComplete();
    }

    public static IEnumerator fadeIn(this AudioSource audioSource, AudioClip audioClip, float duration, System.Action onComplete = null, float targetVolume = 1f) {
        // A source that is already playing returns at once, without the callback.
        if (audioSource.isPlaying)
            yield break;

        playClip(audioSource, audioClip);

        audioSource.volume = 0f;
        while (audioSource.volume < targetVolume) {
            audioSource.volume += Time.deltaTime * targetVolume / duration;
            yield return null;
        }

        if (onComplete != null)
            onComplete();
    }
}
