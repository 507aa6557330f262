using System.Collections.Generic;
using Microsoft.Win32;
using Xunit;

namespace WPFTypist.Tests
{
    public class RegistrySettingsTests
    {
        [Fact]
        public void DefaultsThenSavedValuesReadBack()
        {
            Dictionary<string, object> found = Backup();
            try
            {
                Registry.CurrentUser.DeleteSubKeyTree(RegistrySettings.keyPath, false);
                RegistrySettings settings = new RegistrySettings();
                Assert.Equal(1.0f, settings.mainVolume);
                Assert.False(settings.startOnLogin);
                Assert.Equal(0, settings.lastAudioSetIndex);
                Assert.False(settings.hidden);

                settings.mainVolume = 0.3f;
                settings.startOnLogin = true;
                settings.lastAudioSetIndex = 3;
                settings.hidden = true;
                settings.Save();

                RegistrySettings loaded = new RegistrySettings();
                Assert.Equal(0.3f, loaded.mainVolume);
                Assert.True(loaded.startOnLogin);
                Assert.Equal(3, loaded.lastAudioSetIndex);
                Assert.True(loaded.hidden);
            }
            finally
            {
                Restore(found);
            }
        }

        // The key's values as the test found them, or null where it was not there
        private static Dictionary<string, object> Backup()
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(RegistrySettings.keyPath))
            {
                if (key == null)
                {
                    return null;
                }
                Dictionary<string, object> values = new Dictionary<string, object>();
                foreach (string name in key.GetValueNames())
                {
                    values[name] = key.GetValue(name);
                }
                return values;
            }
        }

        private static void Restore(Dictionary<string, object> found)
        {
            Registry.CurrentUser.DeleteSubKeyTree(RegistrySettings.keyPath, false);
            if (found == null)
            {
                return;
            }
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(RegistrySettings.keyPath))
            {
                foreach (KeyValuePair<string, object> item in found)
                {
                    key.SetValue(item.Key, item.Value);
                }
            }
        }
    }
}
