using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;

namespace WPFTypist
{
    /// <summary>
    /// The sound sets read from Resources/AudioSets.json
    /// </summary>
    public static class AudioSetDB
    {
        public static List<AudioSet> audioSets;
        public static Dictionary<string, AudioSet> nameMap;

        // Throws when AudioSets.json is missing or malformed
        public static void Init()
        {
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Resources", "AudioSets.json");
            audioSets = JsonConvert.DeserializeObject<List<AudioSet>>(File.ReadAllText(path));
            nameMap = audioSets.ToDictionary(a => a.name);
        }
    }
}
