// Stand-in for the AVPro Video plug-in (RenderHeads.Media.AVProVideo): a plain player. Nothing is
// decoded; opening a file records its path and raises ReadyToPlay and Started, and while it plays
// its time moves with the frames up to DurationMs, which the host's part gives it.
using UnityEngine;
using UnityEngine.Events;

namespace RenderHeads.Media.AVProVideo
{
    public enum ErrorCode { None, LoadFailed, DecodeFailed }

    public class MediaPlayerEvent : UnityEvent<MediaPlayer, MediaPlayerEvent.EventType, ErrorCode>
    {
        public enum EventType { MetaDataReady, ReadyToPlay, Started, FirstFrameReady, FinishedPlaying, Closing, Error }
    }

    public class MediaPlayer : MonoBehaviour
    {
        public enum FileLocation { AbsolutePathOrURL, RelativeToProjectFolder, RelativeToStreamingAssetsFolder, RelativeToDataFolder, RelativeToPeristentDataFolder }

        public string m_VideoPath;

        /// <summary>Stand-in only: the length of whatever media the host's part lets it open.</summary>
        public float DurationMs;

        readonly MediaPlayerEvent events = new MediaPlayerEvent();
        Playback playback;

        public MediaPlayerEvent Events { get { return events; } }
        public Playback Control { get { return playback ?? (playback = new Playback(this)); } }
        public Playback Info { get { return Control; } }

        /// <summary>
        /// The location is ignored and the path is kept as given, unlike AVPro, which resolves it
        /// against the chosen folder; ReadyToPlay and Started also fire inside this call, not from
        /// the player's later updates as in AVPro.
        /// </summary>
        public bool OpenVideoFromFile(FileLocation location, string path, bool autoPlay)
        {
            m_VideoPath = path;
            var p = Control;
            p.open = true;
            p.timeMs = 0f;
            p.playing = false;
            p.paused = !autoPlay;
            events.Invoke(this, MediaPlayerEvent.EventType.ReadyToPlay, ErrorCode.None);
            if (autoPlay) p.Play();
            return true;
        }

        public void CloseVideo()
        {
            var p = Control;
            p.open = p.playing = p.paused = false;
            p.timeMs = 0f;
            events.Invoke(this, MediaPlayerEvent.EventType.Closing, ErrorCode.None);
        }

        /// <summary>
        /// MetaDataReady, FirstFrameReady and Error are never raised here, unlike AVPro.
        /// </summary>
        void Update()
        {
            var p = Control;
            if (!p.playing) return;
            p.timeMs += Time.deltaTime * 1000f;
            if (p.timeMs >= DurationMs)
            {
                p.timeMs = DurationMs;
                p.playing = false;
                events.Invoke(this, MediaPlayerEvent.EventType.FinishedPlaying, ErrorCode.None);
            }
        }

        public sealed class Playback
        {
            readonly MediaPlayer player;
            internal bool open, playing, paused;
            internal float timeMs, volume = 1f;

            internal Playback(MediaPlayer player) { this.player = player; }

            public void Play()
            {
                if (!open) return;
                bool first = !playing && timeMs == 0f;
                playing = true;
                paused = false;
                if (first) player.events.Invoke(player, MediaPlayerEvent.EventType.Started, ErrorCode.None);
            }

            public void Pause()
            {
                if (!open) return;
                playing = false;
                paused = true;
            }

            public bool IsPlaying() { return playing; }
            public bool IsPaused() { return paused; }
            public float GetVolume() { return volume; }
            public void SetVolume(float volume) { this.volume = volume; }
            public void Seek(float timeMs) { if (open && player.DurationMs > 0f) this.timeMs = Mathf.Clamp01(timeMs / player.DurationMs) * player.DurationMs; }
            public float GetCurrentTimeMs() { return timeMs; }
            public float GetDurationMs() { return open ? player.DurationMs : 0f; }
        }
    }
}
