namespace SyncedRecording
{
	using System;
	using System.Windows.Forms;

	public partial class TranslationForm : Form
	{
		public TranslationForm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Closes the form a few seconds from now
		/// </summary>
		public void Disappear()
		{
			disappearTimer.Start();
		}

		private void disappearTimer_Tick(object sender, EventArgs e)
		{
			disappearTimer.Stop();
			Close();
		}
	}
}
