/*
 * Plays sound effects by clip name through static methods. Start copies A_Ss into the static
 * _sources and adds each sfx clip under its name to a static dictionary that every instance
 * shares, so static calls made before that Start has run find no sources or clips. With pitch set,
 * SoundOneShot picks source 0, 1 or 2 at random (Random.Range(0, 3) excludes 3); otherwise it uses
 * source 1. A name not in the dictionary throws KeyNotFoundException.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class SoundEffectManager : MonoBehaviour {
	AudioSource[] ado;
	private static Dictionary<string,AudioClip> clips = new Dictionary<string, AudioClip>();
	public AudioSource[] A_Ss;
	private static AudioSource[] _sources;
    public AudioClip[] sfx;
    public AudioClip[] Jingle;
	
	void Start () {
	    ado = GetComponents<AudioSource>();
		_sources = A_Ss;
        for (int i = 0; i < sfx.Length; i++){
            AddClip(sfx[i]);
        }
		StartCoroutine(SoundWithDelay("moveuieffect",true,6.5f));
	}
	
	/// <summary>
	/// Private, yet ShopScript.Show reaches it through SendMessage, which finds methods by name.
	/// </summary>
	private void PlaySoundHello()
	{
		this.audio.PlayOneShot(sfx[1]);
	}
	
    public void PlayWinSound()
    {
        ado[3].PlayOneShot(Jingle[0]);
    }

    public void PlayLoseSound()
    {
        ado[3].PlayOneShot(Jingle[1]);
    }
	
    public static void SoundOneShot(string clip){
        _sources[1].PlayOneShot(clips[clip]);
    }
    public static void SoundOneShot(string clip, bool pitch)
    {
        if (pitch)
        {
            int i = UnityEngine.Random.Range(0, 3);
            _sources[i].PlayOneShot(clips[clip]);
        }
        else
        {
            _sources[1].PlayOneShot(clips[clip]);
        }
    }
	
    /// <summary>
    /// A coroutine the caller starts on its own MonoBehaviour, as ShopScript does.
    /// </summary>
    public static IEnumerator SoundWithDelay(string clip, bool pitch, float delay = 0){
        yield return new WaitForSeconds(delay);
        SoundOneShot(clip,pitch);
    }

	public static void AddClip(AudioClip clip)
	{
		// A name already present keeps its first clip.
		if(clips.ContainsKey(clip.name))
			return;
		
		clips.Add(clip.name,clip);
	}
}
