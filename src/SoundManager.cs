using UnityEngine;

public class SoundManager
{
	/// <summary>
	/// Plays the clip once on the holder, or with loop adds it to the holder as a looping sound of its own.
	/// </summary>
	public void AddFxSound(GameObject holder, string clipName, bool loop)
	{
		AudioClip clip = Resources.Load<AudioClip>(clipName);
		if (!loop)
		{
			holder.audio.PlayOneShot(clip);
			return;
		}
		AudioSource source = holder.AddComponent<AudioSource>();
		source.clip = clip;
		source.loop = true;
		source.Play();
	}

	/// <summary>
	/// Puts the clip on the holder's own audio source and plays it, heard or at zero volume.
	/// </summary>
	public void AddLoopSound(GameObject holder, string clipName, bool heard, bool loop)
	{
		AudioSource source = holder.audio;
		source.clip = Resources.Load<AudioClip>(clipName);
		source.loop = loop;
		source.volume = heard ? 1f : 0f;
		source.Play();
	}

	public void FadeOutLoop()
	{
		GameManager.mainSoundHolder.audio.volume = 0f;
		GameManager.mainSoundHolder.audio.Stop();
	}
}
