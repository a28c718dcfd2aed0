/*
 * Uses the same play, loop-tracking and pause scheme as the match audio controller, but for the
 * menu screens: one menu music track and four interface effects. The menu track is the only source
 * PlaySound marks as music, so only it is gated by GameData.readMusic. InitAudioList puts it in
 * the single pause slot, which makes it the one source that PauseSounds and ResumeSounds handle.
 * Other screens reach this controller through the static instance set in Awake.
 */
using UnityEngine;
using System.Collections.Generic;

public class AudioControllerUI : MonoBehaviour
{
    const int WILL_PAUSE_AUDIO_COUNT = 1;
    static public AudioControllerUI instance;

    public AudioSource audioMenu;
    public AudioSource audioButtonPress;
    public AudioSource audioBackButton;
    public AudioSource audioCoin;
    public AudioSource audioBuyProps;

    public List<AudioSource> currentLoopAudioList_Music = new List<AudioSource>();
    public List<AudioSource> currentLoopAudioList_Effect = new List<AudioSource>();

    public AudioSource[] willPauseAudioList = new AudioSource[WILL_PAUSE_AUDIO_COUNT];
    bool IsMusicMenuPlaying = false;
    bool IsButtonPressPlaying = false;

    public bool[] isAudioPlayingList = new bool[WILL_PAUSE_AUDIO_COUNT];

    void Awake() {
        instance = this;

        InitAudioList();
    }

    public void Reset() {
        currentLoopAudioList_Music.Clear();
        currentLoopAudioList_Effect.Clear();
    }
       
    void InitAudioList() {
        // The menu track fills the only pause slot. If audioMenu is unassigned the slot stays null
        // and PauseSounds skips it.
        willPauseAudioList[0] = audioMenu;

        for (int i = 0; i < isAudioPlayingList.Length; ++i)
        {
            isAudioPlayingList[i] = false;
        }
    }

    public void PlaySound(AudioNameUI soundType) {
        bool isPlay = false;
        AudioSource audioToPlay = null;
        bool isMusic = false;
        
        switch (soundType)
        {
            // Skipped while the track is already playing, so returning to a menu does not restart
            // music that is still running.
            case AudioNameUI.MainMenu:
		if (!audioMenu.isPlaying) {
                    isPlay = true;
                    audioToPlay = audioMenu;
                    isMusic = true;
		}
                break;
            case AudioNameUI.ButtonPress:
		// Button presses always replay, even while the previous press is still sounding.
		isPlay = true;
                audioToPlay = audioButtonPress;
                break;
            case AudioNameUI.BackButton:
		if (!audioBackButton.isPlaying) {
                    isPlay = true;
                    audioToPlay = audioBackButton;
                }
                break;
            case AudioNameUI.Coin:
		if (!audioCoin.isPlaying) {
                    isPlay = true;
                    audioToPlay = audioCoin;
                }
                break;
            case AudioNameUI.BuyProps:
		if (!audioBuyProps.isPlaying) {
                    isPlay = true;
                    audioToPlay = audioBuyProps;
                }
                break;
        }

        // Music goes by the music setting and effects by the sound setting. A loop is tracked even
        // when its setting is off, so TurnOnMusic or TurnOnEffect can start it later.
        if (isPlay && audioToPlay != null) {
            if (audioToPlay.loop) AddToLooplist(audioToPlay, isMusic);
            
            if (isMusic) {
                if (GameData.readMusic()) audioToPlay.Play();
            } else {
                if (GameData.readSound()) audioToPlay.Play();
            }
        }
    }

    public void StopAllSounds() {
	// The menu track is stopped before the loop lists are cleared, and the lines below stop any
	// interface sound still playing.
	if (audioMenu != null) audioMenu.Stop();

        currentLoopAudioList_Effect.Clear();
        currentLoopAudioList_Music.Clear();
        
        if (audioMenu.isPlaying)               audioMenu.Stop();
        if (audioButtonPress.isPlaying)        audioButtonPress.Stop();
        if (audioBackButton.isPlaying)         audioBackButton.Stop();
        if (audioCoin.isPlaying)               audioCoin.Stop();
        if (audioBuyProps.isPlaying)           audioBuyProps.Stop();
    }

    /// <summary>
    /// Only MainMenu has a case: it stops the track and removes it from the music list, so
    /// TurnOnMusic no longer restarts it. Other values do nothing.
    /// </summary>
    public void StopSound(AudioNameUI soundType) {
        AudioSource audio = null;
        bool isMusic = true;

        switch (soundType) {
            case AudioNameUI.MainMenu:
                audioMenu.Stop();
                audio = audioMenu;
                break;
        }

        if (audio != null) RemoveFromLoopList(audio, isMusic);
    }

    public void TurnOffMusic() {
        foreach (AudioSource audioSource in currentLoopAudioList_Music) {
            audioSource.Stop();
        }       
    }

    public void TurnOnMusic() {
        foreach (AudioSource audioSource in currentLoopAudioList_Music) {
            audioSource.Play();
        }
    }

    public void TurnOffEffect() {
        foreach (AudioSource audioSource in currentLoopAudioList_Effect) {
            audioSource.Stop();
        }
    }

    public void TurnOnEffect() {
        foreach (AudioSource audioSource in currentLoopAudioList_Effect) {
            audioSource.Play();
        }
    }

    /// <summary>
    /// A source counts as running if it is playing or its position is past 0.01 s, so a menu track
    /// paused mid-clip is resumed again by ResumeSounds.
    /// </summary>
    public void PauseSounds() {
	for (int i = 0; i < WILL_PAUSE_AUDIO_COUNT; ++i)
        {
            isAudioPlayingList[i] = false;
            if (willPauseAudioList[i] != null)
            {
                isAudioPlayingList[i] = willPauseAudioList[i].isPlaying || willPauseAudioList[i].time > 0.01f;
            }
        }

        for (int i = 0; i < WILL_PAUSE_AUDIO_COUNT; ++i)
        {
            if (isAudioPlayingList[i])
            {
                willPauseAudioList[i].Pause();
            }
        }
    }

    public void ResumeSounds() {
        for (int i = 0; i < WILL_PAUSE_AUDIO_COUNT; ++i)
        {
            if (isAudioPlayingList[i])
            {
                willPauseAudioList[i].Play();
            }
        }
    }

    void AddToLooplist(AudioSource audio, bool isMusic) {
        if (isMusic) {
            if (!currentLoopAudioList_Music.Contains(audio)) {
                currentLoopAudioList_Music.Add(audio);
            }
        } else {
            if (!currentLoopAudioList_Effect.Contains(audio)) {
                currentLoopAudioList_Effect.Add(audio);
            }
        }
    }

    void RemoveFromLoopList(AudioSource audio, bool isMusic) {
        if (isMusic) {
            currentLoopAudioList_Music.Remove(audio);
        } else {
            currentLoopAudioList_Effect.Remove(audio);
        }
    }
}
