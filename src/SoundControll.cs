using UnityEngine;

/// <summary>
/// The level's sounds, played on its one source: a chain's pop, a power-up, a big combo.
/// </summary>
public class SoundControll : MonoBehaviour
{
	public AudioSource source;
	public AudioClip popSound;
	public AudioClip powerUpSound;
	public AudioClip comboSound;
	public AudioClip[] starSounds;

	void Awake()
	{
		GameControll.instance.soundControll = this;
	}

	public void play(AudioClip clip)
	{
		source.PlayOneShot(clip);
	}
}
