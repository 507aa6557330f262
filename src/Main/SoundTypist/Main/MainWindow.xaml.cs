/*
 * Main window of a keyboard-sound player: it loads every audio set's sound files into a byte
 * cache, hooks global key presses and plays a sound from the current audio set for each key. Only
 * the selected set and the sets reachable through its progressions are registered with the
 * IrrKlang engine, under "LOADED/" names that playback uses. Settings come from RegistrySettings,
 * and UI events change them and save them. Most handlers do nothing until the constructor sets
 * finishedInitializing, so control changes made during loading do not replay sounds or re-save. A
 * registered window message lets a second copy bring this window to the front.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Interop;
using System.Timers;
using Utilities;
using IrrKlang;
using System.Windows.Controls;
using System.Collections.Generic;
using Microsoft.Win32;
using System.Runtime.InteropServices;
using System.IO;
using Keys = System.Windows.Forms.Keys;

namespace WPFTypist
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        // Used to make window draggable by clicking anywhere on the window
        public const int WM_NCLBUTTONDOWN = 0xA1;
        public const int HT_CAPTION = 0x2;
        [DllImport("user32.dll")]
        public static extern Int32 SendMessage(IntPtr hWnd, int Msg, int wParam, int lParam);
        [DllImport("user32.dll")]
        public static extern bool ReleaseCapture();

        /// <summary>
        /// Declared here but not referenced by the methods in this class.
        /// </summary>
        private Timer keepaliveTimer;
        private GlobalKeyboardHook hook;
        private ISoundEngine engine;
        /// <summary>
        /// Engine master volume from 0.0 to 1.0; the slider holds ten times this value.
        /// </summary>
        private float mainVolume = 1.0f;
        /// <summary>
        /// Index into AudioSetDB.audioSets, not into the dropdown; it is reset to 0 whenever it is
        /// past the end of the list.
        /// </summary>
        private int currentAudioSetIndex;
        private AudioSet audioSet;
        private RegistrySettings settings;
        /// <summary>
        /// Maps each dropdown position to its AudioSetDB index, because hidden sets are skipped.
        /// With sets 0, 1 (hidden) and 2, it holds [0, 2].
        /// </summary>
        private List<int> dropdownAudioSetIndices = new List<int>();
        private bool finishedInitializing = false;
        private bool paused = false;
        /// <summary>
        /// Set when playback throws; after that, closing neither unhooks the keyboard nor saves
        /// settings.
        /// </summary>
        private bool expired = false;
        private bool hooked = false;
        private bool hidden = false;
        /// <summary>
        /// True only after Quit, so Window_Closing can tell a real exit from a click on the close
        /// button, which hides the window instead.
        /// </summary>
        private bool closingPressed = false;
        private bool startOnLogin = false;
        private string soundsPath;
        /// <summary>
        /// Raw file bytes keyed by sound file name, filled once at startup for all sets so later
        /// switching never reads from disk.
        /// </summary>
        private Dictionary<string, byte[]> memSoundCache = new Dictionary<string, byte[]>();
        /// <summary>
        /// Set names visited during one RecursiveLoadAudioSetIntoEngine pass; it is cleared before
        /// and after each pass.
        /// </summary>
        private List<string> alreadyCheckedAudioSetNames = new List<string>();

        #region " Init / Load"

        public MainWindow()
        {
            // Build keyboard mappings from JSON
            try
            {
                // This must run first, because every later step reads AudioSetDB.audioSets or
                // nameMap.
                AudioSetDB.Init();
            }
            catch (Exception e)
            {
                MessageBox.Show("Error in AudioSets.json:\n" + e.ToString());
                Application.Current.Shutdown();
                return;
            }

            // Sound names from the sets are appended directly, so they are paths relative to this
            // folder.
            soundsPath = App.startDir + "/Resources/Sounds/";

            InitializeComponent();

            // The order matters: sounds are cached before any set is registered, LoadSettings
            // picks the index that the dropdown and RefreshAudioSet use, and finishedInitializing
            // is set last so the change events raised while controls are filled are ignored.
            InitSoundEngine();
            InitHooks();
            LoadSettings();
            InitSoundDropdown();
            RefreshAudioSet();
            // Needed explicitly because the slider change made in LoadSettings was ignored by its
            // handler during loading.
            RefreshVolume();
            finishedInitializing = true;

            // This plays at startup because the flag was set on the line above.
            PlayRandomSound();
        }

        private void InitSoundEngine()
        {
            // Initialize the sound engine
            engine = new ISoundEngine();

            // Read all sounds into memory, and prepare them to be mixed into the engine
            ReadAllSounds();
        }

        /// <summary>
        /// Caches sounds for every set in nameMap, not just the selected one, so any set can later
        /// be registered from memory.
        /// </summary>
        private void ReadAllSounds()
        {
            // Request all audiosets to read all their sounds
            foreach (KeyValuePair<string, AudioSet> item in AudioSetDB.nameMap)
            {
                ReadAllSoundsForAudioSet(item.Value);
            }
        }

        /// <summary>
        /// Both plain sounds and per-key override sounds are cached, because
        /// RecursiveLoadAudioSetIntoEngine looks up both kinds by name.
        /// </summary>
        private void ReadAllSoundsForAudioSet(AudioSet readerAudioSet)
        {
            // Read sounds not in progression
            for (int i = 0; i < readerAudioSet.sounds.Length; i++)
            {
                string soundName = readerAudioSet.sounds[i];
                ReadSoundIntoMemory(readerAudioSet, soundName);
            }

            // Read overridden sounds
            foreach (KeyValuePair<string, string> item in readerAudioSet.keyOverrides)
            {
                string soundName = item.Value;
                ReadSoundIntoMemory(readerAudioSet, soundName);
            }
        }

        private void ReadSoundIntoMemory(AudioSet readerAudioSet, string soundName)
        {
            string filePath = soundsPath + soundName;
            // Names shared between sets are read once. If a read fails, a message is shown and
            // that name stays absent from the cache.
            if (!memSoundCache.ContainsKey(soundName))
            {
                try
                {
                    memSoundCache.Add(soundName, File.ReadAllBytes(filePath));
                }
                catch (Exception e)
                {
                    MessageBox.Show("Ouch! Error while trying to load " + filePath + ":\n\n" + e.ToString());
                }
            }
        }

        /// <summary>
        /// Fills both the dropdown and the Sound submenu with visible sets in the same order, so
        /// dropdown position N matches menu item "soundN".
        /// </summary>
        private void InitSoundDropdown()
        {
            // AudioSet count
            int count = AudioSetDB.audioSets.Count;

            // Just in case currentAudioSetIndex is out of range...
            if (currentAudioSetIndex >= count)
            {
                currentAudioSetIndex = 0;
            }

            // Fill sound dropdown with souund names
            for (int i = 0; i < count; i++)
            {
                // i is the AudioSetDB index; dropdownIndex below is the position among visible
                // sets, and the two differ once a hidden set has been skipped.
                AudioSet item = AudioSetDB.audioSets[i];

                if (!item.hidden)
                {
                    dropdownAudioSetIndices.Add(i);

                    int dropdownIndex = soundDropdown.Items.Count;
                    soundDropdown.Items.Add(item.title);

                    // Add sound menu item to context menu
                    MenuItem mi = new MenuItem();
                    mi.Header = item.title;
                    // soundContextMenuClicked reads the position back from this name by dropping
                    // the five-character "sound" prefix.
                    mi.Name = "sound" + dropdownIndex;
                    mi.Click += soundContextMenuClicked;
                    soundSubmenu.Items.Add(mi);

                    // If the saved set is hidden, nothing is selected here, although
                    // RefreshAudioSet still uses it.
                    if (currentAudioSetIndex == i)
                    {
                        soundDropdown.SelectedIndex = dropdownIndex;
                        soundSubmenu.Header = "Sound: " + item.title;
                    }
                }
            }
        }

        /// <summary>
        /// Only key-down events are hooked, and modifier state is ignored, so each press plays one
        /// sound.
        /// </summary>
        private void InitHooks()
        {
            // Configure hook
            hook = new GlobalKeyboardHook();
            hook.ignoreModifiers = true;
            hook.hookKeyDown = true;
            hook.hookKeyUp = false;
            hook.KeyDown += HookKeyDown;
            hooked = true;
        }

        #endregion

        #region "Control + User Input Logic"

        /// <summary>
        /// Runs for every global key press. If paused, it plays nothing; otherwise it may switch to
        /// a progression set and then plays a random sound with random pitch and volume.
        /// </summary>
        private void HookKeyDown(Keys key)
        {
            if (paused)
            {
                return;
            }

            // Progression logic
            if (audioSet.hasProgressions)
            {
                // Enter moves to a random progression set when the name is known. Those sets were
                // registered in the engine by the recursive load, so their sounds can play at
                // once.
                if (key == Keys.Return)
                {
                    string progressionName = audioSet.randomProgression;
                    if (progressionName != null && progressionName != "" && AudioSetDB.nameMap.ContainsKey(progressionName))
                    {
                        AudioSet nextAudioSet = AudioSetDB.nameMap[progressionName];
                        if (nextAudioSet != null && nextAudioSet != audioSet)
                        {
                            audioSet = nextAudioSet;
                        }
                    }
                }
            }

            string soundName = audioSet.randomSound;
            float pitch = (float) audioSet.randomPitch;
            float volume = (float) audioSet.randomVolume;

            // A per-key override replaces the sound and resets pitch to 1, but the volume stays
            // random.
            if (audioSet.hasKeyOverrides)
            {
                string overrideSoundName = audioSet.GetSoundForKey(key);
                if (overrideSoundName != null && overrideSoundName != "")
                {
                    soundName = overrideSoundName;
                    pitch = 1;
                }
            }

            PlaySound(soundName, volume, pitch);
        }

        #endregion

        #region " Settings + Volume"

        /// <summary>
        /// Must run after InitializeComponent because it writes to controls. Setting the slider and
        /// checkbox here raises their change events, which return early while finishedInitializing
        /// is false.
        /// </summary>
        private void LoadSettings()
        {
            settings = RegistrySettings.instance;

            mainVolume = settings.mainVolume;
            startOnLogin = settings.startOnLogin;
            SetVolumeSliderValue();

            // Reset to 0 if the saved index is past the end of the current list of sets.
            currentAudioSetIndex = settings.lastAudioSetIndex;

            if (currentAudioSetIndex >= AudioSetDB.audioSets.Count)
            {
                currentAudioSetIndex = 0;
            }

            if (settings.hidden)
            {
                // HideWindow also saves settings; PlayRandomSound inside it returns early during
                // loading.
                HideWindow();
            }

            startAtLoginCheckbox.IsChecked = startOnLogin;
            startAtLoginMenuItem.IsChecked = startOnLogin;

            EnforceStartAtLogin();
        }

        /// <summary>
        /// Adds or removes a value named SoundTypist under the current user's Run key to match
        /// startOnLogin, storing the first command-line argument as the path. Any exception is
        /// shown in a message, and the key is closed in every case.
        /// </summary>
        private void EnforceStartAtLogin()
        {
            RegistryKey key = null;
            try
            {
                key = Registry.CurrentUser.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run", true);
                string starterPath = Environment.GetCommandLineArgs()[0];

                if (startOnLogin)
                {
                    key.SetValue("SoundTypist", starterPath);
                }
                else
                {
                    // The value is deleted only if it exists, because DeleteValue on a missing
                    // name throws.
                    if (key.GetValue("SoundTypist") != null)
                    {
                        key.DeleteValue("SoundTypist");
                    }
                }
            }
            catch (Exception e)
            {
                MessageBox.Show("Ouch! Error while trying add/remove SoundTypist from startup:\n\n" + e.ToString());
            }
            finally 
            {
                if (key != null)
                {
                    try { key.Close(); key.Dispose(); }
                    catch (Exception e)
                    {
                        MessageBox.Show("Ouch! Error while trying clean up:\n\n" + e.ToString());
                    }
                    key = null;
                }
            }
        }

        private void SetVolumeSliderValue()
        {
            // This is the inverse of VolumeSliderValueChanged: a volume of 0.7 gives a slider
            // value of 7.
            volumeSlider.Value = mainVolume * 10.0f;
        }

        public void RefreshVolume()
        {
            // Use IrrKlang's sound engine volume
            engine.SoundVolume = mainVolume;

            // Set UI to display main volume
            string percentage = Math.Round(mainVolume * 100.0) + "%";
            volumeLabel.Content = "VOLUME " + percentage;
            volumeSubmenu.Header = "Volume: " + percentage;
        }

        private void SaveSettings()
        {
            // Skipped after a playback failure, or when LoadSettings never ran because set loading
            // failed.
            if (expired || settings == null)
            {
                return;
            }
            settings.Save();
        }

        #endregion

        #region "Sound Stuff"

        // Play random sound from current audioSet
        private void PlayRandomSound()
        {
            // This guard silences the HideWindow, slider and similar paths while the constructor
            // is still running.
            if (!finishedInitializing)
            {
                return;
            }

            string soundName = audioSet.randomSound;
            PlaySound(soundName, (float) audioSet.randomVolume, (float) audioSet.randomPitch);
        }

        private void PlaySound(string soundName, float volume, float pitch)
        {
            try
            {
                // The "LOADED/" prefix must match the name used in AddSoundSourceFromMemory; an
                // unregistered name makes the sound null, and that is only logged.
                ISound sound = engine.Play2D("LOADED/" + soundName, false, false);

                if (sound != null)
                {
                    sound.Volume = volume;
                    sound.PlaybackSpeed = pitch;
                    sound.Paused = false;
                }
                else
                {
                    Console.WriteLine("* * * * * SOUND WAS NULL!!!! " + soundsPath + soundName);
                }
            }
            catch (Exception e)
            {
                MessageBox.Show("Ouch! Error while trying to play sound:\n\n" + e.ToString());
                Application.Current.Shutdown();
                expired = true;
            }
        }

        /// <summary>
        /// Registers the selected set and everything reachable through its progressions, clearing
        /// the visited list on both sides so each pass starts fresh.
        /// </summary>
        private void RefreshAudioSet()
        {
            // Select the current audioSet and mix its sounds into the engine
            audioSet = AudioSetDB.audioSets[currentAudioSetIndex];
            alreadyCheckedAudioSetNames.Clear();
            RecursiveLoadAudioSetIntoEngine(audioSet);
            alreadyCheckedAudioSetNames.Clear();
        }

        // Mixin all AudioSets recursively. Each AudioSet can pre-load more than one progression
        private void RecursiveLoadAudioSetIntoEngine(AudioSet a)
        {
            // Avoid infinite recursion in case someone puts two AudioSets into a circular progression
            // e.g. If AudioSet Name A -> B, and B -> A
            if (alreadyCheckedAudioSetNames.Contains(a.name))
            {
                return;
            }

            // Read NON-progression sounds
            for (int i = 0; i < a.sounds.Length; i++)
            {
                string soundName = a.sounds[i];

                // The indexer throws if the sound failed to load into the cache at startup.
                engine.AddSoundSourceFromMemory(memSoundCache[soundName], "LOADED/" + soundName);
            }

            // Read OVERRIDDEN sounds
            foreach (KeyValuePair<string, string> item in a.keyOverrides)
            {
                string soundName = item.Value;

                engine.AddSoundSourceFromMemory(memSoundCache[soundName], "LOADED/" + soundName);
            }

            alreadyCheckedAudioSetNames.Add(a.name);

            // Load any progressions after we've identified non-circular progressions
            for (int i = 0; i < a.progressions.Length; i++)
            {
                string progressionName = a.progressions[i];
                // Progression names are assumed to exist in nameMap; the indexer throws for an
                // unknown name.
                AudioSet nextAudioSet = AudioSetDB.nameMap[progressionName];

                RecursiveLoadAudioSetIntoEngine(nextAudioSet);
            }
        }

        /// <summary>
        /// Switches the active set. All sources are removed first so only the new set and its
        /// progressions stay registered, then a preview sound plays and the index is stored in
        /// settings without saving yet.
        /// </summary>
        public void UseSoundAtIndex(int audioSetIndex)
        {
            currentAudioSetIndex = audioSetIndex;

            if (currentAudioSetIndex >= AudioSetDB.audioSets.Count)
            {
                currentAudioSetIndex = 0;
            }

            // Remove sound sources
            engine.RemoveAllSoundSources();

            // Mixin new sounds with sound engine
            RefreshAudioSet();

            PlayRandomSound();

            // Set the UI controls
            soundSubmenu.Header = "Sound: " + audioSet.title;

            // Clear the textbox if any
            textBox.Clear();

            // Save the setting
            settings.lastAudioSetIndex = currentAudioSetIndex;
        }
        #endregion

        #region "Button Events"

        private void AboutButtonClicked(object sender, RoutedEventArgs e)
        {
            controlsGrid.Visibility = Visibility.Hidden;
            aboutGrid.Visibility = Visibility.Visible;
        }

        private void QuitButtonClicked(object sender, RoutedEventArgs e)
        {
            closingPressed = true;
            // Shutdown then raises Window_Closing with closingPressed set, which unhooks the
            // keyboard and saves settings.
            App.mutex.ReleaseMutex();
            Application.Current.Shutdown();
        }

        /// <summary>
        /// Toggles whether HookKeyDown plays sounds; a sound plays on resume as feedback.
        /// </summary>
        private void PauseButtonClicked(object sender, RoutedEventArgs e)
        {
            paused = !paused;
            pauseButton.Content = paused ? "RESUME" : "PAUSE";
            taskbarPauseItem.Header = paused ? "Resume" : "Pause";
            if (!paused)
            {
                PlayRandomSound();
            }
        }

        private void VolumeSliderValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (!finishedInitializing)
            {
                return;
            }

            // For example, a slider value of 4 gives a volume of 0.4. The setting is stored here
            // and saved when the app quits.
            mainVolume = (float)(volumeSlider.Value / 10.0);
            settings.mainVolume = mainVolume;
            RefreshVolume();
            PlayRandomSound();
        }

        #endregion


        /// <summary>
        /// The close button only hides the window to the tray; a real close happens only after
        /// Quit.
        /// </summary>
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (closingPressed)
            {
                if (!expired && hooked)
                {
                    hook.KeyDown -= HookKeyDown;
                }
                SaveSettings();
            }
            else
            {
                e.Cancel = true;
                HideWindow();
            }
        }

        private void Window_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (!finishedInitializing)
            {
                return;
            }

            if (e.ChangedButton == MouseButton.Left)
            {
                // Releases any mouse capture before DragMove starts the window drag.
                ReleaseCapture();
                DragMove();
            }
        }

        private void MinimizeButtonClicked(object sender, RoutedEventArgs e)
        {
            if (!finishedInitializing)
            {
                return;
            }

            HideWindow();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            Keyboard.Focus(textBox);
        }

        private void linkButtonSite_Click(object sender, RoutedEventArgs e)
        {
            if (!finishedInitializing)
            {
                return;
            }

            System.Diagnostics.Process.Start("http://www.sample-studio.example");
        }

        private void linkButtonTwitter_Click(object sender, RoutedEventArgs e)
        {
            if (!finishedInitializing)
            {
                return;
            }

            System.Diagnostics.Process.Start("https://twitter.com/sample_developer");
        }

        private void closeAboutButton_Click(object sender, RoutedEventArgs e)
        {
            if (!finishedInitializing)
            {
                return;
            }

            controlsGrid.Visibility = Visibility.Visible;
            aboutGrid.Visibility = Visibility.Hidden;
        }

        private void soundDropdown_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (!finishedInitializing)
            {
                return;
            }

            // Converts the dropdown position into the AudioSetDB index through
            // dropdownAudioSetIndices.
            UseSoundAtIndex(dropdownAudioSetIndices[soundDropdown.SelectedIndex]);
        }

        private void taskbarOpenItem_Click(object sender, RoutedEventArgs e)
        {
            if (!finishedInitializing)
            {
                return;
            }

            // The same menu item toggles visibility; its header is updated by HideWindow and
            // ShowWindow.
            if (hidden)
            {
                ShowWindow();
            }
            else
            {
                HideWindow();
            }
        }

        /// <summary>
        /// Hiding is saved at once, so the next launch starts hidden too.
        /// </summary>
        private void HideWindow()
        {
            Hide();
            hidden = true;
            settings.hidden = hidden;
            settings.Save();
            taskbarOpenItem.Header = "Show Window";
            if (!paused)
            {
                PlayRandomSound();
            }
        }

        private void ShowWindow()
        {
            Show();
            hidden = false;
            settings.hidden = hidden;
            settings.Save();
            taskbarOpenItem.Header = "Hide Window";
            if (!paused)
            {
                PlayRandomSound();
            }
            // Switching Topmost on and then off brings the window to the front without leaving it
            // always on top.
            Topmost = true;
            Topmost = false;
        }

        // Sets a hook so that when another copy of SoundTypist starts, it will "Show Me" this window
        protected override void OnSourceInitialized(EventArgs e)
        {
            base.OnSourceInitialized(e);
            HwndSource source = PresentationSource.FromVisual(this) as HwndSource;
            // The hook must be added here, because the HwndSource exists only once the native
            // window has been created.
            source.AddHook(WndProc);
        }

        private IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            // Whichever copy sends this registered message, this window is shown; the message is
            // never marked handled.
            if (msg == NativeMethods.WM_SHOWME)
            {
                ShowWindow();
            }
            return IntPtr.Zero;
        }

        /// <summary>
        /// Keeps the checkbox and the tray menu item in step and updates the Run key at once. The
        /// Unchecked handler below mirrors this.
        /// </summary>
        private void startAtLoginCheckbox_Checked(object sender, RoutedEventArgs e)
        {
            if (!finishedInitializing)
            {
                return;
            }

            startOnLogin = true;
            settings.startOnLogin = startOnLogin;
            settings.Save();
            startAtLoginCheckbox.IsChecked = true;
            startAtLoginMenuItem.IsChecked = true;
            EnforceStartAtLogin();
        }

        private void startAtLoginCheckbox_Unchecked(object sender, RoutedEventArgs e)
        {
            if (!finishedInitializing)
            {
                return;
            }

            startOnLogin = false;
            settings.startOnLogin = startOnLogin;
            settings.Save();
            startAtLoginCheckbox.IsChecked = false;
            startAtLoginMenuItem.IsChecked = false;
            EnforceStartAtLogin();
        }

        private void taskbarIcon_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (!finishedInitializing)
            {
                return;
            }

            ShowWindow();
        }

        private void soundContextMenuClicked(object sender, RoutedEventArgs e)
        {
            if (!finishedInitializing)
            {
                return;
            }

            MenuItem mi = (MenuItem) sender;
            // The name has the form "sound" plus a dropdown position. Setting SelectedIndex raises
            // soundDropdown_SelectionChanged, which does the actual switch.
            string numberOnly = mi.Name.Substring(5);
            int i = 0;

            if (int.TryParse(numberOnly, out i))
            {
                soundDropdown.SelectedIndex = i;
            }
            else
            {
                Console.WriteLine("Could not parse number: " + numberOnly);
            }
        }

        private void volumeContextMenuClicked(object sender, RoutedEventArgs e)
        {
            if (!finishedInitializing)
            {
                return;
            }

            MenuItem mi = (MenuItem)sender;
            // Item names volume0 to volume100 map to slider steps 0 to 10. Setting the slider
            // raises VolumeSliderValueChanged, which applies and stores the volume; any other name
            // does nothing.
            switch (mi.Name)
            {
                case "volume0":
                    volumeSlider.Value = 0;
                    break;
                case "volume10":
                    volumeSlider.Value = 1;
                    break;
                case "volume20":
                    volumeSlider.Value = 2;
                    break;
                case "volume30":
                    volumeSlider.Value = 3;
                    break;
                case "volume40":
                    volumeSlider.Value = 4;
                    break;
                case "volume50":
                    volumeSlider.Value = 5;
                    break;
                case "volume60":
                    volumeSlider.Value = 6;
                    break;
                case "volume70":
                    volumeSlider.Value = 7;
                    break;
                case "volume80":
                    volumeSlider.Value = 8;
                    break;
                case "volume90":
                    volumeSlider.Value = 9;
                    break;
                case "volume100":
                    volumeSlider.Value = 10;
                    break;
            }
        }

        private void FeedbackButton_Click(object sender, RoutedEventArgs e)
        {
            if (!finishedInitializing)
            {
                return;
            }

            System.Diagnostics.Process.Start("https://forms.sample-studio.example/feedback");
        }

        private void supportItem_Click(object sender, RoutedEventArgs e)
        {
            if (!finishedInitializing)
            {
                return;
            }

            System.Diagnostics.Process.Start("https://sample-developer.itch.io/soundtypist");
        }

        /// <summary>
        /// Focus goes back to the text box after the dropdown closes.
        /// </summary>
        private void soundDropdown_DropDownClosed(object sender, EventArgs e)
        {
            Keyboard.Focus(textBox);
        }
    }

    internal class NativeMethods
    {
        public const int HWND_BROADCAST = 0xffff;
        /// <summary>
        /// The ID is registered once, when the class is first used. The same string gives the same
        /// ID in every process, so separate copies of the program agree on it.
        /// </summary>
        public static readonly int WM_SHOWME = RegisterWindowMessage("WM_SHOWME");
        [DllImport("user32")]
        public static extern bool PostMessage(IntPtr hwnd, int msg, IntPtr wparam, IntPtr lparam);
        [DllImport("user32")]
        public static extern int RegisterWindowMessage(string message);
    }

}
