/*
 * Passes the box's three button clicks on to subscribers as parameterless events, and can close
 * the box itself three seconds after being asked.
 */
namespace SyncedRecording
{
	using System;
	using System.Windows.Forms;

	public partial class RegistrationForm : Form
	{
		public delegate void OkButtonClickedDelegate();
		public delegate void RmlButtonClickedDelegate();
		public delegate void SendMailButtonClickedDelegate();

		public event OkButtonClickedDelegate OkButtonClickedEvent;
		public event RmlButtonClickedDelegate RmlButtonClickedEvent;
		public event SendMailButtonClickedDelegate SendMailButtonClickedEvent;

		public RegistrationForm()
		{
			InitializeComponent();
		}

		public void AutoCloseInThreeSeconds()
		{
			closeTimer.Start();
		}

		private void okButton_Click(object sender, EventArgs e)
		{
			// Without a subscriber a click does nothing; no button has a DialogResult, so clicking
			// never closes the box.
			if (OkButtonClickedEvent != null)
				OkButtonClickedEvent();
		}

		private void rmlButton_Click(object sender, EventArgs e)
		{
			if (RmlButtonClickedEvent != null)
				RmlButtonClickedEvent();
		}

		private void sendMailButton_Click(object sender, EventArgs e)
		{
			if (SendMailButtonClickedEvent != null)
				SendMailButtonClickedEvent();
		}

		private void closeTimer_Tick(object sender, EventArgs e)
		{
			// Stopping first makes the timer fire only once per AutoCloseInThreeSeconds call.
			closeTimer.Stop();
			Close();
		}
	}
}
