/*
 * Plays looping background music and a button click sound through two AudioSources it adds to its
 * own object, keeps that object across scene loads, and then opens the main menu scene. Music and
 * effect volumes are restored from PlayerPrefs at start and saved again on every step change.
 * Start must run before any other method here, because every other method uses the sources it
 * creates.
 */
using System;
using UnityEngine;

[Serializable]
public class StartUpSoundController_Script : MonoBehaviour
{
    public AudioClip bgMusic_MenuClip;
    public AudioClip bgMusic_GamePlayClip;
    public AudioClip buttonSound_Clip;
    public AudioSource bgMusic;
    /// <summary>
    /// Static and set in Start. FXVolumeInc, FXVolumeDec and playButtonSound all read it, so it is
    /// null until Start has run.
    /// </summary>
    [NonSerialized]
    public static AudioSource buttonSound;
    
    public virtual void Start()
    {
        this.bgMusic = (AudioSource)this.gameObject.AddComponent(typeof(AudioSource));
        this.bgMusic.loop = true;
        this.bgMusic.clip = this.bgMusic_MenuClip;
        this.bgMusic.volume = 0.125f;
        this.bgMusic.Play();
        StartUpSoundController_Script.buttonSound = (AudioSource)this.gameObject.AddComponent(typeof(AudioSource));
        StartUpSoundController_Script.buttonSound.clip = this.buttonSound_Clip;
        StartUpSoundController_Script.buttonSound.volume = 0.625f;
        // Kept across scene loads so the music keeps playing when loadMainMenu replaces the
        // current scene.
        UnityEngine.Object.DontDestroyOnLoad(this.gameObject);
        // Saved volumes override the defaults set above. With no saved key, the same default is
        // simply set again.
        if (PlayerPrefs.HasKey("soundVolume"))
        {
            this.bgMusic.volume = PlayerPrefs.GetFloat("soundVolume");
        }
        else
        {
            this.bgMusic.volume = 0.125f;
        }
        if (PlayerPrefs.HasKey("FXVolume"))
        {
            StartUpSoundController_Script.buttonSound.volume = PlayerPrefs.GetFloat("FXVolume");
        }
        else
        {
            StartUpSoundController_Script.buttonSound.volume = 0.625f;
        }
        this.loadMainMenu();
    }
    
    public virtual void loadMainMenu()
    {
        Application.LoadLevel("mainMenuScene");
    }
    
    public virtual void setGamePlayBGMusic()
    {
        this.bgMusic.Stop();
        this.bgMusic.clip = this.bgMusic_GamePlayClip;
        this.bgMusic.Play();
    }
    
    public virtual void setMenuBGMusic()
    {
        this.bgMusic.Stop();
        this.bgMusic.clip = this.bgMusic_MenuClip;
        this.bgMusic.Play();
    }
    
    public virtual void soundVolumeInc()
    {
        // Steps are 0.125, so volume moves through the exact values 0, 0.125 … 1. From 0.875 one
        // step reaches 1, and the guard then stops further rises.
        if (this.bgMusic.volume < 1f)
        {
            this.bgMusic.volume = this.bgMusic.volume + 0.125f;
            PlayerPrefs.SetFloat("soundVolume", this.bgMusic.volume);
        }
    }
    
    public virtual void soundVolumeDec()
    {
        if (this.bgMusic.volume > 0)
        {
            this.bgMusic.volume = this.bgMusic.volume - 0.125f;
            PlayerPrefs.SetFloat("soundVolume", this.bgMusic.volume);
        }
    }
    
    public virtual void FXVolumeInc()
    {
        if (StartUpSoundController_Script.buttonSound.volume < 1f)
        {
            StartUpSoundController_Script.buttonSound.volume = StartUpSoundController_Script.buttonSound.volume + 0.125f;
            PlayerPrefs.SetFloat("FXVolume", StartUpSoundController_Script.buttonSound.volume);
        }
    }
    
    public virtual void FXVolumeDec()
    {
        if (StartUpSoundController_Script.buttonSound.volume > 0)
        {
            StartUpSoundController_Script.buttonSound.volume = StartUpSoundController_Script.buttonSound.volume - 0.125f;
            PlayerPrefs.SetFloat("FXVolume", StartUpSoundController_Script.buttonSound.volume);
        }
    }
    
    /// <summary>
    /// PlayOneShot lets rapid clicks overlap instead of restarting the clip. It plays at this
    /// source's volume, which the FX methods control.
    /// </summary>
    public virtual void playButtonSound()
    {
        StartUpSoundController_Script.buttonSound.PlayOneShot(this.buttonSound_Clip);
    }
}
