using UnityEngine;

/// <summary>
/// Plays the game's sound effects and music, each unless muted in the settings panel.
/// </summary>
public class csSoundManager : MonoBehaviour
{
	public AudioClip[] clips;
	public AudioSource sfxSource, musicSource;

	void Start()
	{
		// csData has read the SFX and MUSIC keys in its own Start, which runs first.
		musicSource.mute = csData.Inst.isMscMute;
		musicSource.Play();
	}

	public void PlaySound(int index, bool loop, float volume)
	{
		if (csData.Inst.isSFXMute)
			return;

		sfxSource.clip = clips[index];
		sfxSource.loop = loop;
		sfxSource.volume = volume;
		sfxSource.Play();
	}

	public void SFXBtn()
	{
		csData.Inst.isSFXMute = !csData.Inst.isSFXMute;
		csData.Inst.Set(csWords.SFX, csData.Inst.isSFXMute);
	}

	public void MusicBtn()
	{
		csData.Inst.isMscMute = !csData.Inst.isMscMute;
		csData.Inst.Set(csWords.MUSIC, csData.Inst.isMscMute);
		musicSource.mute = csData.Inst.isMscMute;
	}
}
