/*
 * Decides whether the add-in is registered on this machine and, if not, asks the user for a
 * response code. A challenge number comes from the machine's cryptography GUID, a fixed formula
 * turns it into the expected response, and a valid response is written under the per-user Synx
 * registry key. IsApplicationRegistered repeats that check against the stored value. The
 * form-based prompts put the challenge, the expected value and the form in static fields, which
 * the button handlers read later. A correct entry in the form raises RegistrationSuccessfulEvent.
 */
namespace SyncedRecording
{
	using System;
	using System.Collections.Generic;
	using System.Diagnostics;
	using System.Drawing;
	using System.Text;
	using System.Windows.Forms;
	using Microsoft.Win32;

	public static class RegistrationClass
	{
		public delegate void RegistrationSuccessfulDelegate();
		/// <summary>
		/// Raised only from OkButtonClicked, after the key has been written to the registry.
		/// </summary>
		public static event RegistrationSuccessfulDelegate RegistrationSuccessfulEvent;
		
		/// <summary>
		/// These three fields are set by the form-based prompt methods before the form is shown;
		/// the button handlers depend on them.
		/// </summary>
		private static RegistrationForm _form;
		private static int _challange;
		private static int _goodValue;
		// ---------------------------------------------------------------------
		public static bool IsApplicationRegistered()
		{
			// Null here means the key could neither be opened nor created.
			RegistryKey synx = RegistryConsts.GetSynxKeys();
			if (synx == null)
				return false;
			
			List<string> names = new List<string>(synx.GetValueNames());
			if (names.Contains(RegistryConsts.SynxRegistrationKeyName))
			{
				// The cast expects the integer that Register stores.
				int response = (int) synx.GetValue(RegistryConsts.SynxRegistrationKeyName);
				synx.Close();
				if (IsRegistrationKeyValid(response))
				{
					return true;
				}
			}
			else
			{
				synx.Close();
			}

			return false;
		}

		private static bool IsRegistrationKeyValid(int response)
		{
			// The expected value is recomputed from the machine GUID on every check, so a stored
			// key only matches on the machine that produced it.
			int challange = GenerateRegistrationChallange();
			int value = ProcessChallange(challange);

			return (response == value);
		}

		private static int GenerateRegistrationChallange()
		{
			RegistryKey machineUid = Registry.LocalMachine.OpenSubKey(RegistryConsts.MachineUidLocation);
			// A fixed challenge is used when the cryptography subkey cannot be opened.
			if (machineUid == null)
				return 619456;
			string machineUidKey = (string)machineUid.GetValue(RegistryConsts.MachieUidKeyName);

			// Math.Abs keeps the challenge non-negative, which Encode needs in order to produce
			// digits.
			return Math.Abs(machineUidKey.GetHashCode());
		}

		private static int ProcessChallange(int challange)
		{
			// Example: a challenge of 100 gives 100 / 2 = 50, minus 14 = 36, divided by 4 = 9,
			// times 5 = 45.
			return (int)Math.Floor((((double)challange) / 2 - 14) / 4 * 5);
		}

		private static void Register(int registrationKey)
		{
			RegistryKey synx = RegistryConsts.GetSynxKeys();
			// Stored as an integer value so the cast in IsApplicationRegistered reads it back.
			synx.SetValue(RegistryConsts.SynxRegistrationKeyName, registrationKey);
			synx.Close();
		}

		private static bool PromptUserToRegister()
		{
			int challange = GenerateRegistrationChallange();
			int value = ProcessChallange(challange);

			string prompt = "To register Synx, send the code " + challange + " to registration@addin-support.example and type in the response code you recieve.\n" +
							"For more registration details please visit the Synx site";
			string response = InputDialogBox.Show(prompt, "<Enter code here>", "Please register Synx");
			// If the placeholder text comes back unchanged, the user entered nothing and the
			// prompt gives up.
			if (response == "<Enter code here>")
			{
				MessageBox.Show("Synx is not registered and will be disabled.\nTo register Synx please restart Word.", "Please register Synx");
				return false;
			}

			int key;
			try
			{
				key = Int32.Parse(response);
			}
			catch (FormatException)
			{
				key = 0;
			}

			// One first attempt plus two retries, so three entries in all before the prompt gives
			// up.
			int tries = 2;
			while (key != value && tries-- > 0)
			{
				response = InputDialogBox.Show("The registration key is invalid. Please try again", "<Enter code here>", "Please register Synx");
				if (response == "<Enter code here>")
				{
					MessageBox.Show("Synx is not registered and will be disabled.\nTo register Synx please restart Word.", "Please register Synx");
					return false;
				}

				try
				{
					key = Int32.Parse(response);
				}
				catch (FormatException)
				{
					key = 0;
				}
			}

			if (key == value)
			{
				Register(key);
				return true;
			}

			MessageBox.Show("Synx is not registered and will be disabled.\nTo register Synx please restart Word.", "Please register Synx");
			return false;
		}

		/// <summary>
		/// Shows the form without blocking; the result arrives later through the button handlers.
		/// </summary>
		public static void PromptUserToRegister2()
		{
			_challange = GenerateRegistrationChallange();
			_goodValue = ProcessChallange(_challange);

			_form = new RegistrationForm();
			_form.richTextBox.LinkClicked += RichTextBox_LinkClicked;
			_form.OkButtonClickedEvent += OkButtonClicked;
			_form.RmlButtonClickedEvent += RmlButtonClicked;
			_form.SendMailButtonClickedEvent += SendMailButtonClicked;

			string str = Encode(_challange);

			_form.richTextBox.Text = String.Format("Trial period expired! To register Synx, send the code {0} to registration@addin-support.example, and type in the response code you recieve." +
			                                       "{1}{1}For more information please visit the Synx site: http://www.addin-product.example.", str, Environment.NewLine);

			// Find selects the matched text, so the SelectionFont on the next line styles only
			// that text.
			_form.richTextBox.Find("registration@addin-support.example", RichTextBoxFinds.MatchCase);
			_form.richTextBox.SelectionFont = new Font("Verdana", 8F, FontStyle.Underline);
			_form.richTextBox.Find(str, RichTextBoxFinds.MatchCase);
			_form.richTextBox.SelectionFont = new Font("Verdana", 9F, FontStyle.Bold);

			_form.Show();
			_form.textBox.Focus();
		}

		public static void PromptUserToRegisterNicely()
		{
			_challange = GenerateRegistrationChallange();
			_goodValue = ProcessChallange(_challange);

			_form = new RegistrationForm();
			_form.richTextBox.LinkClicked += RichTextBox_LinkClicked;
			_form.OkButtonClickedEvent += OkButtonClicked;
			_form.RmlButtonClickedEvent += RmlButtonClicked;
			_form.SendMailButtonClickedEvent += SendMailButtonClicked;

			string str = Encode(_challange);

			_form.richTextBox.Text = String.Format("This is a trial version of Synx.{0}If you've already purchased your copy of Synx, send the code {1} to registration@addin-support.example, and type in the response code you recieve.{0}For more information please visit the Synx site: http://www.addin-product.example.", Environment.NewLine, str);

			_form.richTextBox.Find("registration@addin-support.example", RichTextBoxFinds.MatchCase);
			_form.richTextBox.SelectionFont = new Font("Verdana", 8F, FontStyle.Underline);
			_form.richTextBox.Find(str, RichTextBoxFinds.MatchCase);
			_form.richTextBox.SelectionFont = new Font("Verdana", 9F, FontStyle.Bold);

			_form.Show();
			_form.textBox.Focus();
		}

		private static void RichTextBox_LinkClicked(object sender, LinkClickedEventArgs e)
		{
			Process.Start("http://www.addin-product.example/");
		}

		private static void OkButtonClicked()
		{
			string response = _form.textBox.Text;
			// An empty box closes the form without using up a retry.
			if (response == "")
			{
				RmlButtonClicked();
				return;
			}

			int key = Decode(response);
			if (key != _goodValue)
			{
				// With the counter at 3, wrong entries show the counts (3), (2) and (1). The
				// fourth wrong entry takes the counter to -1 and falls through to the close below.
				if (_retriesLeft-- > 0)
				{
					_form.richTextBox.Text = String.Format("The registration key is invalid. Please try again ({0})", _retriesLeft + 1);
					return;
				}
			}
			// Reached when a wrong key arrives and no retries are left.
			if (key != _goodValue && _retriesLeft <= 0)
			{
				RmlButtonClicked();
				return;
			}

			if (key == _goodValue)
			{
				Register(key);
				_form.richTextBox.Text = String.Format("Thank you for registring Synx.{0}Enjoy using the add-in!", Environment.NewLine);
				// The form closes itself while the event lets subscribers react at once.
				_form.AutoCloseInThreeSeconds();
				if (RegistrationSuccessfulEvent != null)
					RegistrationSuccessfulEvent();
			}
		}

		private static void RmlButtonClicked()
		{
			_form.Close();
		}

		private static void SendMailButtonClicked()
		{
			_form.Close();
			// The mail body carries the same lettered challenge that the form shows.
			Process.Start("mailto:registration@addin-support.example?subject=Synx registration request&body=" + Encode(_challange));
		}
		
		/// <summary>
		/// Writes the decimal digits from least significant to most significant as letters, where 0
		/// is 'A', with a dash after every four letters. Example: 1234 gives 4, 3, 2 and 1, which
		/// become "EDCB". The trailing dash is then removed. An input of 0 gives an empty string.
		/// </summary>
		private static string Encode(int x)
		{
			int power = 0;
			StringBuilder retval = new StringBuilder();
			while (x / Math.Pow(10, power) >= 1)
			{
				double number = (x / Math.Pow(10, power)) % 10;
				retval.Append((char)(number + 65));
				power++;
				if (power % 4 == 0)
				{
					retval.Append('-');
				}
			}

			if (retval.Length > 0 && retval[retval.Length - 1] == '-')
				retval.Remove(retval.Length - 1, 1);

			return retval.ToString();
		}

		private static int Decode(string x)
		{
			// Accepts lower case and ignores dashes, so "edcb" and "EDCB" decode alike.
			string encoded = x.ToUpper().Replace("-", String.Empty);
			
			int power = 1;
			double decoded = 0;
			foreach (var ch in encoded)
			{
				// Example: "EDCB" gives 4*1 + 3*10 + 2*100 + 1*1000 = 1234, which reverses Encode.
				decoded += ((int)ch - 65) * power;
				power *= 10;
			}

			return (int)decoded;
		}

		/// <summary>
		/// Static and never reset, so both form-based prompts share the count for as long as the
		/// process runs.
		/// </summary>
		private static int _retriesLeft = 3;
	}
}
