/*
 * Covers Notepad's text functions in two ways. Through their option dialogs, it sets dialog
 * controls by name with Ui.Accept and applies the returned options to an open window. It also
 * calls each function directly on a string, with ActionOptions built in code or from flag names,
 * as a macro gives them. The theories pair inputs with the expected output for each option.
 */
using System;
using System.Linq;
using Xunit;

namespace NotepadSharp.Tests
{
    public class TextFunctionTests
    {
        /// <summary>
        /// Runs f on a tab holding text with the options the dialog returns, and gives the new text.
        /// </summary>
        static string RunDialog(string text, Notepad.TextFunction f, System.Windows.Forms.Form dialog, params (string, object)[] settings)
        {
            using (Notepad notepad = Ui.Open(text))
            using (dialog)
            {
                // RunFunction acts on Notepad.INSTANCE, but the result is read from the window
                // that Ui.Open returned, so the test holds only when both are the same window. The
                // using blocks dispose of the window and the dialog afterwards.
                Notepad.INSTANCE.RunFunction(f, Ui.Accept(dialog, "butOk", settings));
                return notepad.CurrentTextBox.Text;
            }
        }

        /// <summary>
        /// Sets every check box of FBlanks to false. Ui.Accept applies settings in order, so
        /// entries appended after these override them with true.
        /// </summary>
        static readonly (string, object)[] NoBlankOption =
            new[] { "chkTrimLeft", "chkTrimRight", "chkRemoveSuperflu", "chkTrimTab", "chkReplaceAccents", "chkRemoveEmptyLines", "chkRemoveComments" }
            .Select(name => (name, (object)false)).ToArray();

        [Fact]
        public void PrefixDialogPrefixesEachLineButTheEmptyOnes()
        {
            // Because chkIgnoreEmpty is set, the empty middle line gets neither the prefix nor the
            // suffix.
            Assert.Equal("- a;\r\n\r\n- b;", RunDialog("a\r\n\r\nb", Notepad.PrefixLines, new FPrefix(),
                ("txtPrefix", "- "), ("txtSuffix", ";"), ("chkIgnoreEmpty", true)));
        }

        [Fact]
        public void BlanksDialogTrimsLinesAndRemovesEmptyOnes()
        {
            // Trimming both ends, collapsing the inner run of spaces and tabs and dropping the
            // line of blanks turns the input into the lines a b and c.
            Assert.Equal("a b\r\nc", RunDialog(" \ta  \t b \r\n \t \r\nc", Notepad.RemoveBlanks, new FBlanks(),
                NoBlankOption.Concat(new (string, object)[] { ("chkTrimLeft", true), ("chkTrimRight", true),
                    ("chkRemoveSuperflu", true), ("chkTrimTab", true), ("chkRemoveEmptyLines", true) }).ToArray()));
        }

        [Fact]
        public void CaseDialogChangesCase()
        {
            Assert.Equal("Hello World\r\nFoo", RunDialog("hello WORLD\r\nfoo", Notepad.ChangeCase, new FCase(),
                ("chkWordsFirstOnly", true)));
        }

        /// <summary>
        /// The letter é is two bytes in UTF-8, so it encodes to w6k=, while a alone encodes to
        /// YQ==.
        /// </summary>
        [Fact]
        public void Base64DialogEncodesLineByLine()
        {
            // The by-lines box is named chkIgnoreEmpty in FBase64.
            Assert.Equal("YQ==\r\nw6k=", RunDialog("a\r\né", Notepad.Base64, new FBase64(),
                ("radioCrypt", true), ("chkIgnoreEmpty", true)));
        }

        /// <summary>
        /// Options with the named bool fields set, as a macro sets them.
        /// </summary>
        static ActionOptions Options(string flags)
        {
            // Each comma-separated name maps to the string true. A name repeated in flags makes
            // ToDictionary throw.
            return ActionOptions.CreateFromDictionnary(flags.Split(',').ToDictionary(flag => flag, flag => "true"));
        }

        /// <summary>
        /// Without Tabs, Left and Right change nothing here, because the text starts and ends with
        /// a tab. IgnoreSpaces alone shortens only runs of spaces, while with Tabs the mixed run
        /// between a and b becomes one space. Comment lines start with //, ', :: or REM in any
        /// case, and remarque survives because rem must stand alone.
        /// </summary>
        [Theory]
        [InlineData("Left", "\t a \t b \t", "\t a \t b \t")]
        [InlineData("Left,Tabs", "\t a \t b \t", "a \t b \t")]
        [InlineData("Right", "\t a \t b \t", "\t a \t b \t")]
        [InlineData("Right,Tabs", "\t a \t b \t", "\t a \t b")]
        [InlineData("IgnoreSpaces", "\t a  \t  b \t", "\t a \t b \t")]
        [InlineData("IgnoreSpaces,Tabs", "\t a  \t  b \t", "\t a b \t")]
        [InlineData("IgnoreAccents", "Éléphant à ça", "Elephant a ca")]
        [InlineData("IgnoreEmptyLines", "a\n\n \t\nb", "a\nb")]
        [InlineData("IgnoreComments", "// j\n  ' v\n:: b\nREM b\nremarque\nrem", "remarque")]
        public void RemoveBlanksOptions(string flags, string text, string expected)
        {
            Assert.Equal(expected, Notepad.RemoveBlanks(text, Options(flags)));
        }

        /// <summary>
        /// The Forced variants only raise the first letter of each line, sentence or word and leave
        /// the rest as it is. The Only variants also lower the rest. The reverse option swaps the
        /// case of each letter.
        /// </summary>
        [Theory]
        [InlineData("upper", "HELLO WORLD. FINE!\nNEW LINE")]
        [InlineData("lower", "hello world. fine!\nnew line")]
        [InlineData("reverse", "Hello World. FINE!\nNew Line")]
        [InlineData("LinesFirstForced", "HELLO wORLD. fine!\nNEW lINE")]
        [InlineData("LinesFirstOnly", "Hello world. fine!\nNew line")]
        [InlineData("SentencesFirstForced", "HELLO wORLD. Fine!\nNEW lINE")]
        [InlineData("WordsFirstForced", "HELLO WORLD. Fine!\nNEW LINE")]
        [InlineData("WordsFirstOnly", "Hello World. Fine!\nNew Line")]
        public void ChangeCaseOptions(string caseOption, string expected)
        {
            Assert.Equal(expected, Notepad.ChangeCase("hELLO wORLD. fine!\nnEW lINE", new ActionOptions { CaseOptions = caseOption }));
        }

        [Fact]
        public void PrefixLinesTakesANullPrefixAsEmpty()
        {
            // Only after is set, so the null prefix adds nothing, and the empty line still gets
            // the suffix.
            Assert.Equal("a!\n!\nb!", Notepad.PrefixLines("a\n\nb", new ActionOptions { after = "!" }));
        }

        [Fact]
        public void Base64DecodesLineByLineAndRefusesOtherText()
        {
            using (Notepad notepad = Ui.Open("YQ==\n\nw6k="))
            {
                // Decoding line by line keeps the empty line empty.
                notepad.RunFunction(Notepad.Base64, Options("Reverse,LinesByLines"));
                Assert.Equal("a\n\né", notepad.CurrentTextBox.Text);
            }
            // Text that is not Base64 throws FormatException straight out of the function, with no
            // window involved.
            Assert.Throws<FormatException>(() => Notepad.Base64("pas du base64 !", Options("Reverse")));
        }
    }
}
