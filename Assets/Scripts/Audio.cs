/*
 * Keeps two audio sources alive across scene loads and mutes both when the stored SOUND preference
 * is 1, unmuting them for any other value.
 */
using System;
using UnityEngine;

[Serializable]
public class Audio : MonoBehaviour
{
	public AudioSource audio1;

	public AudioSource audio2;

	public virtual void Awake()
	{
		UnityEngine.Object.DontDestroyOnLoad(gameObject);
		SETAUDIO();
	}

	public virtual void SETAUDIO()
	{
		if (PlayerPrefs.GetInt("SOUND") == 1)
		{
			audio1.mute = true;
			audio2.mute = true;
		}
		else
		{
			audio1.mute = false;
			audio2.mute = false;
		}
	}
}
