using System;
using Microsoft.Office.Tools.Ribbon;
using Google.API.Translate;

namespace SyncedRecording
{
    /// <summary>
    /// Part of Ribbon Class that gets the events
    /// </summary>
    public partial class SynxRibbon : OfficeRibbon
    {
        /// <summary>
        /// Delegate for Play button
        /// </summary>
        public delegate void EnablePlayingButtonClickedDelegate();
        /// <summary>
        /// Delegate for Record button
        /// </summary>
        public delegate void RecordButtonClickedDelegate();
        /// <summary>
        /// Delegate for Stop button
        /// </summary>
        public delegate void StopRecordingButtonClickedDelegate();
        /// <summary>
        /// delegate for search button
        /// </summary>
        public delegate void SearchButtonClickedDelegate();
        /// <summary>
        /// delegate for translate button
        /// </summary>
        public delegate void TranslateButtonClickedDelegate();
        /// <summary>
        /// delegate for wiki button
        /// </summary>
        public delegate void WikiButtonClickedDelegate();
        /// <summary>
        /// delegate for donate button
        /// </summary>
        public delegate void DonateButtonClickedDelegate();
        /// <summary>
        /// delegate for registration button
        /// </summary>
        public delegate void RegistrationButtonClickedDelegate();
        /// <summary>
        /// delegate for initializing
        /// </summary>
        public delegate void RibbonLoadedDelegate();

        private bool _playingEnabled;
        private bool _isRecording;
        /// <summary>
        /// Event handler for initializing
        /// </summary>
        public static event RibbonLoadedDelegate RibbonLoadedEvent;
        /// <summary>
        /// Event handler for Record button
        /// </summary>
        public static event RecordButtonClickedDelegate RecordButtonClickedEvent;
        /// <summary>
        /// Event handler for Stop button
        /// </summary>
        public static event StopRecordingButtonClickedDelegate StopRecordingButtonClickedEvent;
        /// <summary>
        /// Event handler for Play button
        /// </summary>
        public static event EnablePlayingButtonClickedDelegate EnablePlayingButtonClickedEvent;
        /// <summary>
        /// Event handler for search button
        /// </summary>
        public static event SearchButtonClickedDelegate SearchButtonClickedEvent;
        /// <summary>
        /// Event handler for translate button
        /// </summary>
        public static event TranslateButtonClickedDelegate TranslateButtonClickedEvent;
        /// <summary>
        /// Event handler for Wikipedia Button
        /// </summary>
        public static event WikiButtonClickedDelegate WikiButtonClickedEvent;
        /// <summary>
        /// Event handler for donate button
        /// </summary>
        public static event DonateButtonClickedDelegate DonateButtonClickedEvent;
        /// <summary>
        /// Event handler for registration button
        /// </summary>
        public static event RegistrationButtonClickedDelegate RegistrationButtonClickedEvent;

        /// <summary>
        /// Constructor- adds Listeners
        /// </summary>
        public SynxRibbon()
        {
            InitializeComponent();
            // The handlers for these controls are attached here, while the other controls get
            // theirs in InitializeComponent.
            RecordButton.Click += RecordButton_Click;
            StopRecordingButton.Click += StopRecordingButton_Click;
            EnablePlayingButton.Click += EnablePlayingButton_Click;
            GoToSite.Click += GoToSite_Click;
            Load += Synx_Load;

            // Both translation lists get identical items in the same order, so an index means the
            // same language in either list.
            foreach (Language language in Language.TranslatableCollection)
            {
                // Concatenating with an empty string turns the language into its display text.
                RibbonDropDownItem itemFrom = new RibbonDropDownItem { Label = language + "" };
                translateFromDropDown.Items.Add(itemFrom);
                RibbonDropDownItem itemTo = new RibbonDropDownItem { Label = language + "" };
                translateToDropDown.Items.Add(itemTo);
                // The default pair is Hebrew to English. If either language is absent from the
                // collection, that list keeps its initial selection.
                if (language == Language.Hebrew)
                {
                    translateFromDropDown.SelectedItemIndex = translateFromDropDown.Items.IndexOf(itemFrom);
                }
                if (language == Language.English)
                {
                    translateToDropDown.SelectedItemIndex = translateToDropDown.Items.IndexOf(itemTo);
                }

            }
            // Wikipedia languages are listed in the key order of LanguagesToPrefix, and the label
            // is the lookup key.
            foreach (string s in WikiLanguages.LanguagesToPrefix.Keys)
            {
                RibbonDropDownItem item = new RibbonDropDownItem { Label = s };
                wikiDropDown.Items.Add(item);
            }

            // Search providers are listed in the key order of EngineToPrefix, and the label is the
            // lookup key.
            foreach (string s in SearchEngines.EngineToPrefix.Keys)
            {
                RibbonDropDownItem item = new RibbonDropDownItem { Label = s };
                searchProviderDropDown.Items.Add(item);
            }
        }

        private static void GoToSite_Click(object sender, RibbonControlEventArgs e)
        {
            // Opens the link with the system's default handler for the URL.
            System.Diagnostics.Process.Start("http://www.recording-addin.example/");
        }
        private void Synx_Load(object sender, RibbonUIEventArgs e)
        {
            // The events are static, so every ribbon instance raises to the same subscribers. The
            // null check covers the case with no subscribers.
            if (RibbonLoadedEvent != null)
                RibbonLoadedEvent();
        }

        /// <summary>
        /// Disables all controls, when no document is opened.
        /// </summary>
        public void DisableControls()
        {
            // Only the Enabled flags change here. The recording and sound flags and the button
            // images keep their values.
            StopRecordingButton.Enabled = false;
            RecordButton.Enabled = false;
            EnablePlayingButton.Enabled = false;
            SaveRecordingToFileButton.Enabled = false;
            SaveRecordingToHDButton.Enabled = false;
            searchButton.Enabled = false;
            searchProviderDropDown.Enabled = false;
            translateButton.Enabled = false;
            translateFromDropDown.Enabled = false;
            translateToDropDown.Enabled = false;
            wikiButton.Enabled = false;
            wikiDropDown.Enabled = false;
        }
        /// <summary>
        /// Enables all controls, when a document is opened.
        /// </summary>
        public void EnableControls()
        {
            // Stop stays disabled on a fresh document until Record is clicked.
            StopRecordingButton.Enabled = false;
            RecordButton.Enabled = true;
            EnablePlayingButton.Enabled = true;
            SaveRecordingToFileButton.Enabled = true;
            SaveRecordingToHDButton.Enabled = true;
            searchButton.Enabled = true;
            searchProviderDropDown.Enabled = true;
            translateButton.Enabled = true;
            translateFromDropDown.Enabled = true;
            translateToDropDown.Enabled = true;
            wikiButton.Enabled = true;
            wikiDropDown.Enabled = true;

        }

        /// <summary>
        /// Listener for the recording button
        /// </summary>
        private void RecordButton_Click(object sender, RibbonControlEventArgs e)
        {
            // While recording, a click pauses, so the button switches to the record image with a
            // "Resume Recording" label. Otherwise the click starts or resumes, which enables Stop
            // and shows Pause.
            if (_isRecording)
            {
                RecordButton.Image = global::SyncedRecording.Properties.Resources.RecordNormalRed;
                RecordButton.Label = "Resume Recording";
            }
            else
            {
                // The Stop button becomes usable only once recording has started.
                StopRecordingButton.Enabled = true;
                StopRecordingButton.Image = global::SyncedRecording.Properties.Resources.Stop_Normal_icon_64x64;
                RecordButton.Image = global::SyncedRecording.Properties.Resources.PauseNormal;
                RecordButton.Label = "Pause Recording";
            }
            if (RecordButtonClickedEvent != null)
                RecordButtonClickedEvent();
            // The flag flips only after subscribers run, so a RecordButtonClickedEvent handler
            // still sees the state from before this click. If a handler throws, the flag is not
            // flipped and the button face no longer matches it.
            _isRecording = !_isRecording;
        }
        /// <summary>
        /// Listener for the Stop button
        /// </summary>
        private void StopRecordingButton_Click(object sender, RibbonControlEventArgs e)
        {
            StopRecordingButton.Enabled = false;
            RecordButton.Enabled = true;
            StopRecordingButton.Image = global::SyncedRecording.Properties.Resources.Stop_Disabled_icon_64x64;
            RecordButton.Image = global::SyncedRecording.Properties.Resources.RecordNormalRed;
            RecordButton.Label = "Start Recording";
            // Cleared so the next Record click is treated as a fresh start rather than a pause.
            _isRecording = false;
            EnablePlayingButton.Enabled = true;
            // Stopping also toggles the sound state through the Play handler. That raises
            // EnablePlayingButtonClickedEvent before StopRecordingButtonClickedEvent, and it
            // disables sound if sound was already on.
            EnablePlayingButton_Click(sender, e);
            if (StopRecordingButtonClickedEvent != null)
                StopRecordingButtonClickedEvent();
        }
        /// <summary>
        /// Listener for the Play button
        /// </summary>
        private void EnablePlayingButton_Click(object sender, RibbonControlEventArgs e)
        {
            // Sound on shows the stop image with "Disable sound". Sound off shows the play image
            // with "Enable sound".
            if (_playingEnabled)
            {
                EnablePlayingButton.Image = global::SyncedRecording.Properties.Resources.Play1Normal;
                EnablePlayingButton.Label = "Enable sound";
                _playingEnabled = false;
            }
            else
            {
                EnablePlayingButton.Image = global::SyncedRecording.Properties.Resources.Stop_Normal_icon_64x64;
                EnablePlayingButton.Label = "Disable sound";
                _playingEnabled = true;
            }
            // Raised on every toggle, including the one triggered when recording stops.
            if (EnablePlayingButtonClickedEvent != null)
                EnablePlayingButtonClickedEvent();
        }

        /// <summary>
        /// Listener for the search button
        /// </summary>
        private void searchButton_Click(object sender, RibbonControlEventArgs e)
        {
            if (SearchButtonClickedEvent != null)
                SearchButtonClickedEvent();
        }

        /// <summary>
        /// Listener for the translation button
        /// </summary>
        private void translateButton_Click_1(object sender, RibbonControlEventArgs e)
        {
            if (TranslateButtonClickedEvent != null)
                TranslateButtonClickedEvent();
        }

        /// <summary>
        /// Listener for the wiki button
        /// </summary>
        private void wikiButton_Click_1(object sender, RibbonControlEventArgs e)
        {
            if (WikiButtonClickedEvent != null)
                WikiButtonClickedEvent();
        }
        private void searchProviderDropDown_SelectionChanged_1(object sender, RibbonControlEventArgs e)
        {
            // These cases must match the labels taken from SearchEngines.EngineToPrefix keys. Any
            // other label leaves the current icon in place.
            switch (searchProviderDropDown.SelectedItem.Label)
            {
                case "Google":
                    searchButton.Image = global::SyncedRecording.Properties.Resources.google_favicon;
                    break;
                case "Yahoo!":
                    searchButton.Image = global::SyncedRecording.Properties.Resources.yahoo;
                    break;
                case "Bing":
                    searchButton.Image = global::SyncedRecording.Properties.Resources.bing;
                    break;
            }

        }

        /// <summary>
        /// Listener for the donate button
        /// </summary>
        private void donateButton_Click_1(object sender, RibbonControlEventArgs e)
        {
            if (DonateButtonClickedEvent != null)
                DonateButtonClickedEvent();
        }
        /// <summary>
        /// Listener for the "file" option button
        /// </summary>
        private void SaveRecordingToFileButton_Click(object sender, RibbonControlEventArgs e)
        {
            // The two save options are kept mutually exclusive. Clicking a checked box unchecks it
            // and checks the other, so with HD checked at startup exactly one option stays
            // checked.
            SaveRecordingToHDButton.Checked = !SaveRecordingToFileButton.Checked;
        }

        /// <summary>
        /// Listener for the "HD" option button
        /// </summary>
        private void SaveRecordingToHDButton_Click(object sender, RibbonControlEventArgs e)
        {
            // Mirror of the "file" option handler, and the pair keeps exactly one option checked.
            SaveRecordingToFileButton.Checked = !SaveRecordingToHDButton.Checked;
        }

        /// <summary>
        /// Listener for the registration button
        /// </summary>
        private void registrationButton_Click(object sender, RibbonControlEventArgs e)
        {
            if (RegistrationButtonClickedEvent != null)
                RegistrationButtonClickedEvent();
        }
    }
}
