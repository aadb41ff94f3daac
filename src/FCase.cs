/*
 * Shows a dialog where one case transformation is picked and returned as a string key in
 * Options.CaseOptions and Tag. Three scope radios (lines, sentences, words) sit directly on the
 * form, so WinForms keeps them mutually exclusive. Each scope's sub-options sit in their own
 * panel, which makes every panel a separate radio group. The CheckedChanged handlers link these
 * groups: selecting a sub-option checks its scope radio, and a scope radio becoming checked clears
 * the sub-options of the other two panels. OK then maps the checked sub-option to its key, or
 * keeps the dialog open if none is checked.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace NotepadSharp
{
    public class FCase : System.Windows.Forms.Form
    {
        /// <summary>
        /// Key of the chosen transformation; static, but rebuilt from scratch on each OK click.
        /// </summary>
        private static string CaseType;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button butOk;
        private System.Windows.Forms.Button butCancel;
        private System.Windows.Forms.RadioButton chkForLines;
        private System.Windows.Forms.RadioButton chkAllUp;
        private System.Windows.Forms.RadioButton chkAllLower;
        private System.Windows.Forms.RadioButton chkLinesFirstForced;
        private System.Windows.Forms.RadioButton chkLinesFirstOnly;
        private System.Windows.Forms.RadioButton chkAllReverse;
        private System.Windows.Forms.RadioButton chkForSentences;
        private System.Windows.Forms.RadioButton chkSentenceFirstForced;
        private System.Windows.Forms.RadioButton chkForWords;
        private System.Windows.Forms.RadioButton chkWordsFirstForced;
        private System.Windows.Forms.RadioButton chkWordsFirstOnly;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;

        public ActionOptions Options = new ActionOptions();
        public FCase()
        {
            InitializeComponent();
        }

        private void butOk_Click(object sender, EventArgs e)
        {
            CaseType = "";

            // Later tests overwrite earlier ones, so if several boxes were checked the last match
            // would win; for example, chkAllUp alone gives "upper".
            if (chkAllLower.Checked) { CaseType = "lower"; }
            if (chkAllReverse.Checked) { CaseType = "reverse"; }
            if (chkAllUp.Checked) { CaseType = "upper"; }
            if (chkLinesFirstForced.Checked) { CaseType = "LinesFirstForced"; }
            if (chkLinesFirstOnly.Checked) { CaseType = "LinesFirstOnly"; }
            if (chkSentenceFirstForced.Checked) { CaseType = "SentencesFirstForced"; }
            if (chkWordsFirstForced.Checked) { CaseType = "WordsFirstForced"; }
            if (chkWordsFirstOnly.Checked) { CaseType = "WordsFirstOnly"; }

            // Still empty when no sub-option is checked, for instance when only a scope radio was
            // selected.
            if (CaseType == "") {
                MessageBox.Show("Vous devez choisir un type précis d'action à appliquer");
                // butOk's DialogResult.OK is assigned to the form before Click runs, so resetting
                // it to None here is what stops the dialog from closing.
                DialogResult = DialogResult.None;
                return;
            }            
            Options.CaseOptions = CaseType;
            Tag = Options;
        }

        private void FCase_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Needed because these five radios live in panel1, outside the scope radios' group, so
        /// WinForms does not clear them when another scope is chosen.
        /// </summary>
        private void UncheckLines()
        {
            chkAllLower.Checked = chkAllReverse.Checked = chkAllUp.Checked = chkLinesFirstForced.Checked = chkLinesFirstOnly.Checked = false;
        }

        private void UncheckSentences()
        {
            chkSentenceFirstForced.Checked = false;
        }

        private void UncheckWords()
        {
            chkWordsFirstForced.Checked = chkWordsFirstOnly.Checked = false;
        }

        /// <summary>
        /// The Checked guard ignores the event raised when this radio is being unchecked.
        /// </summary>
        private void chkForLines_CheckedChanged(object sender, EventArgs e)
        {
            if ((sender as RadioButton).Checked) {
                UncheckSentences();
                UncheckWords();
            }
        }

        private void chkForSentences_CheckedChanged(object sender, EventArgs e)
        {
            if ((sender as RadioButton).Checked) {
                UncheckLines();
                UncheckWords();
            }
        }

        private void chkForWords_CheckedChanged(object sender, EventArgs e)
        {
            if ((sender as RadioButton).Checked) {
                UncheckLines();
                UncheckSentences();
            }
        }

        /// <summary>
        /// Trace: clicking chkAllUp checks chkForLines; if it was not already checked,
        /// chkForLines_CheckedChanged then clears the sentence and word panels. chkForSentences and
        /// chkForWords are unchecked automatically because they share the form as siblings.
        /// </summary>
        private void chkAllUp_CheckedChanged(object sender, EventArgs e)
        {
            if ((sender as RadioButton).Checked) {
                chkForLines.Checked = true;
            }
        }

        private void chkAllLower_CheckedChanged(object sender, EventArgs e)
        {
            if ((sender as RadioButton).Checked) {
                chkForLines.Checked = true;
            }
        }

        private void chkLinesFirstForced_CheckedChanged(object sender, EventArgs e)
        {
            if ((sender as RadioButton).Checked) {
                chkForLines.Checked = true;
            }
        }

        private void chkLinesFirstOnly_CheckedChanged(object sender, EventArgs e)
        {
            if ((sender as RadioButton).Checked) {
                chkForLines.Checked = true;
            }
        }

        private void chkAllReverse_CheckedChanged(object sender, EventArgs e)
        {
            if ((sender as RadioButton).Checked) {
                chkForLines.Checked = true;
            }
        }

        /// <summary>
        /// Same pattern for the lone sentence option: its scope radio becoming checked clears the
        /// line and word panels.
        /// </summary>
        private void chkSentenceForced_CheckedChanged(object sender, EventArgs e)
        {
            if ((sender as RadioButton).Checked) {
                chkForSentences.Checked = true;
            }
        }

        private void chkWordsFirstForced_CheckedChanged(object sender, EventArgs e)
        {
            if ((sender as RadioButton).Checked) {
                chkForWords.Checked = true;
            }
        }

        private void chkWordsFirstOnly_CheckedChanged(object sender, EventArgs e)
        {
            if ((sender as RadioButton).Checked) {
                chkForWords.Checked = true;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.butOk = new System.Windows.Forms.Button();
            this.butCancel = new System.Windows.Forms.Button();
            this.chkForLines = new System.Windows.Forms.RadioButton();
            this.chkAllUp = new System.Windows.Forms.RadioButton();
            this.chkAllLower = new System.Windows.Forms.RadioButton();
            this.chkLinesFirstForced = new System.Windows.Forms.RadioButton();
            this.chkLinesFirstOnly = new System.Windows.Forms.RadioButton();
            this.chkAllReverse = new System.Windows.Forms.RadioButton();
            this.chkForSentences = new System.Windows.Forms.RadioButton();
            this.chkSentenceFirstForced = new System.Windows.Forms.RadioButton();
            this.chkForWords = new System.Windows.Forms.RadioButton();
            this.chkWordsFirstForced = new System.Windows.Forms.RadioButton();
            this.chkWordsFirstOnly = new System.Windows.Forms.RadioButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // butOk
            // 
            this.butOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.butOk.Location = new System.Drawing.Point(310, 278);
            this.butOk.Name = "butOk";
            this.butOk.Size = new System.Drawing.Size(75, 23);
            this.butOk.TabIndex = 3;
            this.butOk.Text = "&Ok";
            this.butOk.UseVisualStyleBackColor = true;
            this.butOk.Click += new System.EventHandler(this.butOk_Click);
            // 
            // butCancel
            // 
            this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.butCancel.Location = new System.Drawing.Point(391, 278);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new System.Drawing.Size(75, 23);
            this.butCancel.TabIndex = 4;
            this.butCancel.Text = "&Annuler";
            this.butCancel.UseVisualStyleBackColor = true;
            // 
            // chkForLines
            // 
            this.chkForLines.AutoSize = true;
            this.chkForLines.Location = new System.Drawing.Point(12, 12);
            this.chkForLines.Name = "chkForLines";
            this.chkForLines.Size = new System.Drawing.Size(125, 17);
            this.chkForLines.TabIndex = 1;
            this.chkForLines.TabStop = true;
            this.chkForLines.Text = "Pour chaque lignes...";
            this.chkForLines.UseVisualStyleBackColor = true;
            this.chkForLines.CheckedChanged += new System.EventHandler(this.chkForLines_CheckedChanged);
            // 
            // chkAllUp
            // 
            this.chkAllUp.AutoSize = true;
            this.chkAllUp.Location = new System.Drawing.Point(3, 3);
            this.chkAllUp.Name = "chkAllUp";
            this.chkAllUp.Size = new System.Drawing.Size(141, 17);
            this.chkAllUp.TabIndex = 6;
            this.chkAllUp.TabStop = true;
            this.chkAllUp.Text = "Mettre tout en majuscule";
            this.chkAllUp.UseVisualStyleBackColor = true;
            this.chkAllUp.CheckedChanged += new System.EventHandler(this.chkAllUp_CheckedChanged);
            // 
            // chkAllLower
            // 
            this.chkAllLower.AutoSize = true;
            this.chkAllLower.Location = new System.Drawing.Point(3, 26);
            this.chkAllLower.Name = "chkAllLower";
            this.chkAllLower.Size = new System.Drawing.Size(141, 17);
            this.chkAllLower.TabIndex = 6;
            this.chkAllLower.TabStop = true;
            this.chkAllLower.Text = "Mettre tout en minuscule";
            this.chkAllLower.UseVisualStyleBackColor = true;
            this.chkAllLower.CheckedChanged += new System.EventHandler(this.chkAllLower_CheckedChanged);
            // 
            // chkLinesFirstForced
            // 
            this.chkLinesFirstForced.AutoSize = true;
            this.chkLinesFirstForced.Location = new System.Drawing.Point(3, 49);
            this.chkLinesFirstForced.Name = "chkLinesFirstForced";
            this.chkLinesFirstForced.Size = new System.Drawing.Size(356, 17);
            this.chkLinesFirstForced.TabIndex = 6;
            this.chkLinesFirstForced.TabStop = true;
            this.chkLinesFirstForced.Text = "Mettre la première lettre de chaque lignes en majuscule, laisser le reste";
            this.chkLinesFirstForced.UseVisualStyleBackColor = true;
            this.chkLinesFirstForced.CheckedChanged += new System.EventHandler(this.chkLinesFirstForced_CheckedChanged);
            // 
            // chkLinesFirstOnly
            // 
            this.chkLinesFirstOnly.AutoSize = true;
            this.chkLinesFirstOnly.Location = new System.Drawing.Point(3, 72);
            this.chkLinesFirstOnly.Name = "chkLinesFirstOnly";
            this.chkLinesFirstOnly.Size = new System.Drawing.Size(419, 17);
            this.chkLinesFirstOnly.TabIndex = 6;
            this.chkLinesFirstOnly.TabStop = true;
            this.chkLinesFirstOnly.Text = "Mettre la première lettre de chaque lignes en majuscule, forcer le reste en minus" +
                "cule";
            this.chkLinesFirstOnly.UseVisualStyleBackColor = true;
            this.chkLinesFirstOnly.CheckedChanged += new System.EventHandler(this.chkLinesFirstOnly_CheckedChanged);
            // 
            // chkAllReverse
            // 
            this.chkAllReverse.AutoSize = true;
            this.chkAllReverse.Location = new System.Drawing.Point(3, 95);
            this.chkAllReverse.Name = "chkAllReverse";
            this.chkAllReverse.Size = new System.Drawing.Size(191, 17);
            this.chkAllReverse.TabIndex = 6;
            this.chkAllReverse.TabStop = true;
            this.chkAllReverse.Text = "Inverser les majuscules/minuscules";
            this.chkAllReverse.UseVisualStyleBackColor = true;
            this.chkAllReverse.CheckedChanged += new System.EventHandler(this.chkAllReverse_CheckedChanged);
            // 
            // chkForSentences
            // 
            this.chkForSentences.AutoSize = true;
            this.chkForSentences.Location = new System.Drawing.Point(12, 152);
            this.chkForSentences.Name = "chkForSentences";
            this.chkForSentences.Size = new System.Drawing.Size(135, 17);
            this.chkForSentences.TabIndex = 5;
            this.chkForSentences.TabStop = true;
            this.chkForSentences.Text = "Pour chaque phrases...";
            this.chkForSentences.UseVisualStyleBackColor = true;
            this.chkForSentences.CheckedChanged += new System.EventHandler(this.chkForSentences_CheckedChanged);
            // 
            // chkSentenceFirstForced
            // 
            this.chkSentenceFirstForced.AutoSize = true;
            this.chkSentenceFirstForced.Location = new System.Drawing.Point(3, 3);
            this.chkSentenceFirstForced.Name = "chkSentenceForced";
            this.chkSentenceFirstForced.Size = new System.Drawing.Size(366, 17);
            this.chkSentenceFirstForced.TabIndex = 6;
            this.chkSentenceFirstForced.TabStop = true;
            this.chkSentenceFirstForced.Text = "Mettre la première lettre de chaque phrases en majuscule, laisser le reste";
            this.chkSentenceFirstForced.UseVisualStyleBackColor = true;
            this.chkSentenceFirstForced.CheckedChanged += new System.EventHandler(this.chkSentenceForced_CheckedChanged);
            // 
            // chkForWords
            // 
            this.chkForWords.AutoSize = true;
            this.chkForWords.Location = new System.Drawing.Point(12, 205);
            this.chkForWords.Name = "chkForWords";
            this.chkForWords.Size = new System.Drawing.Size(120, 17);
            this.chkForWords.TabIndex = 5;
            this.chkForWords.TabStop = true;
            this.chkForWords.Text = "Pour chaque mots...";
            this.chkForWords.UseVisualStyleBackColor = true;
            this.chkForWords.CheckedChanged += new System.EventHandler(this.chkForWords_CheckedChanged);
            // 
            // chkWordsFirstForced
            // 
            this.chkWordsFirstForced.AutoSize = true;
            this.chkWordsFirstForced.Location = new System.Drawing.Point(3, 3);
            this.chkWordsFirstForced.Name = "chkWordsFirstForced";
            this.chkWordsFirstForced.Size = new System.Drawing.Size(351, 17);
            this.chkWordsFirstForced.TabIndex = 6;
            this.chkWordsFirstForced.TabStop = true;
            this.chkWordsFirstForced.Text = "Mettre la première lettre de chaque mots en majuscule, laisser le reste";
            this.chkWordsFirstForced.UseVisualStyleBackColor = true;
            this.chkWordsFirstForced.CheckedChanged += new System.EventHandler(this.chkWordsFirstForced_CheckedChanged);
            // 
            // chkWordsFirstOnly
            // 
            this.chkWordsFirstOnly.AutoSize = true;
            this.chkWordsFirstOnly.Location = new System.Drawing.Point(3, 26);
            this.chkWordsFirstOnly.Name = "chkWordsFirstOnly";
            this.chkWordsFirstOnly.Size = new System.Drawing.Size(414, 17);
            this.chkWordsFirstOnly.TabIndex = 6;
            this.chkWordsFirstOnly.TabStop = true;
            this.chkWordsFirstOnly.Text = "Mettre la première lettre de chaque mots en majuscule, forcer le reste en minuscu" +
                "le";
            this.chkWordsFirstOnly.UseVisualStyleBackColor = true;
            this.chkWordsFirstOnly.CheckedChanged += new System.EventHandler(this.chkWordsFirstOnly_CheckedChanged);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.chkAllUp);
            this.panel1.Controls.Add(this.chkAllLower);
            this.panel1.Controls.Add(this.chkLinesFirstOnly);
            this.panel1.Controls.Add(this.chkAllReverse);
            this.panel1.Controls.Add(this.chkLinesFirstForced);
            this.panel1.Location = new System.Drawing.Point(52, 29);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(433, 117);
            this.panel1.TabIndex = 7;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.chkSentenceFirstForced);
            this.panel2.Location = new System.Drawing.Point(52, 170);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(433, 29);
            this.panel2.TabIndex = 8;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.chkWordsFirstForced);
            this.panel3.Controls.Add(this.chkWordsFirstOnly);
            this.panel3.Location = new System.Drawing.Point(52, 223);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(433, 50);
            this.panel3.TabIndex = 9;
            // 
            // FCase
            // 
            this.AcceptButton = this.butOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.butCancel;
            this.ClientSize = new System.Drawing.Size(488, 309);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.chkForWords);
            this.Controls.Add(this.chkForSentences);
            this.Controls.Add(this.chkForLines);
            this.Controls.Add(this.butCancel);
            this.Controls.Add(this.butOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FCase";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Modifier la case";
            this.Load += new System.EventHandler(this.FCase_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
