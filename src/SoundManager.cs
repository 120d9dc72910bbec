/*
 * Holds the scene's four audio sources and their clip lists, and publishes the instance in obj on
 * Awake. Each method plays, stops or mutes sources by setting their clip, volume and mute fields.
 */
using UnityEngine;

/// <summary>
/// Background music, the two effect sources and the bike's engine sound.
/// </summary>
public class SoundManager : MonoBehaviour
{
	public static SoundManager obj;
	public AudioSource bgMusic, source1, source3, bikeSound;
	public AudioClip[] source1Clips, source3Clips;

	void Awake()
	{
		obj = this;
	}

	public void StopBgM()
	{
		bgMusic.Stop();
	}

	public void PlaySource1Clip(int clipNo, float volume)
	{
		// clipNo indexes source1Clips, so it must be below the array's length.
		source1.clip = source1Clips[clipNo];
		source1.volume = volume;
		source1.Play();
	}

	public void PlaySource3Clip(int clipNo, int charNo, string charSound)
	{
		Debug.Log(charSound);
		source3.clip = source3Clips[clipNo];
		source3.Play();
	}

	public void stopBikeSound()
	{
		bikeSound.Stop();
	}

	public void DisableMusic()
	{
		SetMute(true);
	}

	public void EnableMusic()
	{
		SetMute(false);
	}

	void SetMute(bool mute)
	{
		// The chained assignment mutes or unmutes all four sources together.
		bgMusic.mute = source1.mute = source3.mute = bikeSound.mute = mute;
	}
}
