/*
 * Shows a fixed dialog of checkboxes that choose how lines are cleaned of blanks, and returns the
 * choices in an ActionOptions. On Load the boxes are set from static fields, so the last confirmed
 * choices reappear in every new instance. The OK handler writes each box into both the static
 * field and Options, then stores Options in Tag. Cancel skips that handler, so the statics and
 * Options stay unchanged.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace NotepadSharp
{
    public class FBlanks : System.Windows.Forms.Form
    {
        /// <summary>
        /// Static, so these values outlive each form instance; the initial values apply only until
        /// the first OK.
        /// </summary>
        private static bool TrimLeft=true, TrimRight=true, Superflu=true, Tab=true, Accent=false, Empty=false, Comment=false;
       
       

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button butOk;
        private System.Windows.Forms.Button butCancel;
        private System.Windows.Forms.CheckBox chkRemoveEmptyLines;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox chkTrimLeft;
        private System.Windows.Forms.CheckBox chkTrimRight;
        private System.Windows.Forms.CheckBox chkTrimTab;
        private System.Windows.Forms.CheckBox chkReplaceAccents;
        private System.Windows.Forms.CheckBox chkRemoveComments;

        public ActionOptions Options = new ActionOptions();

        private System.Windows.Forms.CheckBox chkRemoveSuperflu;
        public FBlanks()
        {
            InitializeComponent();
        }

        private void butOk_Click(object sender, EventArgs e)
        {
            // The chained assignment sets the Options property first, then sets the static field
            // to the same value.
            TrimLeft = Options.Left = chkTrimLeft.Checked;
            TrimRight = Options.Right = chkTrimRight.Checked;
            Tab = Options.Tabs = chkTrimTab.Checked;
            Superflu = Options.IgnoreSpaces = chkRemoveSuperflu.Checked;
            Accent = Options.IgnoreAccents = chkReplaceAccents.Checked;
            Empty = Options.IgnoreEmptyLines = chkRemoveEmptyLines.Checked;
            Comment = Options.IgnoreComments = chkRemoveComments.Checked;
            // Tag holds the same Options instance, for callers that read the result from Tag.
            Tag = Options;
        }

        private void FBlanks_Load(object sender, EventArgs e)
        {
            chkTrimLeft.Checked = TrimLeft;
            chkTrimRight.Checked = TrimRight;
            chkTrimTab.Checked = Tab;
            chkRemoveSuperflu.Checked = Superflu;
            chkReplaceAccents.Checked = Accent;
            chkRemoveEmptyLines.Checked = Empty;
            chkRemoveComments.Checked = Comment;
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
            this.chkRemoveEmptyLines = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.chkTrimLeft = new System.Windows.Forms.CheckBox();
            this.chkTrimRight = new System.Windows.Forms.CheckBox();
            this.chkTrimTab = new System.Windows.Forms.CheckBox();
            this.chkReplaceAccents = new System.Windows.Forms.CheckBox();
            this.chkRemoveComments = new System.Windows.Forms.CheckBox();
            this.chkRemoveSuperflu = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // butOk
            // 
            this.butOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.butOk.Location = new System.Drawing.Point(106, 223);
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
            this.butCancel.Location = new System.Drawing.Point(187, 223);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new System.Drawing.Size(75, 23);
            this.butCancel.TabIndex = 4;
            this.butCancel.Text = "&Annuler";
            this.butCancel.UseVisualStyleBackColor = true;
            // 
            // chkRemoveEmptyLines
            // 
            this.chkRemoveEmptyLines.AutoSize = true;
            this.chkRemoveEmptyLines.Location = new System.Drawing.Point(40, 157);
            this.chkRemoveEmptyLines.Name = "chkRemoveEmptyLines";
            this.chkRemoveEmptyLines.Size = new System.Drawing.Size(147, 17);
            this.chkRemoveEmptyLines.TabIndex = 2;
            this.chkRemoveEmptyLines.Text = "Supprimer les lignes vides";
            this.chkRemoveEmptyLines.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(14, 16);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(112, 13);
            this.label3.TabIndex = 6;
            this.label3.Text = "Pour chaques lignes...";
            // 
            // chkTrimLeft
            // 
            this.chkTrimLeft.AutoSize = true;
            this.chkTrimLeft.Location = new System.Drawing.Point(40, 42);
            this.chkTrimLeft.Name = "chkTrimLeft";
            this.chkTrimLeft.Size = new System.Drawing.Size(209, 17);
            this.chkTrimLeft.TabIndex = 7;
            this.chkTrimLeft.Text = "Supprimer les blancs en début de texte";
            this.chkTrimLeft.UseVisualStyleBackColor = true;
            // 
            // chkTrimRight
            // 
            this.chkTrimRight.AutoSize = true;
            this.chkTrimRight.Location = new System.Drawing.Point(40, 65);
            this.chkTrimRight.Name = "chkTrimRight";
            this.chkTrimRight.Size = new System.Drawing.Size(193, 17);
            this.chkTrimRight.TabIndex = 8;
            this.chkTrimRight.Text = "Supprimer les blancs en fin de texte";
            this.chkTrimRight.UseVisualStyleBackColor = true;
            // 
            // chkTrimTab
            // 
            this.chkTrimTab.AutoSize = true;
            this.chkTrimTab.Location = new System.Drawing.Point(40, 111);
            this.chkTrimTab.Name = "chkTrimTab";
            this.chkTrimTab.Size = new System.Drawing.Size(237, 17);
            this.chkTrimTab.TabIndex = 9;
            this.chkTrimTab.Text = "Considérer les tabulations comme des blancs";
            this.chkTrimTab.UseVisualStyleBackColor = true;
            // 
            // chkReplaceAccents
            // 
            this.chkReplaceAccents.AutoSize = true;
            this.chkReplaceAccents.Location = new System.Drawing.Point(40, 134);
            this.chkReplaceAccents.Name = "chkReplaceAccents";
            this.chkReplaceAccents.Size = new System.Drawing.Size(134, 17);
            this.chkReplaceAccents.TabIndex = 10;
            this.chkReplaceAccents.Text = "Remplacer les accents";
            this.chkReplaceAccents.UseVisualStyleBackColor = true;
            // 
            // chkRemoveComments
            // 
            this.chkRemoveComments.AutoSize = true;
            this.chkRemoveComments.Location = new System.Drawing.Point(40, 180);
            this.chkRemoveComments.Name = "chkRemoveComments";
            this.chkRemoveComments.Size = new System.Drawing.Size(202, 17);
            this.chkRemoveComments.TabIndex = 11;
            this.chkRemoveComments.Text = "Supprimer les lignes de commentaires";
            this.chkRemoveComments.UseVisualStyleBackColor = true;
            // 
            // chkRemoveSuperflu
            // 
            this.chkRemoveSuperflu.AutoSize = true;
            this.chkRemoveSuperflu.Location = new System.Drawing.Point(40, 88);
            this.chkRemoveSuperflu.Name = "chkRemoveSuperflu";
            this.chkRemoveSuperflu.Size = new System.Drawing.Size(168, 17);
            this.chkRemoveSuperflu.TabIndex = 8;
            this.chkRemoveSuperflu.Text = "Supprimer les blancs superflus";
            this.chkRemoveSuperflu.UseVisualStyleBackColor = true;
            // 
            // FBlanks
            // 
            this.AcceptButton = this.butOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.butCancel;
            this.ClientSize = new System.Drawing.Size(274, 254);
            this.Controls.Add(this.chkRemoveComments);
            this.Controls.Add(this.chkReplaceAccents);
            this.Controls.Add(this.chkTrimTab);
            this.Controls.Add(this.chkRemoveSuperflu);
            this.Controls.Add(this.chkTrimRight);
            this.Controls.Add(this.chkTrimLeft);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.chkRemoveEmptyLines);
            this.Controls.Add(this.butCancel);
            this.Controls.Add(this.butOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FBlanks";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Supprimer les blancs";
            this.Load += new System.EventHandler(this.FBlanks_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
