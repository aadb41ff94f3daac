/*
 * Checks macros end to end: each test builds the XML of a macro file, loads it with Script.Load
 * from a temporary file, runs it against the current tab of a new Notepad window and compares the
 * tab's text. Other tests call RemoveLines, SortLines and RunFunction directly. The assembly
 * attribute below stops the tests from running in parallel, since they all touch the same window
 * state.
 */
using System.IO;
using System.Linq;
using System.Management.Automation;
using System.Windows.Forms;
using Xunit;

// The tests share Notepad.INSTANCE and the Windows Forms state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace NotepadSharp.Tests
{
    public class MacroTests
    {
        /// <summary>
        /// Writes a macro file as a user would, then reads it back with Script.Load.
        /// </summary>
        static Script LoadMacro(ActionPreference onError, params string[] actions)
        {
            // The finally block deletes the temporary file even when Script.Load throws, so Load
            // must have read everything it needs before it returns.
            string file = Path.GetTempFileName();
            // OnError is concatenated as its enum name, such as Stop. Each action string is
            // spliced in raw, so the actions must already be well-formed XML.
            File.WriteAllText(file,
                "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<Script>\n" +
                "  <Name>Essai</Name>\n" +
                "  <ApplicationVersion>" + Application.ProductVersion + "</ApplicationVersion>\n" +
                "  <Actions>" + string.Concat(actions) + "</Actions>\n" +
                "  <OnError>" + onError + "</OnError>\n</Script>\n");
            try { return Script.Load(file); }
            finally { File.Delete(file); }
        }

        static string TextAction(string function, string options)
        {
            // Function and options go in unescaped. Options is the inner XML of the Options
            // element, with one child per option field.
            return "<ScriptAction><FuncType>TextFunction</FuncType><Function>" + function +
                "</Function><Options>" + options + "</Options></ScriptAction>";
        }

        static readonly string Sort = TextAction("SortLines", "<Reverse>true</Reverse>");
        /// <summary>
        /// With PatternIsRegex set, ^f.g$ removes a whole line of exactly three characters such as
        /// fig, but keeps figue.
        /// </summary>
        static readonly string Remove = TextAction("RemoveLines", "<pattern>^f.g$</pattern><PatternIsRegex>true</PatternIsRegex>");

        [Fact]
        public void MacroFileSortsThenRemovesLinesOfTheCurrentTab()
        {
            using (Notepad notepad = new Notepad())
            {
                notepad.CurrentTextBox.Text = "fig\r\npear\r\napple\r\nfigue";
                // A reverse ordinal sort gives pear, figue, fig, apple. Then ^f.g$ drops fig,
                // which leaves the expected text.
                Script script = LoadMacro(ActionPreference.Stop, Sort, Remove);

                Assert.True(script.Run());
                Assert.Equal("pear\r\nfigue\r\napple", notepad.CurrentTextBox.Text);
            }
        }

        [Theory]
        [InlineData(ActionPreference.Stop, false, "pear\r\nfig\r\napple")]
        [InlineData(ActionPreference.Continue, true, "pear\r\napple")]
        public void UnknownFunctionStopsOnlyWhenOnErrorIsStop(ActionPreference onError, bool result, string text)
        {
            using (Notepad notepad = new Notepad())
            {
                notepad.CurrentTextBox.Text = "apple\r\nfig\r\npear";
                // Sort first gives pear, fig, apple. With Stop, Run returns false at the unknown
                // function and Remove never runs, so fig stays. With Continue, Run skips that
                // action, still runs Remove and returns true.
                Script script = LoadMacro(onError, Sort, TextAction("NoSuchFunction", ""), Remove);

                Assert.Equal(result, script.Run());
                Assert.Equal(text, notepad.CurrentTextBox.Text);
            }
        }

        [Fact]
        public void RemoveLinesTakesPlainTextUnlessPatternIsRegex()
        {
            ActionOptions options = new ActionOptions { pattern = "a.c" };
            // As plain text the dot matches only a dot, so only a.c1 goes. As a regex it matches
            // any character, so abc goes too. Both cases show that a line is removed when the
            // pattern occurs anywhere in it.
            Assert.Equal("abc\nx", Notepad.RemoveLines("a.c1\nabc\nx", options));
            options.PatternIsRegex = true;
            Assert.Equal("x", Notepad.RemoveLines("a.c1\nabc\nx", options));
        }

        [Fact]
        public void SortLinesIsOrdinal()
        {
            // Ordinal order puts uppercase B (code 66) before lowercase a and b, which a
            // culture-aware comparison would not.
            Assert.Equal("B\na\nb", Notepad.SortLines("b\na\nB", new ActionOptions()));
        }

        [Fact]
        public void TextFunctionChangesEveryTabWithDoItForAllFiles()
        {
            using (Notepad notepad = Ui.Open("b\na"))
            {
                notepad.NewTab();
                notepad.CurrentTextBox.Text = "d\nc";
                // The first tab holds b\na and the second holds d\nc. With DoItForAllFiles set,
                // both are sorted, and the test checks the first one by selecting it through the
                // control named tabs.
                notepad.RunFunction(Notepad.SortLines, new ActionOptions { DoItForAllFiles = true });

                Assert.Equal("c\nd", notepad.CurrentTextBox.Text);
                ((TabControl)notepad.Controls.Find("tabs", false).Single()).SelectedIndex = 0;
                Assert.Equal("a\nb", notepad.CurrentTextBox.Text);
            }
        }

        [Fact]
        public void ScriptTestFindsItsFunctions()
        {
            // The test passes as long as Script.Test returns without throwing.
            Script.Test();
        }
    }
}
