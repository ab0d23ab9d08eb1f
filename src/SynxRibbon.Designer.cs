namespace SyncedRecording
{
    partial class SynxRibbon
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SynxRibbon));
            this.tab1 = new Microsoft.Office.Tools.Ribbon.RibbonTab();
            this.RecordingControls = new Microsoft.Office.Tools.Ribbon.RibbonGroup();
            this.RecordButton = new Microsoft.Office.Tools.Ribbon.RibbonButton();
            this.StopRecordingButton = new Microsoft.Office.Tools.Ribbon.RibbonButton();
            this.PlayingControls = new Microsoft.Office.Tools.Ribbon.RibbonGroup();
            this.EnablePlayingButton = new Microsoft.Office.Tools.Ribbon.RibbonButton();
            this.Options = new Microsoft.Office.Tools.Ribbon.RibbonGroup();
            this.saveRecordingLabel = new Microsoft.Office.Tools.Ribbon.RibbonLabel();
            this.SaveRecordingToFileButton = new Microsoft.Office.Tools.Ribbon.RibbonCheckBox();
            this.SaveRecordingToHDButton = new Microsoft.Office.Tools.Ribbon.RibbonCheckBox();
            this.SynxOnline = new Microsoft.Office.Tools.Ribbon.RibbonGroup();
            this.GoToSite = new Microsoft.Office.Tools.Ribbon.RibbonButton();
            this.registrationButton = new Microsoft.Office.Tools.Ribbon.RibbonButton();
            this.searchGroup = new Microsoft.Office.Tools.Ribbon.RibbonGroup();
            this.searchButton = new Microsoft.Office.Tools.Ribbon.RibbonButton();
            this.searchProviderLabel = new Microsoft.Office.Tools.Ribbon.RibbonLabel();
            this.searchProviderDropDown = new Microsoft.Office.Tools.Ribbon.RibbonDropDown();
            this.translateGroup = new Microsoft.Office.Tools.Ribbon.RibbonGroup();
            this.translateFromDropDown = new Microsoft.Office.Tools.Ribbon.RibbonDropDown();
            this.translateToDropDown = new Microsoft.Office.Tools.Ribbon.RibbonDropDown();
            this.translateButton = new Microsoft.Office.Tools.Ribbon.RibbonButton();
            this.wikiGroup = new Microsoft.Office.Tools.Ribbon.RibbonGroup();
            this.wikiButton = new Microsoft.Office.Tools.Ribbon.RibbonButton();
            this.wikiLabel = new Microsoft.Office.Tools.Ribbon.RibbonLabel();
            this.wikiDropDown = new Microsoft.Office.Tools.Ribbon.RibbonDropDown();
            this.donateGroup = new Microsoft.Office.Tools.Ribbon.RibbonGroup();
            this.donateButton = new Microsoft.Office.Tools.Ribbon.RibbonButton();
            this.tab1.SuspendLayout();
            this.RecordingControls.SuspendLayout();
            this.PlayingControls.SuspendLayout();
            this.Options.SuspendLayout();
            this.SynxOnline.SuspendLayout();
            this.searchGroup.SuspendLayout();
            this.translateGroup.SuspendLayout();
            this.wikiGroup.SuspendLayout();
            this.donateGroup.SuspendLayout();
            this.SuspendLayout();
            // 
            // tab1
            // 
            this.tab1.ControlId.ControlIdType = Microsoft.Office.Tools.Ribbon.RibbonControlIdType.Office;
            this.tab1.Groups.Add(this.RecordingControls);
            this.tab1.Groups.Add(this.PlayingControls);
            this.tab1.Groups.Add(this.Options);
            this.tab1.Groups.Add(this.SynxOnline);
            this.tab1.Groups.Add(this.searchGroup);
            this.tab1.Groups.Add(this.translateGroup);
            this.tab1.Groups.Add(this.wikiGroup);
            this.tab1.Groups.Add(this.donateGroup);
            this.tab1.Label = "Synx";
            this.tab1.Name = "tab1";
            // 
            // RecordingControls
            // 
            this.RecordingControls.Items.Add(this.RecordButton);
            this.RecordingControls.Items.Add(this.StopRecordingButton);
            this.RecordingControls.Label = "Recording Controls";
            this.RecordingControls.Name = "RecordingControls";
            // 
            // RecordButton
            // 
            this.RecordButton.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.RecordButton.Image = global::SyncedRecording.Properties.Resources.RecordNormalRed;
            this.RecordButton.Label = "Start Recording";
            this.RecordButton.Name = "RecordButton";
            this.RecordButton.ShowImage = true;
            // 
            // StopRecordingButton
            // 
            this.StopRecordingButton.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.StopRecordingButton.Enabled = false;
            this.StopRecordingButton.Image = global::SyncedRecording.Properties.Resources.Stop_Disabled_icon_64x64;
            this.StopRecordingButton.Label = "Stop Recording";
            this.StopRecordingButton.Name = "StopRecordingButton";
            this.StopRecordingButton.ShowImage = true;
            // 
            // PlayingControls
            // 
            this.PlayingControls.Items.Add(this.EnablePlayingButton);
            this.PlayingControls.Label = "Playing Controls";
            this.PlayingControls.Name = "PlayingControls";
            // 
            // EnablePlayingButton
            // 
            this.EnablePlayingButton.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.EnablePlayingButton.Image = global::SyncedRecording.Properties.Resources.Play1Disabled;
            this.EnablePlayingButton.Label = "Enable sound";
            this.EnablePlayingButton.Name = "EnablePlayingButton";
            this.EnablePlayingButton.ShowImage = true;
            this.EnablePlayingButton.SuperTip = resources.GetString("EnablePlayingButton.SuperTip");
            // 
            // Options
            // 
            this.Options.Items.Add(this.saveRecordingLabel);
            this.Options.Items.Add(this.SaveRecordingToFileButton);
            this.Options.Items.Add(this.SaveRecordingToHDButton);
            this.Options.Label = "Options";
            this.Options.Name = "Options";
            // 
            // saveRecordingLabel
            // 
            this.saveRecordingLabel.Label = "Save Audio:";
            this.saveRecordingLabel.Name = "saveRecordingLabel";
            // 
            // SaveRecordingToFileButton
            // 
            this.SaveRecordingToFileButton.Label = "Inside the document";
            this.SaveRecordingToFileButton.Name = "SaveRecordingToFileButton";
            this.SaveRecordingToFileButton.SuperTip = "Check this button to save the audio in the document. ";
            this.SaveRecordingToFileButton.Click += new System.EventHandler<Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs>(this.SaveRecordingToFileButton_Click);
            // 
            // SaveRecordingToHDButton
            // 
            this.SaveRecordingToHDButton.Checked = true;
            this.SaveRecordingToHDButton.Label = "As a seperate file";
            this.SaveRecordingToHDButton.Name = "SaveRecordingToHDButton";
            this.SaveRecordingToHDButton.SuperTip = "Check this button to save the audio as a seperate file.";
            this.SaveRecordingToHDButton.Click += new System.EventHandler<Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs>(this.SaveRecordingToHDButton_Click);
            // 
            // SynxOnline
            // 
            this.SynxOnline.Items.Add(this.GoToSite);
            this.SynxOnline.Items.Add(this.registrationButton);
            this.SynxOnline.Label = "Synx Online";
            this.SynxOnline.Name = "SynxOnline";
            // 
            // GoToSite
            // 
            this.GoToSite.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.GoToSite.Image = global::SyncedRecording.Properties.Resources.internet;
            this.GoToSite.Label = "Synx Site";
            this.GoToSite.Name = "GoToSite";
            this.GoToSite.ShowImage = true;
            this.GoToSite.SuperTip = "open Synx homepage";
            // 
            // registrationButton
            // 
            this.registrationButton.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.registrationButton.Image = global::SyncedRecording.Properties.Resources.warningSign;
            this.registrationButton.Label = "X days left";
            this.registrationButton.Name = "registrationButton";
            this.registrationButton.ShowImage = true;
            this.registrationButton.SuperTip = "Synx is not registered, and will be locked after trial period.";
            this.registrationButton.Click += new System.EventHandler<Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs>(this.registrationButton_Click);
            // 
            // searchGroup
            // 
            this.searchGroup.Items.Add(this.searchButton);
            this.searchGroup.Items.Add(this.searchProviderLabel);
            this.searchGroup.Items.Add(this.searchProviderDropDown);
            this.searchGroup.Label = "Search";
            this.searchGroup.Name = "searchGroup";
            // 
            // searchButton
            // 
            this.searchButton.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.searchButton.Image = global::SyncedRecording.Properties.Resources.google_favicon;
            this.searchButton.Label = "Search";
            this.searchButton.Name = "searchButton";
            this.searchButton.ShowImage = true;
            this.searchButton.SuperTip = "Open a new search page for the selected text";
            this.searchButton.Click += new System.EventHandler<Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs>(this.searchButton_Click);
            // 
            // searchProviderLabel
            // 
            this.searchProviderLabel.Label = "Search Provider:";
            this.searchProviderLabel.Name = "searchProviderLabel";
            // 
            // searchProviderDropDown
            // 
            this.searchProviderDropDown.Label = "dropDown1";
            this.searchProviderDropDown.Name = "searchProviderDropDown";
            this.searchProviderDropDown.ShowLabel = false;
            this.searchProviderDropDown.SelectionChanged += new System.EventHandler<Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs>(this.searchProviderDropDown_SelectionChanged_1);
            // 
            // translateGroup
            // 
            this.translateGroup.Items.Add(this.translateFromDropDown);
            this.translateGroup.Items.Add(this.translateToDropDown);
            this.translateGroup.Items.Add(this.translateButton);
            this.translateGroup.Label = "Translate";
            this.translateGroup.Name = "translateGroup";
            // 
            // translateFromDropDown
            // 
            this.translateFromDropDown.Label = "From:";
            this.translateFromDropDown.Name = "translateFromDropDown";
            // 
            // translateToDropDown
            // 
            this.translateToDropDown.Label = "To:    ";
            this.translateToDropDown.Name = "translateToDropDown";
            // 
            // translateButton
            // 
            this.translateButton.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.translateButton.Image = global::SyncedRecording.Properties.Resources.icon_translate;
            this.translateButton.Label = "Go!";
            this.translateButton.Name = "translateButton";
            this.translateButton.ShowImage = true;
            this.translateButton.SuperTip = "Translates the selected text between the selected languages";
            this.translateButton.Click += new System.EventHandler<Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs>(this.translateButton_Click_1);
            // 
            // wikiGroup
            // 
            this.wikiGroup.Items.Add(this.wikiButton);
            this.wikiGroup.Items.Add(this.wikiLabel);
            this.wikiGroup.Items.Add(this.wikiDropDown);
            this.wikiGroup.Label = "Wikipedia";
            this.wikiGroup.Name = "wikiGroup";
            // 
            // wikiButton
            // 
            this.wikiButton.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.wikiButton.Image = global::SyncedRecording.Properties.Resources.wiki;
            this.wikiButton.Label = "Search";
            this.wikiButton.Name = "wikiButton";
            this.wikiButton.ShowImage = true;
            this.wikiButton.SuperTip = "Open the Wikipedia page for the selected text";
            this.wikiButton.Click += new System.EventHandler<Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs>(this.wikiButton_Click_1);
            // 
            // wikiLabel
            // 
            this.wikiLabel.Label = "Language:";
            this.wikiLabel.Name = "wikiLabel";
            // 
            // wikiDropDown
            // 
            this.wikiDropDown.Label = "dropDown1";
            this.wikiDropDown.Name = "wikiDropDown";
            this.wikiDropDown.ShowLabel = false;
            // 
            // donateGroup
            // 
            this.donateGroup.Items.Add(this.donateButton);
            this.donateGroup.Label = "Please Donate";
            this.donateGroup.Name = "donateGroup";
            // 
            // donateButton
            // 
            this.donateButton.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.donateButton.Image = global::SyncedRecording.Properties.Resources.icon_donate_large;
            this.donateButton.Label = "Donate";
            this.donateButton.Name = "donateButton";
            this.donateButton.ShowImage = true;
            this.donateButton.Click += new System.EventHandler<Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs>(this.donateButton_Click_1);
            // 
            // SynxRibbon
            // 
            this.Name = "SynxRibbon";
            this.RibbonType = "Microsoft.Word.Document";
            this.Tabs.Add(this.tab1);
            this.Load += new System.EventHandler<Microsoft.Office.Tools.Ribbon.RibbonUIEventArgs>(this.Synx_Load);
            this.tab1.ResumeLayout(false);
            this.tab1.PerformLayout();
            this.RecordingControls.ResumeLayout(false);
            this.RecordingControls.PerformLayout();
            this.PlayingControls.ResumeLayout(false);
            this.PlayingControls.PerformLayout();
            this.Options.ResumeLayout(false);
            this.Options.PerformLayout();
            this.SynxOnline.ResumeLayout(false);
            this.SynxOnline.PerformLayout();
            this.searchGroup.ResumeLayout(false);
            this.searchGroup.PerformLayout();
            this.translateGroup.ResumeLayout(false);
            this.translateGroup.PerformLayout();
            this.wikiGroup.ResumeLayout(false);
            this.wikiGroup.PerformLayout();
            this.donateGroup.ResumeLayout(false);
            this.donateGroup.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        internal Microsoft.Office.Tools.Ribbon.RibbonTab tab1;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup RecordingControls;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton RecordButton;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton StopRecordingButton;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton EnablePlayingButton;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup PlayingControls;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup Options;
        internal Microsoft.Office.Tools.Ribbon.RibbonCheckBox SaveRecordingToFileButton;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton GoToSite;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup SynxOnline;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup searchGroup;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton searchButton;
        internal Microsoft.Office.Tools.Ribbon.RibbonLabel searchProviderLabel;
        internal Microsoft.Office.Tools.Ribbon.RibbonDropDown searchProviderDropDown;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup translateGroup;
        internal Microsoft.Office.Tools.Ribbon.RibbonDropDown translateFromDropDown;
        internal Microsoft.Office.Tools.Ribbon.RibbonDropDown translateToDropDown;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton translateButton;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup wikiGroup;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton wikiButton;
        internal Microsoft.Office.Tools.Ribbon.RibbonLabel wikiLabel;
        public Microsoft.Office.Tools.Ribbon.RibbonDropDown wikiDropDown;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup donateGroup;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton donateButton;
        internal Microsoft.Office.Tools.Ribbon.RibbonLabel saveRecordingLabel;
        internal Microsoft.Office.Tools.Ribbon.RibbonCheckBox SaveRecordingToHDButton;
        public Microsoft.Office.Tools.Ribbon.RibbonButton registrationButton;
    }
}
