/*
 * Keeps all game audio in static state. Clips are cached by name in _clips, and sources are
 * created lazily under one host object and kept in _music, _ambient and the _sounds map. The two
 * enabled flags decide both whether a one-shot sound starts and whether a source is muted. Music
 * and ambient calls skip a restart when the same clip is already playing, while one-shot sounds
 * always restart their named source. Scene sources handed to StartContinousSound join the list
 * that the sound switch mutes.
 */
using System.Collections.Generic;
using UnityEngine;

namespace SollaRix.Client.UI
{
    /// <summary>
    /// Plays the game's music and sounds. Clips are loaded by name from Resources/Sounds and play on
    /// audio sources of one object that survives level loads: one source for music, one for the
    /// ambient loop, one per named sound. The sound and music switches of GameSettingsManager mute
    /// them; a switched-off sound is not started, and loops keep running muted so that switching on
    /// resumes them.
    /// </summary>
    public static class MusicManager
    {
        #region Fields

        private const string ClipsPath = "Sounds/";

        private const string CityBuilderMusic = "CityBuilderMusic";
        private const string RaidMusic = "RaidMusic";
        private const string VictoryMusic = "VictoryMusic";
        private const string DefeatMusic = "DefeatMusic";
        private const string AmbientSound = "Ambient";
        private const string CharacterStepsSound = "CharacterSteps";
        private const string CharacterBurningSound = "CharacterBurning";

        private static GameObject _host;
        private static AudioSource _music;
        private static AudioSource _ambient;
        /// <summary>
        /// One source per sound name, so a repeated sound cuts off its previous play instead of
        /// overlapping it.
        /// </summary>
        private static readonly Dictionary<string, AudioSource> _sounds = new Dictionary<string, AudioSource>();
        private static readonly Dictionary<string, AudioClip> _clips = new Dictionary<string, AudioClip>();
        /// <summary>
        /// Looping sources owned by scenes rather than the host; they can be destroyed with their
        /// scene, so users drop destroyed entries first.
        /// </summary>
        private static readonly List<AudioSource> _continousSounds = new List<AudioSource>();

        /// <summary>
        /// Both switches start on and change only through SetSoundEnabled and SetMusicEnabled.
        /// </summary>
        private static bool _soundEnabled = true;
        private static bool _musicEnabled = true;

        /// <summary>
        /// The last music chosen; Play resumes it, the city builder music before any choice.
        /// </summary>
        private static string _musicName = CityBuilderMusic;

        #endregion Fields

        #region Settings

        public static void SetSoundEnabled(bool enabled)
        {
            // The flag is stored first so that sources created later start with the same mute
            // state.
            _soundEnabled = enabled;
            if (_ambient != null)
            {
                _ambient.mute = !enabled;
            }
            foreach (var source in _sounds.Values)
            {
                if (source != null)
                {
                    source.mute = !enabled;
                }
            }
            // Unity objects destroyed with their scene compare equal to null, so such entries are
            // dropped before their mute is touched.
            _continousSounds.RemoveAll(s => s == null);
            foreach (var source in _continousSounds)
            {
                source.mute = !enabled;
            }
        }

        public static void SetMusicEnabled(bool enabled)
        {
            // Only the music source follows this flag; the ambient loop and other loops belong to
            // the sound switch.
            _musicEnabled = enabled;
            if (_music != null)
            {
                _music.mute = !enabled;
            }
        }

        #endregion Settings

        #region Music

        public static void Play()
        {
            // Replays the last chosen tune as a loop; if that clip is still playing, PlayMusic
            // leaves it as it is.
            PlayMusic(_musicName, true);
        }

        public static void PlayCityBuilderMusic()
        {
            PlayMusic(CityBuilderMusic, true);
        }

        public static void PlayRaidMusic()
        {
            PlayMusic(RaidMusic, true);
        }

        /// <summary>
        /// Victory and defeat tunes play once.
        /// </summary>
        public static void PlayVictoryMusic()
        {
            PlayMusic(VictoryMusic, false);
        }

        public static void PlayDefeatMusic()
        {
            PlayMusic(DefeatMusic, false);
        }

        public static void PlayAmbientSound()
        {
            var clip = GetClip(AmbientSound);
            if (clip == null)
            {
                return;
            }
            // The ambient loop gets its own source, created on first use and kept across calls.
            if (_ambient == null)
            {
                _ambient = CreateSource(AmbientSound);
            }
            // Calling again while the ambient clip plays leaves it untouched, so repeated calls do
            // not restart it.
            if (_ambient.clip == clip && _ambient.isPlaying)
            {
                return;
            }
            _ambient.clip = clip;
            _ambient.loop = true;
            // Unlike one-shots, the loop starts even with sound off, only muted, so turning sound
            // on lets it be heard.
            _ambient.mute = !_soundEnabled;
            _ambient.Play();
        }

        public static void StopAmbient()
        {
            if (_ambient != null)
            {
                _ambient.Stop();
            }
        }

        /// <summary>
        /// The music already playing is not restarted.
        /// </summary>
        private static void PlayMusic(string name, bool loop)
        {
            // The name is remembered before the clip lookup, so Play later retries this tune even
            // if its clip is missing now.
            _musicName = name;
            var clip = GetClip(name);
            if (clip == null)
            {
                return;
            }
            if (_music == null)
            {
                _music = CreateSource("Music");
            }
            if (_music.clip == clip && _music.isPlaying)
            {
                return;
            }
            _music.Stop();
            _music.clip = clip;
            _music.loop = loop;
            // Music with its switch off still starts, only muted, so SetMusicEnabled(true) makes
            // it heard from its current point.
            _music.mute = !_musicEnabled;
            _music.Play();
        }

        #endregion Music

        #region Sounds

        /// <summary>
        /// Plays the clip on the source kept for this name, restarting it if it still plays.
        /// </summary>
        public static void PlaySound(AudioClip clip, string name)
        {
            if (clip == null || !_soundEnabled)
            {
                return;
            }
            var source = GetSoundSource(name);
            source.Stop();
            source.clip = clip;
            source.loop = false;
            // Unmuting is allowed here because the early return ensures the sound switch is on at
            // this point.
            source.mute = false;
            source.Play();
        }

        /// <summary>
        /// Takes over a scene's looping sound so that the sound switch mutes it.
        /// </summary>
        public static void StartContinousSound(AudioSource source)
        {
            if (source == null)
            {
                return;
            }
            // Entries for destroyed sources are pruned and each source is listed only once, so
            // repeated calls keep the list short.
            _continousSounds.RemoveAll(s => s == null);
            if (!_continousSounds.Contains(source))
            {
                _continousSounds.Add(source);
            }
            source.loop = true;
            // Like the ambient loop, a scene loop plays muted when sound is off.
            source.mute = !_soundEnabled;
            source.Play();
        }

        /// <summary>
        /// The string is both the clip's file name and the key of the source it plays on, so calls
        /// with the same name share a source.
        /// </summary>
        public static void PlayButtonTapSound() { PlayNamed("ButtonTap"); }
        public static void PlayScreenChangeSound() { PlayNamed("ScreenChange"); }

        public static void PlayObjectBuildingStartSound() { PlayNamed("ObjectBuildingStart"); }
        public static void PlayObjectBuildingFinishSound() { PlayNamed("ObjectBuildingFinish"); }
        public static void PlayObjectBoosted() { PlayNamed("ObjectBoosted"); }
        public static void PlayUpgradeOrSpeedUpSound() { PlayNamed("UpgradeOrSpeedUp"); }
        public static void PlayObjectMoveSound() { PlayNamed("ObjectMove"); }
        public static void PlayObjectSetWrongSound() { PlayNamed("ObjectSetWrong"); }
        public static void PlayTrapSelectSound() { PlayNamed("TrapSelect"); }
        public static void PlayBuildingSelectSound() { PlayNamed("BuildingSelect"); }
        public static void PlayTrapSetSound() { PlayNamed("TrapSet"); }
        public static void PlayBuidingSetSound() { PlayNamed("BuildingSet"); }

        public static void PlayGoldCollectingSound() { PlayNamed("GoldCollecting"); }
        public static void PlayElexirCollectingSound() { PlayNamed("ElixirCollecting"); }
        public static void PlayGoldFillSound() { PlayNamed("GoldFill"); }
        public static void PlayElixirFillSound() { PlayNamed("ElixirFill"); }

        public static void PlayCharacterStarAchievedSound() { PlayNamed("CharacterStarAchieved"); }
        public static void PlayCharacterGoldCollectSound() { PlayNamed("CharacterGoldCollect"); }
        public static void PlayCharacterElexirCollectSound() { PlayNamed("CharacterElixirCollect"); }
        public static void PlayCharacterStorageGoldCollectSound() { PlayNamed("CharacterStorageGoldCollect"); }
        public static void PlayCharacterStorageElixirCollectSound() { PlayNamed("CharacterStorageElixirCollect"); }
        public static void PlayRaidResultsIconAppearSound() { PlayNamed("RaidResultsIconAppear"); }

        /// <summary>
        /// These three move their named source to the given world position before playing.
        /// </summary>
        public static void PlayTrapBallstaShootSound(Vector3 position) { PlayNamed("TrapBallistaShoot", position); }
        public static void PlayTrapBallistaArrowDestructionSound(Vector3 position) { PlayNamed("TrapBallistaArrowDestruction", position); }
        public static void PlayTrapDestructionSound(Vector3 position) { PlayNamed("TrapDestruction", position); }

        /// <summary>
        /// Steps and burning loop until stopped; a loop already running is left as it is.
        /// </summary>
        public static void PlayCharacterStepsSound() { PlayLoop(CharacterStepsSound); }
        public static void StopCharacterStepsSound() { StopLoop(CharacterStepsSound); }
        public static void PlayCharacterBurningSound() { PlayLoop(CharacterBurningSound); }
        public static void StopCharacterBurningSound() { StopLoop(CharacterBurningSound); }

        private static void PlayNamed(string name)
        {
            // The check repeats PlaySound's own, but here it also skips loading the clip while
            // sound is off.
            if (_soundEnabled)
            {
                PlaySound(GetClip(name), name);
            }
        }

        private static void PlayNamed(string name, Vector3 position)
        {
            if (_soundEnabled)
            {
                // The source is fetched or created, and moved, before the clip is looked up; a
                // missing clip leaves it moved but silent.
                GetSoundSource(name).transform.position = position;
                PlaySound(GetClip(name), name);
            }
        }

        private static void PlayLoop(string name)
        {
            var clip = GetClip(name);
            if (clip == null)
            {
                return;
            }
            var source = GetSoundSource(name);
            // The clip check matters because PlaySound can put another clip on the same named
            // source.
            if (source.isPlaying && source.clip == clip)
            {
                return;
            }
            source.clip = clip;
            source.loop = true;
            source.mute = !_soundEnabled;
            source.Play();
        }

        private static void StopLoop(string name)
        {
            AudioSource source;
            // A loop that never started has no source yet, so stopping it does nothing instead of
            // creating one.
            if (_sounds.TryGetValue(name, out source) && source != null)
            {
                source.Stop();
            }
        }

        #endregion Sounds

        #region Sources

        /// <summary>
        /// A missing clip is logged once and then skipped quietly.
        /// </summary>
        private static AudioClip GetClip(string name)
        {
            AudioClip clip;
            if (!_clips.TryGetValue(name, out clip))
            {
                // The result is cached even when null, so a missing clip costs one load attempt
                // and one warning.
                clip = Resources.Load<AudioClip>(ClipsPath + name);
                if (clip == null)
                {
                    Debug.LogWarning("Sound clip not found: " + ClipsPath + name);
                }
                _clips[name] = clip;
            }
            return clip;
        }

        private static AudioSource GetSoundSource(string name)
        {
            AudioSource source;
            // A null entry also covers a source destroyed along with the host, which is then
            // replaced.
            if (!_sounds.TryGetValue(name, out source) || source == null)
            {
                source = CreateSource(name);
                // A new source takes the current sound switch; PlaySound and PlayLoop set mute
                // again as they start.
                source.mute = !_soundEnabled;
                _sounds[name] = source;
            }
            return source;
        }

        /// <summary>
        /// Each source sits on its own child object so that positioned sounds can move it.
        /// </summary>
        private static AudioSource CreateSource(string name)
        {
            // A missing host means every source under it is gone too, so the cached references are
            // dropped and rebuilt on demand.
            if (_host == null)
            {
                _host = new GameObject("MusicManager");
                Object.DontDestroyOnLoad(_host);
                _music = null;
                _ambient = null;
                _sounds.Clear();
            }
            var child = new GameObject(name);
            // Passing false keeps the new child at the host's own position instead of preserving a
            // separate world position.
            child.transform.SetParent(_host.transform, false);
            return child.AddComponent<AudioSource>();
        }

        #endregion Sources
    }
}
