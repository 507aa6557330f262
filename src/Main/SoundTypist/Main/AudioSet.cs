using System;
using System.Collections.Generic;
using Keys = System.Windows.Forms.Keys;

namespace WPFTypist
{
    /// <summary>
    /// One sound set from AudioSets.json
    /// </summary>
    public class AudioSet
    {
        private static Random random = new Random();

        public string name;
        public string title;
        public bool hidden = false;
        public string[] sounds = new string[0];
        public Dictionary<string, string> keyOverrides = new Dictionary<string, string>();
        public string[] progressions = new string[0];
        public double minPitch = 1.0;
        public double maxPitch = 1.0;
        public double minVolume = 1.0;
        public double maxVolume = 1.0;

        public bool hasProgressions => progressions.Length > 0;
        public bool hasKeyOverrides => keyOverrides.Count > 0;

        public string randomSound => sounds[random.Next(sounds.Length)];
        public string randomProgression => progressions[random.Next(progressions.Length)];
        public double randomPitch => minPitch + random.NextDouble() * (maxPitch - minPitch);
        public double randomVolume => minVolume + random.NextDouble() * (maxVolume - minVolume);

        // The overridden sound for this key, else null. Keys has several names for one value
        // (Return and Enter), so the JSON's key names are matched by value
        public string GetSoundForKey(Keys key)
        {
            foreach (KeyValuePair<string, string> item in keyOverrides)
            {
                Keys overridden;
                if (Enum.TryParse(item.Key, out overridden) && overridden == key)
                {
                    return item.Value;
                }
            }
            return null;
        }
    }
}
