/*
 * Plays the in-match effects and announcer calls named by AudioName, each through its own
 * AudioSource assigned in the scene. PlaySound picks a source and skips most of them while they
 * are already playing. It records looping sources in a music or effect list and plays only when
 * the saved setting allows. The loop lists let the TurnOn and TurnOff calls stop or restart loops
 * after a settings change. PauseSounds and ResumeSounds remember which sources in
 * willPauseAudioList were running, so only those are resumed. The static instance is set in Awake,
 * so callers reach the controller that woke most recently.
 */
using UnityEngine;
using System.Collections.Generic;

public class AudioController : MonoBehaviour {
    static public AudioController instance;

    public AudioSource audioButtonPress;
    public AudioSource audioClamp;
    public AudioSource audioSurprise;
    public AudioSource audioBuyProps;
    public AudioSource audioTennisLand;
    public AudioSource audioHitTennis;
    public AudioSource audioHitOut;
    public AudioSource audioTennisCrapNet;
    public AudioSource audioLoseGame_1;
    public AudioSource audioLoseGame_2;
    public AudioSource audioWinGland;
    public AudioSource audioWinOneGame;

    public AudioSource audioAdvantage;
    public AudioSource audioAll;
    public AudioSource audioDeuce;
    public AudioSource audioDouble;
    public AudioSource audioFault;
    public AudioSource audioOut;
    public AudioSource audioReceiver;
    public AudioSource audioScores0;
    public AudioSource audioScores15;
    public AudioSource audioScores30;
    public AudioSource audioScores40;
    public AudioSource audioServer;

    /// <summary>
    /// Looping sources started through PlaySound, split by which setting gates them. TurnOn and
    /// TurnOff walk these lists, and Reset or StopAllSounds empties them.
    /// </summary>
    public List<AudioSource> currentLoopAudioList_Music = new List<AudioSource>();
    public List<AudioSource> currentLoopAudioList_Effect = new List<AudioSource>();

    /// <summary>
    /// Size of the pause bookkeeping arrays. willPauseAudioList and isAudioPlayingList must both
    /// keep this length, because PauseSounds and ResumeSounds index both by it.
    /// </summary>
    const int WILL_PAUSE_AUDIO_COUNT = 1;
    public AudioSource[] willPauseAudioList = new AudioSource[WILL_PAUSE_AUDIO_COUNT];

    bool IsMusicMenuPlaying = false;
    bool IsButtonPressPlaying = false;

    /// <summary>
    /// For each slot of willPauseAudioList, whether that source was running when PauseSounds last
    /// ran; ResumeSounds restarts only the slots marked true.
    /// </summary>
    public bool[] isAudioPlayingList = new bool[WILL_PAUSE_AUDIO_COUNT];

    void Awake() {
        instance = this;

        InitAudioList();
    }

    /// <summary>
    /// Forgets the tracked loops without stopping them, so later TurnOn and TurnOff calls no longer
    /// touch those sources.
    /// </summary>
    public void Reset() {
        currentLoopAudioList_Music.Clear();
        currentLoopAudioList_Effect.Clear();
    }

    /// <summary>
    /// Starts every pause slot as not playing, so calling ResumeSounds before any PauseSounds
    /// restarts nothing.
    /// </summary>
    void InitAudioList() {
        for (int i = 0; i < isAudioPlayingList.Length; ++i) {
            isAudioPlayingList[i] = false;
        }
    }

    /// <summary>
    /// Button presses and ball hits always replay, even mid-sound, so quick repeats are heard.
    /// Every other case is skipped while its source is still playing, which keeps a call from
    /// cutting itself off. No case sets isMusic, so every sound here is gated by
    /// GameData.readSound, and any looping one goes to the effect list. A value with no case leaves
    /// isPlay false and nothing plays.
    /// </summary>
    public void PlaySound(AudioName soundType) {
        bool isPlay = false;
        AudioSource audioToPlay = null;

        bool isMusic = false;
        
        switch (soundType) {
            case AudioName.ButtonPress:
        		isPlay = true;
                audioToPlay = audioButtonPress;
                break;
            case AudioName.BuyProps:
                if (!audioBuyProps.isPlaying) {
                    isPlay = true;
                    audioToPlay = audioBuyProps;
                }
                break;
            case AudioName.Clamp:
                if (!audioClamp.isPlaying) {
                    isPlay = true;
                    audioToPlay = audioClamp;
                }
                break;
            case AudioName.Surprise:
                if (!audioSurprise.isPlaying) {
                    isPlay = true;
                    audioToPlay = audioSurprise;
                }
                break;
            case AudioName.TennisLand:
                if (!audioTennisLand.isPlaying) {
                    isPlay = true;
                    audioToPlay = audioTennisLand;
                }
                break;
            case AudioName.HitTennis:
                isPlay = true;
                audioToPlay = audioHitTennis;
                break;
            case AudioName.HitOut:
                if (!audioHitOut.isPlaying) {
                    isPlay = true;
                    audioToPlay = audioHitOut;
                }
                break;
            case AudioName.TennisCrapNet:
                if (!audioTennisCrapNet.isPlaying) {
                    isPlay = true;
                    audioToPlay = audioTennisCrapNet;
                }
                break;
            case AudioName.LoseGame_1:
                if (!audioLoseGame_1.isPlaying) {
                    isPlay = true;
                    audioToPlay = audioLoseGame_1;
                }
                break;
            case AudioName.LoseGame_2:
                if (!audioLoseGame_2.isPlaying) {
                    isPlay = true;
                    audioToPlay = audioLoseGame_2;
                }
                break;
            case AudioName.WinGland:
                if (!audioWinGland.isPlaying) {
                    isPlay = true;
                    audioToPlay = audioWinGland;
                }
                break;
            case AudioName.WinOneGame:
                if (!audioWinOneGame.isPlaying) {
                    isPlay = true;
                    audioToPlay = audioWinOneGame;
                }
                break;
            case AudioName.Advatange:
                if (!audioAdvantage.isPlaying) {
                    isPlay = true;
                    audioToPlay = audioAdvantage;
                }
                break;
            case AudioName.All:
                if (!audioAll.isPlaying) {
                    isPlay = true;
                    audioToPlay = audioAll;
                }
                break;
            case AudioName.Deuce:
                if (!audioDeuce.isPlaying) {
                    isPlay = true;
                    audioToPlay = audioDeuce;
                }
                break;
            case AudioName.Double:
                if (!audioDouble.isPlaying) {
                    isPlay = true;
                    audioToPlay = audioDouble;
                }
                break;
            case AudioName.Fault:
                if (!audioFault.isPlaying) {
                    isPlay = true;
                    audioToPlay = audioFault;
                }
                break;
            case AudioName.Out:
                if (!audioOut.isPlaying) {
                    isPlay = true;
                    audioToPlay = audioOut;
                }
                break;
            case AudioName.Receiver:
                if (!audioReceiver.isPlaying) {
                    isPlay = true;
                    audioToPlay = audioReceiver;
                }
                break;
            case AudioName.Scores0:
                if (!audioScores0.isPlaying) {
                    isPlay = true;
                    audioToPlay = audioScores0;
                }
                break;
            case AudioName.Scores15:
                if (!audioScores15.isPlaying) {
                    isPlay = true;
                    audioToPlay = audioScores15;
                }
                break;
            case AudioName.Scores30:
                if (!audioScores30.isPlaying) {
                    isPlay = true;
                    audioToPlay = audioScores30;
                }
                break;
            case AudioName.Scores40:
                if (!audioScores40.isPlaying) {
                    isPlay = true;
                    audioToPlay = audioScores40;
                }
                break;
            case AudioName.Server:
                if (!audioServer.isPlaying) {
                    isPlay = true;
                    audioToPlay = audioServer;
                }
                break;
        }

        if (isPlay && audioToPlay != null) {
            // A loop is registered before the setting is checked, so a loop muted right now is
            // still tracked and TurnOnEffect can start it later.
            if (audioToPlay.loop) AddToLooplist(audioToPlay, isMusic);

            if (isMusic) {
                if (GameData.readMusic()) audioToPlay.Play();
            } else {
                if (GameData.readSound()) audioToPlay.Play();
            }
        }
    }

    /// <summary>
    /// Both loop lists are emptied first, so a later TurnOn call cannot bring back anything stopped
    /// here. Then each source that is currently playing is stopped.
    /// </summary>
    public void StopAllSounds() {
        currentLoopAudioList_Effect.Clear();
        currentLoopAudioList_Music.Clear();

        if (audioButtonPress.isPlaying)       audioButtonPress.Stop();
        if (audioClamp.isPlaying)             audioClamp.Stop();
        if (audioSurprise.isPlaying)          audioSurprise.Stop();
        if (audioTennisLand.isPlaying)        audioTennisLand.Stop();
        if (audioHitTennis.isPlaying)         audioHitTennis.Stop();
        if (audioHitOut.isPlaying)            audioHitOut.Stop();
        if (audioTennisCrapNet.isPlaying)     audioTennisCrapNet.Stop();
        if (audioLoseGame_1.isPlaying)        audioLoseGame_1.Stop();
        if (audioLoseGame_2.isPlaying)        audioLoseGame_2.Stop();
        if (audioWinGland.isPlaying)          audioWinGland.Stop();
        if (audioWinOneGame.isPlaying)        audioWinOneGame.Stop();
        if (audioBuyProps.isPlaying)          audioBuyProps.Stop();
        if (audioAdvantage.isPlaying)         audioAdvantage.Stop();
        if (audioAll.isPlaying)               audioAll.Stop();
        if (audioDeuce.isPlaying)             audioDeuce.Stop();
        if (audioDouble.isPlaying)            audioDouble.Stop();
        if (audioFault.isPlaying)             audioFault.Stop();
        if (audioOut.isPlaying)               audioOut.Stop();
        if (audioReceiver.isPlaying)          audioReceiver.Stop();
        if (audioScores0.isPlaying)           audioScores0.Stop();
        if (audioScores15.isPlaying)          audioScores15.Stop();
        if (audioScores30.isPlaying)          audioScores30.Stop();
        if (audioScores40.isPlaying)          audioScores40.Stop();
        if (audioServer.isPlaying)            audioServer.Stop();
	}

    public void StopSound(AudioName soundType) {
        AudioSource audio = null;
        bool isMusic = true;

        if (audio != null) RemoveFromLoopList(audio, isMusic);
    }

    /// <summary>
    /// Uses Stop rather than Pause, so a later TurnOnMusic starts each tracked loop again from the
    /// beginning.
    /// </summary>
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

    /// <summary>
    /// Stops only the tracked looping effects; one-shot effects already playing carry on.
    /// </summary>
    public void TurnOffEffect() {
        foreach (AudioSource audioSource in currentLoopAudioList_Effect) {
            audioSource.Stop();
        }
    }

    /// <summary>
    /// Calls Play on every tracked effect loop, including any that are already running.
    /// </summary>
    public void TurnOnEffect() {
        foreach (AudioSource audioSource in currentLoopAudioList_Effect) {
            audioSource.Play();
        }
    }

    /// <summary>
    /// Works in two passes. The first records, per slot, whether the source is playing or has a
    /// playback position past 0.01 s, so a source paused mid-clip still counts as running. The
    /// second pauses the recorded ones. A null slot is recorded as not running and left alone.
    /// </summary>
    public void PauseSounds() {
        for (int i = 0; i < WILL_PAUSE_AUDIO_COUNT; ++i) {
            isAudioPlayingList[i] = false;
            if (willPauseAudioList[i] != null) {
                isAudioPlayingList[i] = willPauseAudioList[i].isPlaying || willPauseAudioList[i].time > 0.01f;
            }
        }

        for (int i = 0; i < WILL_PAUSE_AUDIO_COUNT; ++i) {
            if (isAudioPlayingList[i]) {
                willPauseAudioList[i].Pause();
            }
        }
    }

    /// <summary>
    /// Acts only on the flags set by the last PauseSounds call; a slot recorded as silent is not
    /// started.
    /// </summary>
    public void ResumeSounds() {
        for (int i = 0; i < WILL_PAUSE_AUDIO_COUNT; ++i) {
            if (isAudioPlayingList[i]) {
                willPauseAudioList[i].Play();
            }
        }
    }

    /// <summary>
    /// The Contains check keeps each source at most once per list, so repeated PlaySound calls for
    /// the same loop do not make TurnOn or TurnOff act on it twice.
    /// </summary>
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

    /// <summary>
    /// List.Remove deletes only the first match and does nothing when the source is not in the
    /// list.
    /// </summary>
    void RemoveFromLoopList(AudioSource audio, bool isMusic) {
        if (isMusic) {
            currentLoopAudioList_Music.Remove(audio);
        } else {
            currentLoopAudioList_Effect.Remove(audio);
        }
    }
}
