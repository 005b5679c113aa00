/*
 * Starts looping background music at startup, plays a one-shot clip chosen by the static selector
 * when sound is enabled, and mutes or unmutes each frame from the stored music preference.
 */
using UnityEngine;

public class SoundSettings : MonoBehaviour {

	public static SoundSettings soundSettingIns;
	public AudioClip buttonClick,tileClick,fireParticle,BackGroundMusic;


	public static SOUNDSTOPLAY soundToPlayRef = SOUNDSTOPLAY.NONE;
	public static bool EnableSound = true;



	// Use this for initialization
	void Awake () {

		soundSettingIns = this;

		audio.clip = BackGroundMusic;
		audio.Play();
	
	}

	public void soundsPlayFun()
	{
		if(EnableSound)
		{
			// The selector must be set before calling; NONE plays nothing.
			switch(soundToPlayRef)
			{
			case SOUNDSTOPLAY.BUTTONCLICK:
			       audio.PlayOneShot(buttonClick);
				break;
			case SOUNDSTOPLAY.TILECLICK:
			
				audio.PlayOneShot(tileClick);
				break;

			case SOUNDSTOPLAY.FIRECLICK:
				
				audio.PlayOneShot(fireParticle);
				break;
			}
		}
	}

	void Update () {
	
		// A missing key or any value but "TRUE" mutes, which also silences the one-shots on this
		// source.
		if(PlayerPrefs.GetString("MUSIC") == "TRUE")
		{
			audio.mute = false;
		}
		else
		{
			audio.mute = true;
		}
	}
}
