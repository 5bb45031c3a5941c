// Stand-in for XNA's audio on Windows Phone: the phone's speaker is a device, so a sound effect
// sounds the terminal bell instead of its samples.
using System;

namespace Microsoft.Xna.Framework
{
    public static class FrameworkDispatcher
    {
        /* Pumps XNA's audio queue, which a Silverlight app calls before it plays a sound */
        public static void Update()
        {
        }
    }
}

namespace Microsoft.Xna.Framework.Audio
{
    public enum AudioChannels
    {
        Mono = 1
    }

    public sealed class SoundEffect
    {
        public SoundEffect(byte[] buffer, int sampleRate, AudioChannels channels)
        {
        }

        public bool Play()
        {
            Console.Write('\a');
            return true;
        }
    }
}
