// Stand-in for Windows Media Player's control on the phone (AxWMPLib.AxWindowsMediaPlayer and
// WMPLib.WMPPlayState). It plays no sound: setting URL reads the song's duration with TagLib, and
// play() runs the position with the clock until it reaches the duration, when the song has ended
// and the state is stopped again, as in the real player.
using System;

namespace WMPLib
{
    // The real player's numbers
    public enum WMPPlayState
    {
        wmppsUndefined = 0,
        wmppsStopped = 1,
        wmppsPaused = 2,
        wmppsPlaying = 3,
        wmppsBuffering = 6,
        wmppsTransitioning = 9,
        wmppsReady = 10
    }
}

namespace AxWMPLib
{
    public class AxWindowsMediaPlayer
    {
        public readonly Controls Ctlcontrols = new Controls();
        public readonly Settings settings = new Settings();
        private string url;

        public string URL
        {
            get { return url; }
            set
            {
                url = value;
                Ctlcontrols.open(readDuration(value));
            }
        }

        public WMPLib.WMPPlayState playState
        {
            get { return Ctlcontrols.state; }
        }

        public Media currentMedia
        {
            get { return Ctlcontrols.media; }
        }

        // A file that TagLib can't read lasts 0 s
        private static double readDuration(string fileName)
        {
            try
            {
                using (TagLib.File file = TagLib.File.Create(fileName))
                {
                    return file.Properties.Duration.TotalSeconds;
                }
            }
            catch
            {
                return 0;
            }
        }

        public class Controls
        {
            internal Media media = new Media(0);
            // Undefined until a song is opened
            private WMPLib.WMPPlayState playState = WMPLib.WMPPlayState.wmppsUndefined;
            private bool opened = false;
            // Position when play() last started or the position was set
            private double startPosition = 0;
            private DateTime startTime;

            internal void open(double duration)
            {
                media = new Media(duration);
                opened = true;
                playState = WMPLib.WMPPlayState.wmppsStopped;
                startPosition = 0;
            }

            internal WMPLib.WMPPlayState state
            {
                get
                {
                    // The song ends when its position reaches the duration
                    if (playState == WMPLib.WMPPlayState.wmppsPlaying && currentPosition >= media.duration)
                    {
                        playState = WMPLib.WMPPlayState.wmppsStopped;
                        startPosition = 0;
                    }
                    return playState;
                }
            }

            public double currentPosition
            {
                get
                {
                    if (playState != WMPLib.WMPPlayState.wmppsPlaying)
                    {
                        return startPosition;
                    }
                    return Math.Min(startPosition + (DateTime.Now - startTime).TotalSeconds, media.duration);
                }
                set
                {
                    startPosition = Math.Max(0, Math.Min(value, media.duration));
                    startTime = DateTime.Now;
                }
            }

            public string currentPositionString
            {
                get { return Media.format(currentPosition); }
            }

            public void play()
            {
                if (opened)
                {
                    startTime = DateTime.Now;
                    playState = WMPLib.WMPPlayState.wmppsPlaying;
                }
            }

            public void pause()
            {
                if (state == WMPLib.WMPPlayState.wmppsPlaying)
                {
                    startPosition = currentPosition;
                    playState = WMPLib.WMPPlayState.wmppsPaused;
                }
            }
        }

        public class Media
        {
            public readonly double duration;

            internal Media(double duration)
            {
                this.duration = duration;
            }

            public string durationString
            {
                get { return format(duration); }
            }

            // "mm:ss"
            internal static string format(double seconds)
            {
                int whole = (int)seconds;
                return (whole / 60).ToString("00") + ":" + (whole % 60).ToString("00");
            }
        }

        public class Settings
        {
            private int vol = 100;

            // 0 to 100
            public int volume
            {
                get { return vol; }
                set { vol = Math.Max(0, Math.Min(100, value)); }
            }
        }
    }
}
