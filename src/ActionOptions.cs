using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;

namespace NotepadSharp
{
    /// <summary>
    /// Asks for text to add before and after every line. The last accepted values are kept in
    /// static fields, so the next dialog opens with them.
    /// </summary>
    public class FPrefix : System.Windows.Forms.Form
    {
        static string prefix;
        static string suffix = "";
        static bool Empty = false;

        #region Fenêtre Designer
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button butOk;
        private System.Windows.Forms.Button butCancel;
        private System.Windows.Forms.TextBox txtPrefix;
        private System.Windows.Forms.TextBox txtSuffix;
        private System.Windows.Forms.CheckBox chkIgnoreEmpty;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2; 
        #endregion
        private System.Windows.Forms.Label label3;

        public ActionOptions Options = new ActionOptions();

        public FPrefix()
        {
            InitializeComponent();
        }

        private void butOk_Click(object sender, EventArgs e)
        {
            // Each value goes to the static field for the next opening and to Options for the
            // caller.
            prefix = Options.before = txtPrefix.Text;
            suffix = Options.after = txtSuffix.Text;
            Empty = Options.IgnoreEmptyLines = chkIgnoreEmpty.Checked;

            // The caller reads the result from Tag. butOk has DialogResult OK, so the form closes
            // after this handler returns.
            Tag = Options;
        }

        /// <summary>
        /// Restores the values accepted last time in this process. Cancelling leaves them
        /// unchanged.
        /// </summary>
        private void FPrefix_Load(object sender, EventArgs e)
        {
            txtPrefix.Text = prefix;
            txtSuffix.Text = suffix;
            chkIgnoreEmpty.Checked = Empty;


        }
        #region Fenêtre Design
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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.butOk = new System.Windows.Forms.Button();
            this.butCancel = new System.Windows.Forms.Button();
            this.txtPrefix = new System.Windows.Forms.TextBox();
            this.txtSuffix = new System.Windows.Forms.TextBox();
            this.chkIgnoreEmpty = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // butOk
            // 
            this.butOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.butOk.Location = new System.Drawing.Point(104, 140);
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
            this.butCancel.Location = new System.Drawing.Point(185, 140);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new System.Drawing.Size(75, 23);
            this.butCancel.TabIndex = 4;
            this.butCancel.Text = "&Annuler";
            this.butCancel.UseVisualStyleBackColor = true;
            // 
            // txtPrefix
            // 
            this.txtPrefix.Location = new System.Drawing.Point(132, 38);
            this.txtPrefix.Name = "txtPrefix";
            this.txtPrefix.Size = new System.Drawing.Size(128, 20);
            this.txtPrefix.TabIndex = 0;
            // 
            // txtSuffix
            // 
            this.txtSuffix.Location = new System.Drawing.Point(132, 64);
            this.txtSuffix.Name = "txtSuffix";
            this.txtSuffix.Size = new System.Drawing.Size(128, 20);
            this.txtSuffix.TabIndex = 1;
            // 
            // chkIgnoreEmpty
            // 
            this.chkIgnoreEmpty.AutoSize = true;
            this.chkIgnoreEmpty.Location = new System.Drawing.Point(40, 106);
            this.chkIgnoreEmpty.Name = "chkIgnoreEmpty";
            this.chkIgnoreEmpty.Size = new System.Drawing.Size(133, 17);
            this.chkIgnoreEmpty.TabIndex = 2;
            this.chkIgnoreEmpty.Text = "Ignorer les lignes vides";
            this.chkIgnoreEmpty.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(32, 41);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(95, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "Ajouter un préfixe :";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(32, 67);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(94, 13);
            this.label2.TabIndex = 5;
            this.label2.Text = "Ajouter un suffixe :";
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
            // FPrefix
            // 
            this.AcceptButton = this.butOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.butCancel;
            this.ClientSize = new System.Drawing.Size(274, 172);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtSuffix);
            this.Controls.Add(this.txtPrefix);
            this.Controls.Add(this.chkIgnoreEmpty);
            this.Controls.Add(this.butCancel);
            this.Controls.Add(this.butOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FPrefix";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Ajouter un préfix/suffix";
            this.Load += new System.EventHandler(this.FPrefix_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
    /// <summary>
    /// One shared bag of settings for every editor function. Each function reads only the fields it
    /// uses. Field names are also the XML element names and the dictionary keys, so renaming a
    /// field breaks saved macros.
    /// </summary>
    public class ActionOptions
    {
        /// <summary>
        /// Information supplémentaires sur la fonction, utilisé notement pour la fonction RegexReplace 
        /// </summary>
        public string data;
        /// <summary>
        /// Défini le type d'information dans la propriété "data"
        /// </summary>
        public string type;

        /// <summary>
        /// Texte à insérer avant chaques lignes
        /// </summary>
        public string before;
        /// <summary>
        /// Texte à insérer après les lignes
        /// </summary>
        public string after;
        public string padding;
        /// <summary>
        /// Patterne pour les fonction de suppresion ligne ou remplacement par regex
        /// </summary>
        public string pattern;
        public string separator;
        public string format;
        public string sort;
        public string Contains;
        public string NotContains;
        public bool IgnoreEmptyLines;
        /// <summary>
        /// Ignorer les ligne vides au début et fin de fichier
        /// </summary>
        public bool IgnoreBlanks;
        /// <summary>
        /// Ignorer la sensibilité aux majuscules
        /// </summary>
        public bool IgnoreCase;
        /// <summary>
        /// Ignorer les accents
        /// </summary>
        public bool IgnoreAccents;
        /// <summary>
        /// Ignorer les espaces
        /// </summary>
        public bool IgnoreSpaces;
        /// <summary>
        /// Ignorer les commentaire style Bat, Vbs, Java
        /// </summary>
        public bool IgnoreComments;
        /// <summary>
        /// Ignorer certains caractères spéciaux et/ou normalise ' et "
        /// </summary>
        public bool IgnoreSpecial;
        /// <summary>
        /// Ignorer le travail sur la fin des lignes
        /// </summary>
        public bool IgnoreFinal;
        /// <summary>
        /// Pas de retour chariot pour ce document
        /// </summary>
        public bool DontBreakLines;
        /// <summary>
        /// Pas de retour chariot dans les mots
        /// </summary>
        public bool DontBreakWords;
        /// <summary>
        /// Faire pour tout les fichier
        /// </summary>
        public bool DoItForAllFiles;
        /// <summary>
        /// [TEXT MACRO Only] Travailler sur chaque lignes au lieu de tous les lignes d'un coup
        /// </summary>
        public bool LinesByLines;
        /// <summary>
        /// [SORT MACRO] Utiliser [Patern] en tant que regex
        /// </summary>
        public bool PatternIsRegex;
        /// <summary>
        /// [SORT MACRO] Tri a l'envers
        /// </summary>
        public bool Reverse;
        /// <summary>
        /// [SORT MACRO] A gauche = aligné à droite
        /// </summary>
        public bool Left;
        /// <summary>
        /// [SORT MACRO] A droite = aligné à gauche
        /// </summary>
        public bool Right;
        /// <summary>
        /// Utiliser le tabulateur
        /// </summary>
        public bool Tabs;
        /// <summary>
        /// Une seule fois
        /// </summary>
        public bool OnlyOne;
        /// <summary>
        /// Sur la sélection uniquement
        /// </summary>
        public bool InSelectionOnly;
        /// <summary>
        /// [SORT MACRO] Garder le bordel
        /// </summary>
        public bool Maintain;
        /// <summary>
        /// Ne pas afficher les messages d'informations
        /// </summary>
        public bool RunSilently;
        public string CaseOptions;
        public int PaddingLeft;
        public int PaddingRight;
        public int StartPosition;
        public int EndPosition;
        public int Size;
        /// <summary>
        /// Only code can set this field. CreateFromDictionnary skips it.
        /// </summary>
        public Encoding enc;
        public List<string> texts;

        #region construction dynamique

        /// <summary>
        /// Each key must be the exact, case-sensitive name of a public field. Values are parsed
        /// from text, for example "Size"="5" gives Size = 5.
        /// </summary>
        public static ActionOptions CreateFromDictionnary(Dictionary<string,string> param)
        {
            ActionOptions result = new ActionOptions();


            foreach (KeyValuePair<string, string> kp in param)
            {
                FieldInfo fi = typeof(ActionOptions).GetField(kp.Key);
                // The switch uses the short type name, so only string, int and bool fields can be
                // set. Other fields fall to default and are skipped.
                switch (fi.FieldType.Name)
                {
                    case "String":
                        fi.SetValue(result, kp.Value);
                        break;
                    case "Int32":
                        // int.Parse uses the current culture and throws on text that is not an
                        // integer.
                        fi.SetValue(result, int.Parse(kp.Value ));
                        break;
                    case "Boolean":
                        // bool.Parse accepts "true" or "false" in any letter case, and throws on
                        // anything else, including "1".
                        fi.SetValue(result, bool.Parse(kp.Value));
                        break;
                    default:
                        continue; 
                }
            }
                

            return result;
        }

        #endregion
    }
}
