using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace NotepadSharp
{
    /// <summary>
    /// The main window: one multiline text box a tab, the menus that open the dialogs, and the
    /// editor functions that the dialogs and the macros run by name.
    /// </summary>
    public class Notepad : System.Windows.Forms.Form
    {
        /// <summary>
        /// The window that ScriptAction.Run hands its functions to. Set by the constructor.
        /// </summary>
        public static Notepad INSTANCE;

        /// <summary>
        /// A function that turns a text into another. A macro names it with FunctionType.TextFunction.
        /// </summary>
        public delegate string TextFunction(string text, ActionOptions options);

        /// <summary>
        /// A function that acts on the current tab's text box. A macro names it with
        /// FunctionType.NotepadFunction.
        /// </summary>
        public delegate void NotepadFunction(ActionOptions options);

        /// <summary>
        /// A line break, whichever system wrote it.
        /// </summary>
        private const string LineBreak = "\r\n|\n|\r";

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.MenuStrip menuStrip;
        private System.Windows.Forms.ToolStripMenuItem menuFile;
        private System.Windows.Forms.ToolStripMenuItem menuNewTab;
        private System.Windows.Forms.ToolStripMenuItem menuRunMacro;
        private System.Windows.Forms.ToolStripMenuItem menuEdit;
        private System.Windows.Forms.ToolStripMenuItem menuSearch;
        private System.Windows.Forms.ToolStripMenuItem menuReplace;
        private System.Windows.Forms.ToolStripMenuItem menuJump;
        private System.Windows.Forms.ToolStripMenuItem menuText;
        private System.Windows.Forms.ToolStripMenuItem menuPrefix;
        private System.Windows.Forms.ToolStripMenuItem menuBlanks;
        private System.Windows.Forms.ToolStripMenuItem menuCase;
        private System.Windows.Forms.ToolStripMenuItem menuBase64;
        private System.Windows.Forms.TabControl tabs;

        public Notepad()
        {
            InitializeComponent();
            INSTANCE = this;
            NewTab();
        }

        /// <summary>
        /// The text box of the selected tab.
        /// </summary>
        public TextBox CurrentTextBox
        {
            get { return (TextBox)tabs.SelectedTab.Controls[0]; }
        }

        /// <summary>
        /// Adds an empty tab and selects it.
        /// </summary>
        public void NewTab()
        {
            TextBox box = new TextBox();
            box.Multiline = true;
            box.ScrollBars = ScrollBars.Both;
            box.WordWrap = false;
            box.AcceptsTab = true;
            box.HideSelection = false;
            box.Dock = DockStyle.Fill;

            TabPage page = new TabPage("Sans titre " + (tabs.TabPages.Count + 1));
            page.Controls.Add(box);
            tabs.TabPages.Add(page);
            tabs.SelectedTab = page;
        }

        /// <summary>
        /// Replaces the text of the current tab, or of every tab with DoItForAllFiles, by what f
        /// makes of it. With LinesByLines, f gets each line alone.
        /// </summary>
        public void RunFunction(TextFunction f, ActionOptions options)
        {
            IEnumerable<TabPage> pages = options.DoItForAllFiles
                ? tabs.TabPages.Cast<TabPage>()
                : new TabPage[] { tabs.SelectedTab };

            foreach (TabPage page in pages)
            {
                TextBox box = (TextBox)page.Controls[0];
                box.Text = options.LinesByLines
                    ? EachLine(box.Text, line => f(line, options))
                    : f(box.Text, options);
            }
        }

        /// <summary>
        /// Calls f for the current tab or, with DoItForAllFiles, once for each tab, made current
        /// first.
        /// </summary>
        public void RunFunction(NotepadFunction f, ActionOptions options)
        {
            if (!options.DoItForAllFiles)
            {
                f(options);
                return;
            }

            foreach (TabPage page in tabs.TabPages)
            {
                tabs.SelectedTab = page;
                f(options);
            }
        }

        #region Fonctions de texte

        /// <summary>
        /// The lines in ordinal order, or in the reverse order with Reverse.
        /// </summary>
        public static string SortLines(string text, ActionOptions options)
        {
            string[] lines = Lines(text);
            Array.Sort(lines, StringComparer.Ordinal);
            if (options.Reverse)
                Array.Reverse(lines);
            return JoinLines(text, lines);
        }

        /// <summary>
        /// Drops each line that contains pattern, a regular expression with PatternIsRegex.
        /// </summary>
        public static string RemoveLines(string text, ActionOptions options)
        {
            return JoinLines(text, Lines(text).Where(line => options.PatternIsRegex
                ? !Regex.IsMatch(line, options.pattern)
                : !line.Contains(options.pattern)));
        }

        /// <summary>
        /// Each line becomes before + line + after. With IgnoreEmptyLines, empty lines stay as
        /// they are.
        /// </summary>
        public static string PrefixLines(string text, ActionOptions options)
        {
            return EachLine(text, line => options.IgnoreEmptyLines && line.Length == 0
                ? line
                : options.before + line + options.after);
        }

        /// <summary>
        /// Removes the blanks that the options name, line by line. A tab is a blank only with
        /// Tabs.
        /// </summary>
        public static string RemoveBlanks(string text, ActionOptions options)
        {
            string blanks = options.Tabs ? " \t" : " ";
            char[] blankChars = blanks.ToCharArray();
            if (options.IgnoreAccents)
                text = RemoveAccents(text);

            IEnumerable<string> lines = Lines(text).Select(line =>
            {
                if (options.Left)
                    line = line.TrimStart(blankChars);
                if (options.Right)
                    line = line.TrimEnd(blankChars);
                // Only the runs between two other characters: the ends are Left's and Right's.
                if (options.IgnoreSpaces)
                    line = Regex.Replace(line, "(?<=[^" + blanks + "])[" + blanks + "]+(?=[^" + blanks + "])", " ");
                return line;
            });

            if (options.IgnoreEmptyLines)
                lines = lines.Where(line => line.Trim().Length > 0);
            // Bat (rem, ::), Vbs (') and Java (//) comment lines.
            if (options.IgnoreComments)
                lines = lines.Where(line => !Regex.IsMatch(line, @"^\s*(//|'|::|rem\b)", RegexOptions.IgnoreCase));

            return JoinLines(text, lines);
        }

        /// <summary>
        /// Accented letters become their plain letters.
        /// </summary>
        private static string RemoveAccents(string text)
        {
            // Decomposed, an accented letter is its plain letter followed by its accents.
            return new string(text.Normalize(NormalizationForm.FormD)
                .Where(c => CharUnicodeInfo.GetUnicodeCategory(c) != UnicodeCategory.NonSpacingMark)
                .ToArray()).Normalize(NormalizationForm.FormC);
        }

        /// <summary>
        /// Changes the case as CaseOptions, set by FCase, says. "Forced" leaves the rest of the
        /// line, sentence or word as it is; "Only" puts it in lower case.
        /// </summary>
        public static string ChangeCase(string text, ActionOptions options)
        {
            switch (options.CaseOptions)
            {
                case "upper":
                    return text.ToUpper();
                case "lower":
                    return text.ToLower();
                case "reverse":
                    return new string(text.Select(c => char.IsUpper(c) ? char.ToLower(c) : char.ToUpper(c)).ToArray());
                case "LinesFirstForced":
                    return EachLine(text, line => UpperFirstLetter(line, false));
                case "LinesFirstOnly":
                    return EachLine(text, line => UpperFirstLetter(line, true));
                case "SentencesFirstForced":
                    // The start of the text, or an end of sentence, up to the next letter.
                    return Regex.Replace(text, @"(^|[.!?])\P{L}*\p{L}", m => UpperFirstLetter(m.Value, false));
                case "WordsFirstForced":
                    return Regex.Replace(text, @"\S+", m => UpperFirstLetter(m.Value, false));
                case "WordsFirstOnly":
                    return Regex.Replace(text, @"\S+", m => UpperFirstLetter(m.Value, true));
                default:
                    return text;
            }
        }

        /// <summary>
        /// Puts the first letter of text in upper case and, with restLower, the rest in lower
        /// case.
        /// </summary>
        private static string UpperFirstLetter(string text, bool restLower)
        {
            Match letter = Regex.Match(text, @"\p{L}");
            if (!letter.Success)
                return text;

            string rest = text.Substring(letter.Index + 1);
            return text.Substring(0, letter.Index) + char.ToUpper(letter.Value[0])
                + (restLower ? rest.ToLower() : rest);
        }

        /// <summary>
        /// Encodes the UTF-8 bytes of text in base64 or, with Reverse, decodes it. Text that is not
        /// base64 raises a FormatException.
        /// </summary>
        public static string Base64(string text, ActionOptions options)
        {
            return options.Reverse
                ? Encoding.UTF8.GetString(Convert.FromBase64String(text))
                : Convert.ToBase64String(Encoding.UTF8.GetBytes(text));
        }

        #endregion

        #region Fonctions de la fenêtre

        /// <summary>
        /// Moves the caret to the start of a line (type "line", counted from 1) or to a position
        /// (type "char", counted from 0). With Reverse, both are counted from the bottom.
        /// </summary>
        public static void Jump(ActionOptions options)
        {
            TextBox box = INSTANCE.CurrentTextBox;
            string text = box.Text;
            int position;

            if (options.type == "char")
                position = options.Reverse ? text.Length - options.StartPosition : options.StartPosition;
            else
            {
                int[] lineStarts = new[] { 0 }.Concat(Regex.Matches(text, LineBreak).Cast<Match>()
                    .Select(lineBreak => lineBreak.Index + lineBreak.Length)).ToArray();
                // Line 0 goes to the first line; from the bottom, line 1 is the last one.
                int line = options.Reverse ? lineStarts.Length - options.StartPosition : options.StartPosition - 1;
                position = lineStarts[Math.Max(0, Math.Min(line, lineStarts.Length - 1))];
            }

            Select(box, Math.Max(0, Math.Min(position, text.Length)), 0);
            box.ScrollToCaret();
        }

        /// <summary>
        /// Finds or, when after is set, replaces before: the next match (OnlyOne) or all of them.
        /// The next match is searched from the caret, towards the top with Reverse; InSelectionOnly
        /// keeps to the current selection.
        /// </summary>
        public static void Search(ActionOptions options)
        {
            TextBox box = INSTANCE.CurrentTextBox;
            string text = box.Text;
            // Under Mono, SelectionLength counts each line break inside the selection twice over.
            int selectionStart = box.SelectionStart;
            int selectionEnd = selectionStart + box.SelectedText.Length;
            int areaStart = options.InSelectionOnly ? selectionStart : 0;
            int areaEnd = options.InSelectionOnly ? selectionEnd : text.Length;

            Regex regex = new Regex(options.PatternIsRegex ? options.before : Regex.Escape(options.before),
                (options.IgnoreCase ? RegexOptions.IgnoreCase : RegexOptions.None)
                | (options.Reverse ? RegexOptions.RightToLeft : RegexOptions.None));
            // Plain text replaces as it is: "$" would name a group.
            string replacement = options.PatternIsRegex || options.after == null
                ? options.after
                : options.after.Replace("$", "$$");

            string notFound = "Impossible de trouver « " + options.before + " ».";

            if (options.OnlyOne)
            {
                int from = options.Reverse || options.InSelectionOnly ? areaStart : selectionEnd;
                int to = options.Reverse && !options.InSelectionOnly ? selectionStart : areaEnd;
                Match match = regex.Match(text.Substring(from, to - from));
                if (!match.Success)
                {
                    Inform(options, notFound);
                    return;
                }

                string selected = match.Value;
                if (replacement != null)
                {
                    selected = match.Result(replacement);
                    box.Text = text.Substring(0, from + match.Index) + selected
                        + text.Substring(from + match.Index + match.Length);
                }
                Select(box, from + match.Index, selected.Length);
                box.ScrollToCaret();
                return;
            }

            string area = text.Substring(areaStart, areaEnd - areaStart);
            int count = regex.Matches(area).Count;
            if (count == 0)
                Inform(options, notFound);
            else if (replacement == null)
                Inform(options, count + " occurrence(s) de « " + options.before + " » trouvée(s).");
            else
            {
                box.Text = text.Substring(0, areaStart) + regex.Replace(area, replacement) + text.Substring(areaEnd);
                Inform(options, count + " occurrence(s) de « " + options.before + " » remplacée(s).");
            }
        }

        /// <summary>
        /// Selects length characters from start. Under Mono, Select may leave an earlier selection
        /// in place unless it is cleared first.
        /// </summary>
        private static void Select(TextBox box, int start, int length)
        {
            box.SelectionLength = 0;
            box.Select(start, length);
        }

        /// <summary>
        /// Shows an information box, unless the options ask to run silently.
        /// </summary>
        private static void Inform(ActionOptions options, string message)
        {
            if (!options.RunSilently)
                MessageBox.Show(message, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        #endregion

        #region Lignes

        /// <summary>
        /// The lines of text, whatever its line breaks.
        /// </summary>
        private static string[] Lines(string text)
        {
            return Regex.Split(text, LineBreak);
        }

        /// <summary>
        /// Joins lines with the first line break of text, or with CR LF when it has none.
        /// </summary>
        private static string JoinLines(string text, IEnumerable<string> lines)
        {
            Match lineBreak = Regex.Match(text, LineBreak);
            return string.Join(lineBreak.Success ? lineBreak.Value : "\r\n", lines);
        }

        /// <summary>
        /// Calls f on each line alone and keeps the line breaks as they were.
        /// </summary>
        private static string EachLine(string text, Func<string, string> f)
        {
            // The group keeps the line breaks in the array, at the odd indexes.
            string[] parts = Regex.Split(text, "(" + LineBreak + ")");
            for (int i = 0; i < parts.Length; i += 2)
                parts[i] = f(parts[i]);
            return string.Concat(parts);
        }

        #endregion

        private void menuNewTab_Click(object sender, EventArgs e)
        {
            NewTab();
        }

        /// <summary>
        /// Shows a dialog and, on OK, hands the options it returns in Tag to run. An error of the
        /// function is shown in a box.
        /// </summary>
        private void RunDialog(Form dialog, Action<ActionOptions> run)
        {
            using (dialog)
            {
                if (dialog.ShowDialog(this) != DialogResult.OK)
                    return;

                try
                {
                    run((ActionOptions)dialog.Tag);
                }
                catch (Exception erreur)
                {
                    MessageBox.Show(erreur.Message, "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private void menuSearch_Click(object sender, EventArgs e)
        {
            ShowSearch(false);
        }

        private void menuReplace_Click(object sender, EventArgs e)
        {
            ShowSearch(true);
        }

        private void ShowSearch(bool isReplacement)
        {
            FSearch dialog = new FSearch(isReplacement);
            dialog.HasSelection = CurrentTextBox.SelectionLength > 0;
            RunDialog(dialog, options => RunFunction(Search, options));
        }

        private void menuJump_Click(object sender, EventArgs e)
        {
            FJump dialog = new FJump();
            dialog.MaxLine = Lines(CurrentTextBox.Text).Length;
            dialog.MaxChar = CurrentTextBox.Text.Length;
            RunDialog(dialog, options => RunFunction(Jump, options));
        }

        private void menuPrefix_Click(object sender, EventArgs e)
        {
            RunDialog(new FPrefix(), options => RunFunction(PrefixLines, options));
        }

        private void menuBlanks_Click(object sender, EventArgs e)
        {
            RunDialog(new FBlanks(), options => RunFunction(RemoveBlanks, options));
        }

        private void menuCase_Click(object sender, EventArgs e)
        {
            RunDialog(new FCase(), options => RunFunction(ChangeCase, options));
        }

        private void menuBase64_Click(object sender, EventArgs e)
        {
            RunDialog(new FBase64(), options => RunFunction(Base64, options));
        }

        /// <summary>
        /// Asks for a macro file, loads it and runs it on the open tabs.
        /// </summary>
        private void menuRunMacro_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = "Macros (*.xml)|*.xml";
                if (dialog.ShowDialog(this) != DialogResult.OK)
                    return;

                Script script = Script.Load(dialog.FileName);
                if (script != null && !script.Run())
                    MessageBox.Show("La macro s'est arrêtée sur une erreur.", "Erreur",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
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
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.menuFile = new System.Windows.Forms.ToolStripMenuItem();
            this.menuNewTab = new System.Windows.Forms.ToolStripMenuItem();
            this.menuRunMacro = new System.Windows.Forms.ToolStripMenuItem();
            this.menuEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSearch = new System.Windows.Forms.ToolStripMenuItem();
            this.menuReplace = new System.Windows.Forms.ToolStripMenuItem();
            this.menuJump = new System.Windows.Forms.ToolStripMenuItem();
            this.menuText = new System.Windows.Forms.ToolStripMenuItem();
            this.menuPrefix = new System.Windows.Forms.ToolStripMenuItem();
            this.menuBlanks = new System.Windows.Forms.ToolStripMenuItem();
            this.menuCase = new System.Windows.Forms.ToolStripMenuItem();
            this.menuBase64 = new System.Windows.Forms.ToolStripMenuItem();
            this.tabs = new System.Windows.Forms.TabControl();
            this.menuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip
            // 
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuFile,
            this.menuEdit,
            this.menuText});
            this.menuStrip.Location = new System.Drawing.Point(0, 0);
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.Size = new System.Drawing.Size(640, 24);
            this.menuStrip.TabIndex = 0;
            // 
            // menuFile
            // 
            this.menuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuNewTab,
            this.menuRunMacro});
            this.menuFile.Name = "menuFile";
            this.menuFile.Text = "&Fichier";
            // 
            // menuNewTab
            // 
            this.menuNewTab.Name = "menuNewTab";
            this.menuNewTab.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.T;
            this.menuNewTab.Text = "&Nouvel onglet";
            this.menuNewTab.Click += new System.EventHandler(this.menuNewTab_Click);
            // 
            // menuRunMacro
            // 
            this.menuRunMacro.Name = "menuRunMacro";
            this.menuRunMacro.Text = "&Exécuter une macro...";
            this.menuRunMacro.Click += new System.EventHandler(this.menuRunMacro_Click);
            // 
            // menuEdit
            // 
            this.menuEdit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuSearch,
            this.menuReplace,
            this.menuJump});
            this.menuEdit.Name = "menuEdit";
            this.menuEdit.Text = "É&dition";
            // 
            // menuSearch
            // 
            this.menuSearch.Name = "menuSearch";
            this.menuSearch.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F;
            this.menuSearch.Text = "&Rechercher...";
            this.menuSearch.Click += new System.EventHandler(this.menuSearch_Click);
            // 
            // menuReplace
            // 
            this.menuReplace.Name = "menuReplace";
            this.menuReplace.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.H;
            this.menuReplace.Text = "R&emplacer...";
            this.menuReplace.Click += new System.EventHandler(this.menuReplace_Click);
            // 
            // menuJump
            // 
            this.menuJump.Name = "menuJump";
            this.menuJump.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.G;
            this.menuJump.Text = "&Aller à...";
            this.menuJump.Click += new System.EventHandler(this.menuJump_Click);
            // 
            // menuText
            // 
            this.menuText.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuPrefix,
            this.menuBlanks,
            this.menuCase,
            this.menuBase64});
            this.menuText.Name = "menuText";
            this.menuText.Text = "&Texte";
            // 
            // menuPrefix
            // 
            this.menuPrefix.Name = "menuPrefix";
            this.menuPrefix.Text = "Ajouter un &préfixe/suffixe...";
            this.menuPrefix.Click += new System.EventHandler(this.menuPrefix_Click);
            // 
            // menuBlanks
            // 
            this.menuBlanks.Name = "menuBlanks";
            this.menuBlanks.Text = "Supprimer les &blancs...";
            this.menuBlanks.Click += new System.EventHandler(this.menuBlanks_Click);
            // 
            // menuCase
            // 
            this.menuCase.Name = "menuCase";
            this.menuCase.Text = "Modifier la &case...";
            this.menuCase.Click += new System.EventHandler(this.menuCase_Click);
            // 
            // menuBase64
            // 
            this.menuBase64.Name = "menuBase64";
            this.menuBase64.Text = "Crypter et décrypter en Base&64...";
            this.menuBase64.Click += new System.EventHandler(this.menuBase64_Click);
            // 
            // tabs
            // 
            this.tabs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabs.Location = new System.Drawing.Point(0, 24);
            this.tabs.Name = "tabs";
            this.tabs.SelectedIndex = 0;
            this.tabs.Size = new System.Drawing.Size(640, 456);
            this.tabs.TabIndex = 1;
            // 
            // Notepad
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(640, 480);
            this.Controls.Add(this.tabs);
            this.Controls.Add(this.menuStrip);
            this.MainMenuStrip = this.menuStrip;
            this.Name = "Notepad";
            this.Text = "NotepadSharp";
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
