// Stand-in for irrKlang.NET (namespace IrrKlang), the sound engine, which no package registry serves.
// It keeps the sound sources it is given and plays nothing; reference the real irrKlang.NET assembly for sound.
using System.Collections.Generic;

namespace IrrKlang
{
    public class ISoundEngine
    {
        private Dictionary<string, byte[]> sources = new Dictionary<string, byte[]>();

        public float SoundVolume { get; set; } = 1.0f;

        public void AddSoundSourceFromMemory(byte[] data, string name)
        {
            sources[name] = data;
        }

        public void RemoveAllSoundSources()
        {
            sources.Clear();
        }

        // A sound for a name that a source was added under, else null
        public ISound Play2D(string name, bool playLooped, bool startPaused)
        {
            if (!sources.ContainsKey(name))
            {
                return null;
            }
            return new ISound { Paused = startPaused };
        }
    }

    public class ISound
    {
        public float Volume { get; set; } = 1.0f;
        public float PlaybackSpeed { get; set; } = 1.0f;
        public bool Paused { get; set; }
    }
}
