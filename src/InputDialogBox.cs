/*
 * Asks for one line of text in a centred modal box, returning what was typed, or the default when
 * the box is left any way but OK.
 */
namespace SyncedRecording
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;

	public static class InputDialogBox
	{
		/// <summary>
		/// Shows a modal box with the prompt and a text box holding defaultText
		/// </summary>
		/// <returns>the text typed in, or defaultText when cancelled</returns>
		public static string Show(string prompt, string defaultText, string title)
		{
			using (var form = new Form())
			{
				var label = new Label { Text = prompt, Location = new Point(12, 12), Size = new Size(360, 60) };
				var textBox = new TextBox { Text = defaultText, Location = new Point(12, 78), Size = new Size(360, 20) };
				var okButton = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(216, 108) };
				var cancelButton = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(297, 108) };
				form.Text = title;
				form.ClientSize = new Size(384, 143);
				form.FormBorderStyle = FormBorderStyle.FixedDialog;
				form.StartPosition = FormStartPosition.CenterScreen;
				form.MaximizeBox = false;
				form.MinimizeBox = false;
				form.Controls.AddRange(new Control[] { label, textBox, okButton, cancelButton });
				// Enter clicks OK and Escape clicks Cancel; each button's DialogResult then closes
				// the box.
				form.AcceptButton = okButton;
				form.CancelButton = cancelButton;
				// ShowDialog does not dispose the form, so the text is still readable here; an
				// emptied box confirmed with OK gives an empty string, not defaultText.
				return form.ShowDialog() == DialogResult.OK ? textBox.Text : defaultText;
			}
		}
	}
}
