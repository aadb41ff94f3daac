/*
 * Search-and-replace dialog. Load fills both combo boxes from static histories and restores the
 * last texts and flags. The Ok handler checks the input, copies each setting into an ActionOptions
 * put in Tag, stores the settings back into the statics and appends new texts to the histories.
 * The "all" button reuses that handler and then clears OnlyOne, and the replace checkbox switches
 * the replace box and the button captions between search and replace wording.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace NotepadSharp {
	public class FSearch : Form {
		private IContainer components = null;
		private Button butOk;
		private Button butCancel;
		private Label label3;
		private CheckBox chkFromBottom;
		private CheckBox chkReplace;
		private CheckBox chkDoItForAll;
		private CheckBox chkIgnoreCase;
		private GroupBox groupBox1;
		private Label label1;
		private ComboBox cmbSearch;
		private CheckBox chkIsRegex;
		private ComboBox cmbReplace;
		private Label labReplace;
		private GroupBox groupBox2;
		private Button butOkAll;
        /// <summary>
        /// Set by the caller before the form loads; only then is the in-selection checkbox enabled.
        /// </summary>
        public bool HasSelection;
        private CheckBox chkInSelection;
		public ActionOptions Options = new ActionOptions();

		private static bool IsReplacement = false;
		private static bool FromBottom = false;
		private static bool IgnoreCase = false;
		private static bool IsRegex = false;
		private static bool InSelection = false;
        private static bool AllFiles = false;

		/// <summary>
		/// Search and replacement histories shared by every instance, kept without duplicates and
		/// offered as combo items on each opening.
		/// </summary>
		private static List <string> Search = new List<string> ();
		private static List <string> Replace = new List<string> ();

		private static string LastSearch = "";
		private static string LastReplace = "";

		public FSearch (bool isReplacement) {
			InitializeComponent ();
			IsReplacement = isReplacement;
		}

		private void butOk_Click(object sender, EventArgs e) {
			if (this.cmbSearch.Text == "") {
				MessageBox.Show ("Veuillez saisir un filtre de recherche");
				// The clicked button has already handed its OK result to the form before this
				// handler runs, so resetting it to None keeps the dialog open.
				this.DialogResult = System.Windows.Forms.DialogResult.None;
				return;
			}

			LastSearch = Options.before = this.cmbSearch.Text;
			AllFiles = Options.DoItForAllFiles = this.chkDoItForAll.Checked;
			IsRegex = Options.PatternIsRegex = this.chkIsRegex.Checked;
			IgnoreCase = Options.IgnoreCase = this.chkIgnoreCase.Checked;
			FromBottom = Options.Reverse = this.chkFromBottom.Checked;
			InSelection = Options.InSelectionOnly = this.chkInSelection.Checked;
			Options.OnlyOne = true;
			
			// When replace is unchecked, after is set to null, while a checked replace with an
			// empty box sends an empty string.
			if (this.chkReplace.Checked) {
				LastReplace = Options.after = this.cmbReplace.Text;

				if (Options.after == Options.before) {
					MessageBox.Show ("Votre filtre de remplacement est identique à votre filtre de recherche. Ceci est inutile.");
					this.DialogResult = System.Windows.Forms.DialogResult.None;
					return;
				}

				// Only a typed text is added: a picked item is already in the history, and an
				// empty replacement is not stored.
				if (this.cmbReplace.SelectedItem == null && this.cmbReplace.Text != "" && !Replace.Contains(this.cmbReplace.Text)) {
					Replace.Add (this.cmbReplace.Text);
				}
			} else
				Options.after = null;
			
			if (!Search.Contains(this.cmbSearch.Text)) {
				Search.Add (this.cmbSearch.Text);
			}
			Tag = Options;
		}

		private void butOkAll_Click (object sender, EventArgs e) {
			this.butOk_Click(null, null);
			// Runs after butOk_Click so that it overrides the true that handler set; a rejected
			// input still keeps the dialog open through the None result.
			Options.OnlyOne = false;
		}

		private void FSearch_Load(object sender, EventArgs e) {
			if (HasSelection) {
				chkInSelection.Enabled = true;
			}

			cmbSearch.Select ();

			cmbSearch.Items.AddRange (Search.ToArray ());
			cmbReplace.Items.AddRange (Replace.ToArray ());

			// Ticking chkReplace raises its CheckedChanged handler, which enables the replace box
			// and sets the replace captions.
			if (IsReplacement) {
				chkReplace.Checked = true;
				if (LastReplace != null && LastReplace != "")
					cmbReplace.SelectedIndex = cmbReplace.Items.IndexOf (LastReplace);
			}

			// IndexOf gives -1 when the text is not in the list, e.g. a search rejected before it
			// was stored, and an index of -1 clears the selection.
			if (LastSearch != "")
				cmbSearch.SelectedIndex = cmbSearch.Items.IndexOf (LastSearch);
			
			chkFromBottom.Checked = FromBottom;
			chkIgnoreCase.Checked = IgnoreCase;
			chkIsRegex.Checked = IsRegex;
			chkDoItForAll.Checked = AllFiles;
		}

		private void chkReplace_CheckedChanged(object sender, EventArgs e) {
			IsReplacement = chkReplace.Checked;

			if (IsReplacement) {
				labReplace.Enabled = cmbReplace.Enabled = true;
				butOk.Text = "&Remplacer suivant";
				butOkAll.Text = "Remplacer &tout";
			} else {
				labReplace.Enabled = cmbReplace.Enabled = false;
				butOk.Text = "&Rechercher suivant";
				butOkAll.Text = "Rechercher &tout";
			}	
		}

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			butOk = new Button();
			butCancel = new Button();
			label3 = new Label();
			chkFromBottom = new CheckBox();
			chkReplace = new CheckBox();
			chkDoItForAll = new CheckBox();
			chkIgnoreCase = new CheckBox();
			groupBox1 = new GroupBox();
			label1 = new Label();
			cmbSearch = new ComboBox();
			chkIsRegex = new CheckBox();
			cmbReplace = new ComboBox();
			labReplace = new Label();
			groupBox2 = new GroupBox();
			butOkAll = new Button();
			chkInSelection = new System.Windows.Forms.CheckBox();
			groupBox1.SuspendLayout();
			groupBox2.SuspendLayout();
			base.SuspendLayout();
			this.butOk.DialogResult = DialogResult.OK;
			this.butOk.Location = new Point(192, 272);
			this.butOk.Name = "butOk";
			this.butOk.Size = new Size(115, 23);
			this.butOk.TabIndex = 9;
			this.butOk.Text = "&Rechercher suivant";
			this.butOk.UseVisualStyleBackColor = true;
			this.butOk.Click += this.butOk_Click;
			this.butCancel.DialogResult = DialogResult.Cancel;
			this.butCancel.Location = new Point(313, 272);
			this.butCancel.Name = "butCancel";
			this.butCancel.Size = new Size(75, 23);
			this.butCancel.TabIndex = 10;
			this.butCancel.Text = "&Annuler";
			this.butCancel.UseVisualStyleBackColor = true;
			this.label3.AutoSize = true;
			this.label3.Location = new Point(14, 16);
			this.label3.Name = "label3";
			this.label3.Size = new Size(177, 13);
			this.label3.TabIndex = 6;
			this.label3.Text = "Rechercher ou remplacer du texte...";
			this.chkFromBottom.AutoSize = true;
			this.chkFromBottom.Location = new Point(18, 74);
			this.chkFromBottom.Name = "chkFromBottom";
			this.chkFromBottom.Size = new Size(85, 17);
			this.chkFromBottom.TabIndex = 2;
			this.chkFromBottom.Text = "Partir du bas";
			this.chkFromBottom.UseVisualStyleBackColor = true;
			this.chkReplace.AutoSize = true;
			this.chkReplace.Location = new Point(6, 0);
			this.chkReplace.Name = "chkReplace";
			this.chkReplace.Size = new Size(120, 17);
			this.chkReplace.TabIndex = 5;
			this.chkReplace.Text = "Et le remplacer par :";
			this.chkReplace.UseVisualStyleBackColor = true;
			this.chkReplace.CheckedChanged += this.chkReplace_CheckedChanged;
			this.chkDoItForAll.AutoSize = true;
			this.chkDoItForAll.Location = new Point(53, 242);
			this.chkDoItForAll.Name = "chkDoItForAll";
			this.chkDoItForAll.Size = new Size(201, 17);
			this.chkDoItForAll.TabIndex = 7;
			this.chkDoItForAll.Text = "Le faire dans tous les onglets ouverts";
			this.chkDoItForAll.UseVisualStyleBackColor = true;
			this.chkIgnoreCase.AutoSize = true;
			this.chkIgnoreCase.Location = new Point(109, 74);
			this.chkIgnoreCase.Name = "chkIgnoreCase";
			this.chkIgnoreCase.Size = new Size(96, 17);
			this.chkIgnoreCase.TabIndex = 3;
			this.chkIgnoreCase.Text = "Ignorer la case";
			this.chkIgnoreCase.UseVisualStyleBackColor = true;
			this.groupBox1.Controls.Add(this.chkInSelection);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.cmbSearch);
			this.groupBox1.Controls.Add(this.chkIsRegex);
			this.groupBox1.Controls.Add(this.chkFromBottom);
			this.groupBox1.Controls.Add(this.chkIgnoreCase);
			this.groupBox1.Location = new Point(53, 42);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new Size(314, 100);
			this.groupBox1.TabIndex = 14;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Rechercher du texte";
			this.label1.AutoSize = true;
			this.label1.Location = new Point(15, 27);
			this.label1.Name = "label1";
			this.label1.Size = new Size(69, 13);
			this.label1.TabIndex = 16;
			this.label1.Text = "Rechercher :";
			this.cmbSearch.FormattingEnabled = true;
			this.cmbSearch.Location = new Point(90, 24);
			this.cmbSearch.Name = "cmbSearch";
			this.cmbSearch.Size = new Size(218, 21);
			this.cmbSearch.TabIndex = 1;
			this.chkIsRegex.AutoSize = true;
			this.chkIsRegex.Location = new Point(211, 74);
			this.chkIsRegex.Name = "chkIsRegex";
			this.chkIsRegex.Size = new Size(64, 17);
			this.chkIsRegex.TabIndex = 4;
			this.chkIsRegex.Text = "RegExp";
			this.chkIsRegex.UseVisualStyleBackColor = true;
			this.cmbReplace.Enabled = false;
			this.cmbReplace.FormattingEnabled = true;
			this.cmbReplace.Location = new Point(89, 28);
			this.cmbReplace.Name = "cmbReplace";
			this.cmbReplace.Size = new Size(218, 21);
			this.cmbReplace.TabIndex = 6;
			this.labReplace.AutoSize = true;
			this.labReplace.Enabled = false;
			this.labReplace.Location = new Point(14, 31);
			this.labReplace.Name = "labReplace";
			this.labReplace.Size = new Size(64, 13);
			this.labReplace.TabIndex = 16;
			this.labReplace.Text = "Remplacer :";
			this.groupBox2.Controls.Add(this.labReplace);
			this.groupBox2.Controls.Add(this.cmbReplace);
			this.groupBox2.Controls.Add(this.chkReplace);
			this.groupBox2.Location = new Point(54, 163);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new Size(313, 59);
			this.groupBox2.TabIndex = 17;
			this.groupBox2.TabStop = false;
			this.butOkAll.DialogResult = DialogResult.OK;
			this.butOkAll.Location = new Point(89, 272);
			this.butOkAll.Name = "butOkAll";
			this.butOkAll.Size = new Size(97, 23);
			this.butOkAll.TabIndex = 8;
			this.butOkAll.Text = "Rechercher &tout";
			this.butOkAll.UseVisualStyleBackColor = true;
			this.butOkAll.Click += this.butOkAll_Click;
			this.chkInSelection.AutoSize = true;
			this.chkInSelection.Enabled = false;
			this.chkInSelection.Location = new Point(18, 51);
			this.chkInSelection.Name = "chkInSelection";
			this.chkInSelection.Size = new Size(222, 17);
			this.chkInSelection.TabIndex = 17;
			this.chkInSelection.Text = "Rechercher dans la sélection uniquement";
			this.chkInSelection.UseVisualStyleBackColor = true;
			this.AcceptButton = this.butOk;
			base.AutoScaleDimensions = new SizeF(6f, 13f);
			base.AutoScaleMode = AutoScaleMode.Font;
			this.CancelButton = this.butCancel;
			base.ClientSize = new Size(400, 307);
			base.Controls.Add(this.butOkAll);
			base.Controls.Add(this.groupBox2);
			base.Controls.Add(this.groupBox1);
			base.Controls.Add(this.chkDoItForAll);
			base.Controls.Add(this.label3);
			base.Controls.Add(this.butCancel);
			base.Controls.Add(this.butOk);
			base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "FSearch";
			base.ShowIcon = false;
			base.ShowInTaskbar = false;
			this.Text = "Rechercher ou remplacer";
			base.Load += this.FSearch_Load;
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
