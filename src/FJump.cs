/*
 * Dialog that picks a jump target by line number or by character position, optionally counted from
 * the bottom. The caller sets MaxLine and MaxChar before showing it. Load bounds both number boxes
 * with these values and restores the previous choices from static fields. The radio handlers
 * enable only the box that matches the chosen mode, and Ok packs the result into an ActionOptions
 * placed in Tag.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace NotepadSharp {
	public class FJump : Form {
		private IContainer components = null;
		private Button butOk;
		private Button butCancel;
		private Label label3;
		private RadioButton radioLines;
		private RadioButton radioChar;
		private CheckBox chkFromBottom;
		private NumericUpDown txtLine;
		private NumericUpDown txtChar;
		private Label labLines;
		private Label labChar;
		public ActionOptions Options = new ActionOptions();

		private static int NumLine = 0;
		private static int NumChar = 0;
		private static bool IsChar = false;
		private static bool FromBottom = false;

		/// <summary>
		/// Upper bounds that the Load handler reads, so they must be set before the form loads;
		/// they also appear in the "/max" labels next to the boxes.
		/// </summary>
		public int MaxLine, MaxChar;

		public FJump() {
			InitializeComponent();
		}

		private void butOk_Click(object sender, EventArgs e) {
			if (!this.radioChar.Checked && !this.radioLines.Checked) {
				MessageBox.Show ("Vous devez choisir une méthode");
				return;
			}

			// type is "char" or "line". StartPosition holds the number from the matching box,
			// which ranges from 0 to its maximum.
			// Both numbers and the choices are also kept in static fields to preset the next opening.
			Options.type = (IsChar = this.radioChar.Checked) ? "char" : "line";
			NumChar = (int)this.txtChar.Value;
			NumLine = (int)this.txtLine.Value;
			Options.StartPosition = this.radioChar.Checked ? (int)this.txtChar.Value : (int)this.txtLine.Value;
			FromBottom = Options.Reverse = this.chkFromBottom.Checked;
			
			Tag = Options;
		}

		private void FJump_Load(object sender, EventArgs e) {
			if (IsChar)
				this.radioChar.Checked = true;
			else
				this.radioLines.Checked = true;

			// The maximums first: a value above the current Maximum (100 at first) throws.
			this.txtChar.Maximum = MaxChar;
			this.txtLine.Maximum = MaxLine;

			// Clamps a remembered number that the current document may no longer reach, e.g.
			// NumLine 50 with MaxLine 20 presets the line box to 20.
			this.txtChar.Value = Math.Min (NumChar, MaxChar);
			this.txtLine.Value = Math.Min (NumLine, MaxLine);

			this.labChar.Text = "/" + MaxChar;
			this.labLines.Text = "/" + MaxLine;

			this.chkFromBottom.Checked = FromBottom;
		}

		/// <summary>
		/// Makes the line box and its label the active pair and greys out the char pair;
		/// radioChar_CheckedChanged does the opposite.
		/// </summary>
		private void radioLines_CheckedChanged(object sender, EventArgs e) {
			this.txtLine.Enabled = this.labLines.Enabled = true;
			this.txtChar.Enabled = this.labChar.Enabled = false;
		}

		private void radioChar_CheckedChanged(object sender, EventArgs e) {
			this.txtLine.Enabled = this.labLines.Enabled = false;
			this.txtChar.Enabled = this.labChar.Enabled = true;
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
			this.label3 = new System.Windows.Forms.Label();
			this.radioLines = new System.Windows.Forms.RadioButton();
			this.radioChar = new System.Windows.Forms.RadioButton();
			this.chkFromBottom = new System.Windows.Forms.CheckBox();
			this.txtLine = new System.Windows.Forms.NumericUpDown();
			this.txtChar = new System.Windows.Forms.NumericUpDown();
			this.labLines = new System.Windows.Forms.Label();
			this.labChar = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.txtLine)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtChar)).BeginInit();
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
			// label3
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(14, 16);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(180, 13);
			this.label3.TabIndex = 6;
			this.label3.Text = "Sauter vers la ligne ou le caractère...";
			// radioLines
			this.radioLines.AutoSize = true;
			this.radioLines.Location = new System.Drawing.Point(41, 42);
			this.radioLines.Name = "radioLines";
			this.radioLines.Size = new System.Drawing.Size(108, 17);
			this.radioLines.TabIndex = 10;
			this.radioLines.TabStop = true;
			this.radioLines.Text = "Numéro de ligne :";
			this.radioLines.UseVisualStyleBackColor = true;
			this.radioLines.CheckedChanged += new System.EventHandler(this.radioLines_CheckedChanged);
			// radioChar
			this.radioChar.AutoSize = true;
			this.radioChar.Location = new System.Drawing.Point(41, 65);
			this.radioChar.Name = "radioChar";
			this.radioChar.Size = new System.Drawing.Size(131, 17);
			this.radioChar.TabIndex = 11;
			this.radioChar.TabStop = true;
			this.radioChar.Text = "Position du caractère :";
			this.radioChar.UseVisualStyleBackColor = true;
			this.radioChar.CheckedChanged += new System.EventHandler(this.radioChar_CheckedChanged);
			// chkFromBottom
			this.chkFromBottom.AutoSize = true;
			this.chkFromBottom.Location = new System.Drawing.Point(41, 100);
			this.chkFromBottom.Name = "chkFromBottom";
			this.chkFromBottom.Size = new System.Drawing.Size(85, 17);
			this.chkFromBottom.TabIndex = 2;
			this.chkFromBottom.Text = "Partir du bas";
			this.chkFromBottom.UseVisualStyleBackColor = true;
			// txtLine
			this.txtLine.Enabled = false;
			this.txtLine.Location = new System.Drawing.Point(174, 42);
			this.txtLine.Name = "txtLine";
			this.txtLine.Size = new System.Drawing.Size(75, 20);
			this.txtLine.TabIndex = 12;
			// txtChar
			this.txtChar.Enabled = false;
			this.txtChar.Location = new System.Drawing.Point(174, 65);
			this.txtChar.Name = "txtChar";
			this.txtChar.Size = new System.Drawing.Size(75, 20);
			this.txtChar.TabIndex = 13;
			// labLines
			this.labLines.AutoSize = true;
			this.labLines.Enabled = false;
			this.labLines.Location = new System.Drawing.Point(250, 46);
			this.labLines.Name = "labLines";
			this.labLines.Size = new System.Drawing.Size(18, 13);
			this.labLines.TabIndex = 14;
			this.labLines.Text = "/0";
			// labChar
			this.labChar.AutoSize = true;
			this.labChar.Enabled = false;
			this.labChar.Location = new System.Drawing.Point(250, 69);
			this.labChar.Name = "labChar";
			this.labChar.Size = new System.Drawing.Size(18, 13);
			this.labChar.TabIndex = 15;
			this.labChar.Text = "/0";
			// FJump
			this.AcceptButton = this.butOk;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.butCancel;
			this.ClientSize = new System.Drawing.Size(306, 154);
			this.Controls.Add(this.labChar);
			this.Controls.Add(this.labLines);
			this.Controls.Add(this.txtChar);
			this.Controls.Add(this.txtLine);
			this.Controls.Add(this.radioChar);
			this.Controls.Add(this.radioLines);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.chkFromBottom);
			this.Controls.Add(this.butCancel);
			this.Controls.Add(this.butOk);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FJump";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.Text = "Aller à la ligne";
			this.Load += new System.EventHandler(this.FJump_Load);
			((System.ComponentModel.ISupportInitialize)(this.txtLine)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtChar)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
