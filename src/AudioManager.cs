using UnityEngine;

/// <summary>
/// The game's audio manager: UI sounds and looping background music on two AudioSources of its
/// own, each behind a switch. audioSwitch_Effect is the sound effects' switch, which nothing here
/// plays.
/// </summary>
public class AudioManager : MonoBehaviour
{
	public bool audioSwitch_UI = true;
	public bool audioSwitch_Effect = true;

	bool bgmOn = true;
	AudioSource uiSource;
	AudioSource bgmSource;

	void Awake() {
		uiSource = gameObject.AddComponent<AudioSource>();
		bgmSource = gameObject.AddComponent<AudioSource>();
		bgmSource.loop = true;
	}

	// Off stops the background music; on plays the current background clip again.
	public bool audioSwitch_BGM {
		get { return bgmOn; }
		set {
			bgmOn = value;

			if (value) {
				bgmSource.Play();
			}
			else {
				bgmSource.Stop();
			}
		}
	}

	public void Play_UI(AudioClip clip) {
		if (!audioSwitch_UI || clip == null) {
			return;
		}

		uiSource.clip = clip;
		uiSource.Play();
	}

	public void Play_BGM(AudioClip clip) {
		bgmSource.clip = clip;

		if (bgmOn) {
			bgmSource.Play();
		}
	}
}
