namespace SyncedRecording
{
	partial class RegistrationForm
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

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.richTextBox = new System.Windows.Forms.RichTextBox();
			this.textBox = new System.Windows.Forms.TextBox();
			this.okButton = new System.Windows.Forms.Button();
			this.rmlButton = new System.Windows.Forms.Button();
			this.sendMailButton = new System.Windows.Forms.Button();
			this.closeTimer = new System.Windows.Forms.Timer(this.components);
			this.SuspendLayout();
			// 
			// richTextBox
			// 
			this.richTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.richTextBox.Location = new System.Drawing.Point(12, 12);
			this.richTextBox.Name = "richTextBox";
			this.richTextBox.ReadOnly = true;
			this.richTextBox.Size = new System.Drawing.Size(360, 100);
			this.richTextBox.TabIndex = 0;
			this.richTextBox.Text = "";
			this.richTextBox.WordWrap = false;
			// 
			// textBox
			// 
			this.textBox.Location = new System.Drawing.Point(12, 118);
			this.textBox.Name = "textBox";
			this.textBox.Size = new System.Drawing.Size(360, 20);
			this.textBox.TabIndex = 1;
			// 
			// okButton
			// 
			this.okButton.Location = new System.Drawing.Point(12, 148);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(110, 23);
			this.okButton.TabIndex = 2;
			this.okButton.Text = "OK";
			this.okButton.UseVisualStyleBackColor = true;
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			// 
			// rmlButton
			// 
			this.rmlButton.Location = new System.Drawing.Point(137, 148);
			this.rmlButton.Name = "rmlButton";
			this.rmlButton.Size = new System.Drawing.Size(110, 23);
			this.rmlButton.TabIndex = 3;
			this.rmlButton.Text = "Remind me later";
			this.rmlButton.UseVisualStyleBackColor = true;
			this.rmlButton.Click += new System.EventHandler(this.rmlButton_Click);
			// 
			// sendMailButton
			// 
			this.sendMailButton.Location = new System.Drawing.Point(262, 148);
			this.sendMailButton.Name = "sendMailButton";
			this.sendMailButton.Size = new System.Drawing.Size(110, 23);
			this.sendMailButton.TabIndex = 4;
			this.sendMailButton.Text = "Send mail";
			this.sendMailButton.UseVisualStyleBackColor = true;
			this.sendMailButton.Click += new System.EventHandler(this.sendMailButton_Click);
			// 
			// closeTimer
			// 
			this.closeTimer.Interval = 3000;
			this.closeTimer.Tick += new System.EventHandler(this.closeTimer_Tick);
			// 
			// RegistrationForm
			// 
			this.AcceptButton = this.okButton;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(384, 183);
			this.Controls.Add(this.sendMailButton);
			this.Controls.Add(this.rmlButton);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.textBox);
			this.Controls.Add(this.richTextBox);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "RegistrationForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Synx registration";
			this.TopMost = true;
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		public System.Windows.Forms.RichTextBox richTextBox;
		public System.Windows.Forms.TextBox textBox;
		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.Button rmlButton;
		private System.Windows.Forms.Button sendMailButton;
		private System.Windows.Forms.Timer closeTimer;
	}
}
