/*
 * Checks the Search and Jump editor functions on a Notepad window, with options taken from the
 * FSearch and FJump dialogs or built by hand. Each test opens a window on a known text and runs a
 * function once or twice, through RunFunction or the static method. It then checks the caret, the
 * selection or the text. Back-to-back searches rely on the text box's selection: a search that
 * finds something selects it, and the next one starts from there.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace NotepadSharp.Tests
{
    public class EditTests
    {
        /// <summary>
        /// Lines start at 0, 4 and 10, and the text is 15 characters long; the Jump cases below are
        /// traced on these numbers.
        /// </summary>
        const string ThreeLines = "un\r\ndeux\r\ntrois";

        static ActionOptions Jump(int max, params (string, object)[] settings)
        {
            using (FJump dialog = new FJump { MaxLine = max, MaxChar = max })
                return Ui.Accept(dialog, "butOk", settings);
        }

        /// <summary>
        /// The options of FSearch after a click on button, every box set as the test says.
        /// </summary>
        static ActionOptions Search(bool replace, string button, string search, string replacement = "", bool regex = false,
            bool ignoreCase = false, bool fromBottom = false, bool allTabs = false)
        {
            using (FSearch dialog = new FSearch(replace))
            {
                ActionOptions options = Ui.Accept(dialog, button, ("cmbSearch", search), ("cmbReplace", replacement),
                    ("chkIsRegex", regex), ("chkIgnoreCase", ignoreCase), ("chkFromBottom", fromBottom), ("chkDoItForAll", allTabs));
                // Set after the dialog, so a search that finds nothing, as in the last replace
                // case, shows no message box that would block the test.
                options.RunSilently = true;
                return options;
            }
        }

        [Fact]
        public void JumpDialogMovesTheCaretToALine()
        {
            using (Notepad notepad = Ui.Open(ThreeLines))
            {
                notepad.RunFunction(Notepad.Jump, Jump(3, ("radioLines", true), ("txtLine", 2), ("chkFromBottom", false)));
                Assert.Equal(4, notepad.CurrentTextBox.SelectionStart);
            }
        }

        [Fact]
        public void SearchDialogSelectsTheNextMatch()
        {
            using (Notepad notepad = Ui.Open("chat chien chat"))
            {
                ActionOptions options = Search(false, "butOk", "chat");
                notepad.RunFunction(Notepad.Search, options);
                // With the first "chat" at 0 selected, the second search starts at its end, 4, and
                // finds the next one 7 characters further on, at 11.
                notepad.RunFunction(Notepad.Search, options);

                Assert.Equal(11, notepad.CurrentTextBox.SelectionStart);
                Assert.Equal("chat", notepad.CurrentTextBox.SelectedText);
            }
        }

        [Fact]
        public void ReplaceDialogReplacesAll()
        {
            using (Notepad notepad = Ui.Open("chat chien chat"))
            {
                notepad.RunFunction(Notepad.Search, Search(true, "butOkAll", "chat", "rat"));
                Assert.Equal("rat chien rat", notepad.CurrentTextBox.Text);
            }
        }

        [Theory]
        [InlineData("line", 0, false, 0)]
        [InlineData("line", 3, false, 10)]
        [InlineData("line", 1, true, 10)]
        [InlineData("line", 3, true, 0)]
        [InlineData("char", 6, false, 6)]
        [InlineData("char", 5, true, 10)]
        public void JumpCountsFromTheTopOrTheBottom(string type, int position, bool reverse, int caret)
        {
            using (Notepad notepad = Ui.Open(ThreeLines))
            {
                Notepad.Jump(new ActionOptions { type = type, StartPosition = position, Reverse = reverse });
                Assert.Equal(caret, notepad.CurrentTextBox.SelectionStart);
            }
        }

        [Fact]
        public void JumpDialogOpensWithTheLastAcceptedValues()
        {
            // The first dialog is accepted and disposed; the second, built afterwards, is expected
            // to show the values that the first was accepted with.
            Jump(200, ("radioChar", true), ("txtChar", 150), ("chkFromBottom", true));
            using (FJump dialog = new FJump { MaxLine = 200, MaxChar = 200 })
            {
                dialog.Show();
                Assert.True(((RadioButton)dialog.Controls.Find("radioChar", true).Single()).Checked);
                Assert.Equal(150, ((NumericUpDown)dialog.Controls.Find("txtChar", true).Single()).Value);
                Assert.True(((CheckBox)dialog.Controls.Find("chkFromBottom", true).Single()).Checked);
            }
        }

        /// <summary>
        /// Forward from 0, the first match is at 1 and is 4 characters long, so the next search
        /// starts at 5. Backward from 10, it finds 5 first, then looks only before 5 and finds 1.
        /// </summary>
        [Theory]
        [InlineData(false, 1, 5)]
        [InlineData(true, 5, 1)]
        public void FindNextGoesFromTheCaretAcrossLineBreaks(bool fromBottom, int first, int second)
        {
            using (Notepad notepad = Ui.Open("ab\r\nab\r\nab"))
            {
                notepad.CurrentTextBox.Select(fromBottom ? 10 : 0, 0);
                ActionOptions options = Search(false, "butOk", "b\r\na", fromBottom: fromBottom);

                Notepad.Search(options);
                Assert.Equal(first, notepad.CurrentTextBox.SelectionStart);
                Notepad.Search(options);
                Assert.Equal(second, notepad.CurrentTextBox.SelectionStart);
                Assert.Equal("b\r\na", notepad.CurrentTextBox.SelectedText);
            }
        }

        [Fact]
        public void ReplaceNextSelectsTheNewTextAndGoesOn()
        {
            using (Notepad notepad = Ui.Open("a a a"))
            {
                ActionOptions options = Search(true, "butOk", "a", "bb");
                Notepad.Search(options);
                // After the first call the text is "bb a a" with "bb" selected, so the second
                // search starts at 2 and replaces the "a" at 3.
                Notepad.Search(options);

                Assert.Equal("bb bb a", notepad.CurrentTextBox.Text);
                Assert.Equal(3, notepad.CurrentTextBox.SelectionStart);
                Assert.Equal("bb", notepad.CurrentTextBox.SelectedText);
            }
        }

        /// <summary>
        /// The plain "$1" stays literal because Search doubles each "$". Without IgnoreCase, "ET"
        /// matches nothing and the text is unchanged. The expected text comes before the original
        /// one.
        /// </summary>
        [Theory]
        [InlineData(@"(\d+)-(\d+)", "$2/$1", true, false, "12/2026 et 3/1", "2026-12 et 1-3")]
        [InlineData("-", "$1", false, false, "2026$112 et 1$13", "2026-12 et 1-3")]
        [InlineData("ET", "+", false, true, "2026-12 + 1-3", "2026-12 et 1-3")]
        [InlineData("ET", "+", false, false, "2026-12 et 1-3", "2026-12 et 1-3")]
        public void ReplaceAllTakesRegexGroupsAndIgnoresCase(string search, string replacement, bool regex, bool ignoreCase,
            string expected, string text)
        {
            using (Notepad notepad = Ui.Open(text))
            {
                Notepad.Search(Search(true, "butOkAll", search, replacement, regex, ignoreCase));
                Assert.Equal(expected, notepad.CurrentTextBox.Text);
            }
        }

        [Fact]
        public void ReplaceAllKeepsToTheSelection()
        {
            using (Notepad notepad = Ui.Open("aa aa aa"))
            {
                notepad.CurrentTextBox.Select(3, 2);
                ActionOptions options = Search(true, "butOkAll", "a", "b");
                options.InSelectionOnly = true;

                Notepad.Search(options);
                Assert.Equal("aa bb aa", notepad.CurrentTextBox.Text);
            }
        }

        [Fact]
        public void ReplaceAllChangesEveryTab()
        {
            using (Notepad notepad = Ui.Open("chat"))
            {
                notepad.NewTab();
                notepad.CurrentTextBox.Text = "chat chat";
                notepad.RunFunction(Notepad.Search, Search(true, "butOkAll", "chat", "rat", allTabs: true));

                // RunFunction makes each tab current in turn, so the last tab is still selected
                // here; index 0 is then selected to check the first tab.
                Assert.Equal("rat rat", notepad.CurrentTextBox.Text);
                ((TabControl)notepad.Controls.Find("tabs", false).Single()).SelectedIndex = 0;
                Assert.Equal("rat", notepad.CurrentTextBox.Text);
            }
        }
    }
}
