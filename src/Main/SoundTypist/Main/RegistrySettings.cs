using System.Globalization;
using Microsoft.Win32;

namespace WPFTypist
{
    /// <summary>
    /// Settings kept under HKEY_CURRENT_USER\SOFTWARE\SoundTypist
    /// </summary>
    public class RegistrySettings
    {
        public const string keyPath = "SOFTWARE\\SoundTypist";
        public static readonly RegistrySettings instance = new RegistrySettings();

        public float mainVolume = 1.0f;
        public bool startOnLogin = false;
        public int lastAudioSetIndex = 0;
        public bool hidden = false;

        // Loads the saved values; the defaults stay where none is saved
        public RegistrySettings()
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(keyPath))
            {
                if (key == null)
                {
                    return;
                }
                mainVolume = float.Parse((string) key.GetValue("mainVolume", "1"), CultureInfo.InvariantCulture);
                startOnLogin = (int) key.GetValue("startOnLogin", 0) != 0;
                lastAudioSetIndex = (int) key.GetValue("lastAudioSetIndex", 0);
                hidden = (int) key.GetValue("hidden", 0) != 0;
            }
        }

        public void Save()
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(keyPath))
            {
                key.SetValue("mainVolume", mainVolume.ToString(CultureInfo.InvariantCulture));
                key.SetValue("startOnLogin", startOnLogin ? 1 : 0);
                key.SetValue("lastAudioSetIndex", lastAudioSetIndex);
                key.SetValue("hidden", hidden ? 1 : 0);
            }
        }
    }
}
