/*
 * Central audio player that one persistent instance registers into a static field on Awake; static
 * calls check the mute flag, an optional distance-to-player test and the instance, then look clips
 * up by name in the inspector-filled list. Music loops on the object's own AudioSource, while
 * one-shots go through AudioSource.PlayClipAtPoint. Muting works through the master mixer's
 * exposed "Volume" parameter, so it also silences music. While muted, the one-shot calls are
 * skipped entirely.
 */
using UnityEngine;

public class AudioHolderScript : MonoBehaviour {

    public System.Collections.Generic.List<AudioClip> audioClips;

    private static AudioHolderScript script;
    private static bool isMuted;

    /// <summary>
    /// Keeps this object across scene loads; the last instance to wake becomes the one all static
    /// calls use.
    /// </summary>
    void Awake () {
        DontDestroyOnLoad (gameObject);
        script = this;
    }

    public static void SetMuteState (bool _isMuted) {
        isMuted = _isMuted;
        if (isMuted) {
            GameControllerScript.Script ().masterAudioMixer.SetFloat ("Volume", -80);
        } else {
            // ClearFloat returns the parameter to the value the mixer itself holds, undoing the
            // -80 override.
            GameControllerScript.Script ().masterAudioMixer.ClearFloat ("Volume");
        }
    }

    static string currentMusicPlayingName = string.Empty;

    public static void Music (string name) {
        
        // A repeated request for the track already named returns early, so playback is not
        // restarted from the beginning.
        if (currentMusicPlayingName == name) {
            return;
        }

        currentMusicPlayingName = name;
        
        AudioHolderScript aud = GetScript ();
        if (aud == null) return;
        
        aud._Music (name);
    }

    public static void OneShot (string name) {
        if (isMuted) {
            return;
        }
        
        AudioHolderScript aud = GetScript ();
        if (aud == null) return;
        
        aud._OneShot (name, 1);
    }

    public static void OneShot (AudioClip clip, float volume = 1) {
        if (isMuted) {
            return;
        }
        
        if (clip == null) return;
        AudioHolderScript aud = GetScript ();
        if (aud == null) return;
        
        // Only the clip's name is passed on and looked up again, so a clip that is not also in
        // audioClips plays nothing.
        aud._OneShot (clip.name, volume);
    }

    public static void OneShotAt (string name, Vector3 pos, float volume = 1) {
        if (isMuted) {
            return;
        }
        

        if (!IsInDistance (pos)) {
            return;
        }
        
        AudioHolderScript aud = GetScript ();
        if (aud == null) return;
        
        aud._OneShotAt (name, pos, volume);
    }

    public static void OneShotAt (AudioClip clip, Vector3 pos, float volume = 1) {
        if (isMuted) {
            return;
        }
        

        if (clip == null) return;
        if (!IsInDistance (pos)) {
            return;
        }
        
        AudioHolderScript aud = GetScript ();
        if (aud == null) return;
        
        aud._OneShotAt (clip.name, pos, volume);
    }

    public static void OneShotAt (AudioClip clip, GameObject go, float volume = 1) {
        if (isMuted) {
            return;
        }
        

        if (clip == null) return;
        if (!IsInDistance (go.transform.position)) {
            return;
        }
        
        AudioHolderScript aud = GetScript ();
        if (aud == null) return;
        
        aud._OneShotAt (clip.name, go.transform.position, volume);
    }

    /// <summary>
    /// A missing player counts as in range. Otherwise the sound must be strictly less than 5 units
    /// away, so 4.9 passes and 5.0 is dropped.
    /// </summary>
    static bool IsInDistance (Vector3 pos) {
        if (GameVars.playerGO == null) {
            return true;
        }
        float dist = Vector3.Distance (pos, GameVars.playerGO.transform.position);
        if (dist < 5f) {
            return true;
        }
        
        return false;
    }

    public static void OneShotAtRandom (string[] names, Vector3 pos) {
        if (isMuted) {
            return;
        }
        

        if (!IsInDistance (pos)) {
            return;
        }
        
        AudioHolderScript aud = GetScript ();
        if (aud == null) return;
        
        // The integer overload of Range excludes its upper bound, so with three names the index is
        // 0, 1 or 2.
        string newName = names [UnityEngine.Random.Range (0, names.Length)];
        aud._OneShotAt (newName, pos, 1f);
    }

    public static AudioClip GetClipByName (string name) {
        return GetScript ()._GetClip (name);
    }

    static AudioHolderScript GetScript () {
    
        return script;
    }
    
    public void _Music (string name) {
        AudioClip clip = _GetClip (name);
        // Expects an AudioSource on this same object; the clip may be null when no clip has the
        // given name.
        var au = this.gameObject.GetComponent<AudioSource> ();
        au.clip = clip;
        au.loop = true;
        au.Play ();
    }

    public void _OneShot (string name, float volume = 1) {
        AudioClip clip = _GetClip (name);
        if (clip == null)
            return;
        // Non-positional one-shots are placed at the world origin.
        AudioSource.PlayClipAtPoint (clip, new Vector3 (0, 0, 0), volume);
    }

    public void _OneShotAt (string name, Vector3 pos, float volume = 1) {
        AudioClip clip = _GetClip (name);
        if (clip == null)
            return;
        AudioSource.PlayClipAtPoint (clip, pos, volume);
    }

    /// <summary>
    /// Linear scan returning the first clip whose name matches exactly, or null when none does.
    /// </summary>
    AudioClip _GetClip (string name) {
        foreach (AudioClip clip in audioClips) {
            if (clip.name == name) {
                return clip;
            }
        }
        
        return null;
    }
}
