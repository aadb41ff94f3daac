/*
 * Dialog that collects the options for a Base64 encode or decode. The Ok handler copies the chosen
 * direction and the line-by-line flag into an ActionOptions object, which it puts in Tag for the
 * caller. It also writes them to static fields that the Load handler reads to preset the next
 * opening.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace NotepadSharp {
	public class FBase64 : Form {
		private IContainer components = null;
		private Button butOk;
		private Button butCancel;
		private CheckBox chkByLines;
		private Label label3;
		private RadioButton radioCrypt;
		private RadioButton radioDecrypt;
		public ActionOptions Options = new ActionOptions();

		/// <summary>
		/// Static, so the last choices outlive each dialog instance and preset the next one in the
		/// same process.
		/// </summary>
		private static bool IsDecrypt = false;
		private static bool ByLines = false;

		public FBase64() {
			InitializeComponent();
		}

		private void butOk_Click(object sender, EventArgs e) {
			if (!this.radioCrypt.Checked && !this.radioDecrypt.Checked) {
				MessageBox.Show ("Veuillez choisir une méthode");
				return;
			}	

			IsDecrypt = Options.Reverse = this.radioDecrypt.Checked;
			ByLines = Options.LinesByLines = this.chkByLines.Checked;
			
			Tag = Options;
		}

		private void FBase64_Load(object sender, EventArgs e) {
			if (IsDecrypt)
				this.radioDecrypt.Checked = true;
			else
				this.radioCrypt.Checked = true;

			this.chkByLines.Checked = ByLines;
		}

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			this.butOk = new System.Windows.Forms.Button();
			this.butCancel = new System.Windows.Forms.Button();
			this.chkByLines = new System.Windows.Forms.CheckBox();
			this.label3 = new System.Windows.Forms.Label();
			this.radioCrypt = new System.Windows.Forms.RadioButton();
			this.radioDecrypt = new System.Windows.Forms.RadioButton();
			this.SuspendLayout();
			// butOk
			this.butOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.butOk.Location = new System.Drawing.Point(138, 123);
			this.butOk.Name = "butOk";
			this.butOk.Size = new System.Drawing.Size(75, 23);
			this.butOk.TabIndex = 8;
			this.butOk.Text = "&Ok";
			this.butOk.UseVisualStyleBackColor = true;
			this.butOk.Click += new System.EventHandler(this.butOk_Click);
			// butCancel
			this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.butCancel.Location = new System.Drawing.Point(219, 123);
			this.butCancel.Name = "butCancel";
			this.butCancel.Size = new System.Drawing.Size(75, 23);
			this.butCancel.TabIndex = 9;
			this.butCancel.Text = "&Annuler";
			this.butCancel.UseVisualStyleBackColor = true;
			// chkByLines
			this.chkByLines.AutoSize = true;
			this.chkByLines.Location = new System.Drawing.Point(41, 100);
			this.chkByLines.Name = "chkIgnoreEmpty";
			this.chkByLines.Size = new System.Drawing.Size(245, 17);
			this.chkByLines.TabIndex = 2;
			this.chkByLines.Text = "Effectuer un cryptage/décryptage ligne-à-ligne";
			this.chkByLines.UseVisualStyleBackColor = true;
			// label3
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(14, 16);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(254, 13);
			this.label3.TabIndex = 6;
			this.label3.Text = "Pour crypter ou décrypter du texte en MIME base 64";
			// radioCrypt
			this.radioCrypt.AutoSize = true;
			this.radioCrypt.Location = new System.Drawing.Point(41, 42);
			this.radioCrypt.Name = "radioCrypt";
			this.radioCrypt.Size = new System.Drawing.Size(111, 17);
			this.radioCrypt.TabIndex = 10;
			this.radioCrypt.TabStop = true;
			this.radioCrypt.Text = "Crypter en base64";
			this.radioCrypt.UseVisualStyleBackColor = true;
			// radioDecrypt
			this.radioDecrypt.AutoSize = true;
			this.radioDecrypt.Location = new System.Drawing.Point(41, 65);
			this.radioDecrypt.Name = "radioDecrypt";
			this.radioDecrypt.Size = new System.Drawing.Size(135, 17);
			this.radioDecrypt.TabIndex = 11;
			this.radioDecrypt.TabStop = true;
			this.radioDecrypt.Text = "Décrypter de la base64";
			this.radioDecrypt.UseVisualStyleBackColor = true;
			// FBase64
			this.AcceptButton = this.butOk;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.butCancel;
			this.ClientSize = new System.Drawing.Size(306, 154);
			this.Controls.Add(this.radioDecrypt);
			this.Controls.Add(this.radioCrypt);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.chkByLines);
			this.Controls.Add(this.butCancel);
			this.Controls.Add(this.butOk);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FBase64";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.Text = "Crypter et décrypter en Base64";
			this.Load += new System.EventHandler(this.FBase64_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
