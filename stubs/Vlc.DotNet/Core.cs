// Stand-in for the Vlc.DotNet.Core player settings and event types, which no registry serves here.
// Only what the project's code uses: the Stopped event's arguments, and the video (marquee) and
// audio settings, kept as plain state. The stand-in has no audio outputs.
using System;
using System.Collections.Generic;

namespace Vlc.DotNet.Core
{
    public class VlcMediaPlayerStoppedEventArgs : EventArgs
    {
    }

    public class VideoSettings
    {
        public VideoSettings(Action changed)
        {
            Marquee = new MarqueeSettings(changed);
        }

        public MarqueeSettings Marquee { get; }

        public bool IsMouseInputEnabled { get; set; } = true;

        public bool IsKeyInputEnabled { get; set; } = true;

        public bool FullScreen { get; set; }
    }

    /// <summary>Text drawn over the picture at (X, Y) in Color (0xRRGGBB) while Enabled.</summary>
    public class MarqueeSettings
    {
        readonly Action changed;
        bool enabled;
        string text = "";
        int color = 0xffffff, x, y;

        public MarqueeSettings(Action changed)
        {
            this.changed = changed;
        }

        public bool Enabled { get => enabled; set { enabled = value; changed(); } }

        public string Text { get => text; set { text = value ?? ""; changed(); } }

        public int Color { get => color; set { color = value; changed(); } }

        public int X { get => x; set { x = value; changed(); } }

        public int Y { get => y; set { y = value; changed(); } }
    }

    public class AudioOutputDescription
    {
        public string Name { get; set; }
    }

    public class AudioOutputs
    {
        public IEnumerable<AudioOutputDescription> All { get; } = new AudioOutputDescription[0];

        public AudioOutputDescription Current { get; set; }
    }

    public class AudioSettings
    {
        public AudioOutputs Outputs { get; } = new AudioOutputs();

        public int Volume { get; set; } = 100;

        public bool IsMute { get; set; }

        public void ToggleMute()
        {
            IsMute = !IsMute;
        }
    }
}
