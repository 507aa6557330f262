using System;
using System.IO;
using System.Linq;
using Xunit;
using Keys = System.Windows.Forms.Keys;

namespace WPFTypist.Tests
{
    public class AudioSetDBTests
    {
        private static string resourcesDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Resources");
        private static string jsonPath = Path.Combine(resourcesDir, "AudioSets.json");

        public AudioSetDBTests()
        {
            AudioSetDB.Init();
        }

        [Fact]
        public void ShippedSetsNameOnlyPresentSoundsAndSets()
        {
            Assert.Equal(AudioSetDB.audioSets.Count, AudioSetDB.nameMap.Count);
            Assert.Contains(AudioSetDB.audioSets, a => a.hidden);
            Assert.True(AudioSetDB.audioSets.Count(a => !a.hidden) >= 2);

            foreach (AudioSet a in AudioSetDB.audioSets)
            {
                Assert.NotEmpty(a.sounds);
                foreach (string sound in a.sounds.Concat(a.keyOverrides.Values))
                {
                    Assert.True(File.Exists(Path.Combine(resourcesDir, "Sounds", sound)), sound);
                }
                foreach (string progression in a.progressions)
                {
                    Assert.True(AudioSetDB.nameMap.ContainsKey(progression), progression);
                }
            }
        }

        [Fact]
        public void InitThrowsOnMalformedJson()
        {
            string json = File.ReadAllText(jsonPath);
            try
            {
                File.WriteAllText(jsonPath, "[ { \"name\": ");
                Assert.ThrowsAny<Exception>(() => AudioSetDB.Init());
            }
            finally
            {
                File.WriteAllText(jsonPath, json);
            }
        }

        [Fact]
        public void KeyOverrideMatchesKeyByValue()
        {
            AudioSet typewriter = AudioSetDB.nameMap["typewriter"];

            // "Return" in the JSON; Enter is the same key
            Assert.Equal("bell.wav", typewriter.GetSoundForKey(Keys.Return));
            Assert.Equal("bell.wav", typewriter.GetSoundForKey(Keys.Enter));
            Assert.Null(typewriter.GetSoundForKey(Keys.A));
        }

        [Fact]
        public void RandomPicksStayWithinTheSet()
        {
            foreach (AudioSet a in AudioSetDB.audioSets)
            {
                for (int i = 0; i < 50; i++)
                {
                    Assert.Contains(a.randomSound, a.sounds);
                    Assert.InRange(a.randomPitch, a.minPitch, a.maxPitch);
                    Assert.InRange(a.randomVolume, a.minVolume, a.maxVolume);
                    if (a.hasProgressions)
                    {
                        Assert.Contains(a.randomProgression, a.progressions);
                    }
                }
            }
        }
    }
}
