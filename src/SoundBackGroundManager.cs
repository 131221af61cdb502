/*
 * Plays and fades two background music tracks held as AudioSource components on this GameObject:
 * index 0 is the main track and index 1 the gamble track, so the order of the components decides
 * which is which. Start fills the array, so no other method can be used before it runs. Each fade
 * starts an iTween value tween that calls a volume setter by name on every update, moving volume
 * linearly between the given ends.
 */
using UnityEngine;
using System.Collections;

public class SoundBackGroundManager : MonoBehaviour {
	public AudioSource[] ado;
	// Use this for initialization
	void Start () {
		ado = GetComponents<AudioSource>();
		// The coroutine is started by its string name, so renaming PlayBGMainOnStart breaks this
		// call; 0.5f is passed as its delay.
		StartCoroutine("PlayBGMainOnStart", 0.5f);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	IEnumerator PlayBGMainOnStart(float delay) {
		yield return new WaitForSeconds(delay);
		PlayBGMain();
	}

	public void PlayBGMain() {
		if (!ado[0].isPlaying) {
			ado[0].Play();
		}
	}

	public void FadeVolumeBGMMainDown() {
		if(ado[0].volume > 0.0f) {
			// A track with any volume above zero restarts the fade from 1, and a silent one jumps
			// to 0.5, then fades to 0 over 4 seconds.
			iTween.ValueTo(gameObject, iTween.Hash("from",1,
				"to",0,
				"onupdate","setVolumeBGMMain",
				"time",4.0f,
				"easetype",iTween.EaseType.linear));
		}else{
			iTween.ValueTo(gameObject, iTween.Hash("from",0.5f,
				"to",0,
				"onupdate","setVolumeBGMMain",
				"time",4.0f,
				"easetype",iTween.EaseType.linear));
		}
	}

	public void FadeVolumeBGMMainUp(float delay) {
		if(ado[0].volume < 1.0f) {
			iTween.ValueTo(gameObject, iTween.Hash("delay",delay,
				"from",0,
				"to",1,
				"onupdate","setVolumeBGMMain",
				"time",2.0f,
				"easetype",iTween.EaseType.linear));
		}
	}

	public void FadeVolumeBGMMainAfterMute() {
		iTween.ValueTo(gameObject, iTween.Hash("from",0,
				"to",1,
				"onupdate","setVolumeBGMMain",
				"time",2.0f,
				"easetype",iTween.EaseType.linear));
	}

	/// <summary>
	/// iTween finds this setter through the onupdate string, so its name must stay in step with
	/// those strings.
	/// </summary>
	void setVolumeBGMMain(float volume) {
		ado[0].volume = volume;
	}

	public void PlayBGGamble() {
		// Unlike PlayBGMain there is no isPlaying check, so calling this again restarts the track.
		ado[1].Play();
	}
	public void FadeVolumeBGMGambleDown() {
		if(ado[1].volume > 0.0f) {
			iTween.ValueTo(gameObject, iTween.Hash("from",1,
				"to",0,
				"onupdate","setVolumeBGMGamble",
				"time",2.0f,
				"easetype",iTween.EaseType.linear));
		}
	}

	public void FadeVolumeBGMGambleUp() {
		iTween.ValueTo(gameObject, iTween.Hash("from",0,
				"to",1,
				"onupdate","setVolumeBGMGamble",
				"time",2.0f,
				"easetype",iTween.EaseType.linear));
	}

	void setVolumeBGMGamble(float volume) {
		ado[1].volume = volume;
	}

}
