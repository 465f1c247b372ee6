/*
 * Drives the editor end to end through Workspace. Each test starts the main window in a fresh
 * temporary folder and reaches private controls and handlers by reflection. It then checks tab
 * titles, editor text, files on disk, the log box and the history list. xUnit builds a new
 * instance of the class for every test, so each test gets its own Workspace, and Dispose tears it
 * down. Message boxes and file dialogs are answered by arming Answer before the action that opens
 * them, because that action blocks until the box closes.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SQLEditor;
using Xunit;
using static Tests.Workspace;

namespace Tests
{
    public class EditorTests : IDisposable
    {
        /// <summary>
        /// The constructor switches the current directory to an empty temporary folder, so that has
        /// already happened when any test body starts.
        /// </summary>
        private readonly Workspace ws = new Workspace();

        public void Dispose()
        {
            ws.Dispose();
        }

        [Fact]
        public void StartInAnEmptyFolderWritesSettingsAndMakesItsFolders()
        {
            ws.Start();
            // The default history size of 20 is expected in the written settings. The history test
            // later rewrites this exact text to shrink the limit.
            Assert.Contains("<HistorySize>20</HistorySize>", File.ReadAllText(Path.Combine(ws.Folder, "Settings.xml")));
            foreach (string folder in new[] { "dsn", "sql", "history", "output" })
            {
                Assert.True(Directory.Exists(Path.Combine(ws.Folder, folder)), folder);
            }
        }

        [Fact]
        public void NewSqlOpensEmptyTabsWithUniqueNames()
        {
            ws.Start();
            // One tab comes from the toolbar button and one from Ctrl+N sent to the first tab's
            // key handler. The expected names 1 and 2 show that numbering continues across both
            // routes.
            Click(ws.Main, "toolStripButton1");
            Press(ws.Editor(0), Keys.Control | Keys.N);
            Assert.Equal(new[] { "新規SQL1", "新規SQL2" }, ws.Documents(ws.Main).Select(d => d.TabText));
            Assert.Equal("", Azuki(ws.Editor(1)).Text);
        }

        [Fact]
        public void FileOpenedFromTheTreeIsMarkedWhenEditedAndSavedBack()
        {
            // The file is written before Start so that the tree, filled at start-up, holds exactly
            // one node; Single fails otherwise.
            ws.Write("sql/q.sql", "select 1");
            ws.Start();
            TreeNode node = Get<TreeView>(ws.Main, "treeView1").Nodes.Cast<TreeNode>().Single();
            // The handler is called with a null sender and a double-click event for the node, as
            // the tree would raise it.
            Call(ws.Main, "treeView1_NodeMouseDoubleClick", null, new TreeNodeMouseClickEventArgs(node, MouseButtons.Left, 2, 0, 0));
            Form1 editor = ws.Editor(0);
            Assert.Equal("q.sql", editor.TabText);
            Assert.Equal("select 1", Azuki(editor).Text);

            // Setting Text counts as an edit, which is expected to put an asterisk before the tab
            // title.
            Azuki(editor).Text = "select 2";
            Assert.Equal("*q.sql", editor.TabText);
            Press(editor, Keys.Control | Keys.S);
            // The file is read with the system default encoding, the same one Workspace.Write used
            // to create it.
            Assert.Equal("select 2", File.ReadAllText(Path.Combine(ws.Folder, "sql", "q.sql"), System.Text.Encoding.Default));
            Assert.Equal("q.sql", editor.TabText);
            Assert.Contains("「q.sql」を保存しました。", ws.Log);
        }

        [Fact]
        public void SaveAsWritesTheFileAndItJoinsTheTree()
        {
            ws.Start();
            ws.Main.CreateNewDocument();
            Form1 editor = ws.Editor(0);
            Azuki(editor).Text = "select 1";
            // Answer is armed before Ctrl+S because the save dialog for an untitled tab blocks
            // until the timer presses its Save button.
            Answer("Save");
            Press(editor, Keys.Control | Keys.S);
            System.Text.Encoding encoding = System.Text.Encoding.Default;
            // The file must hold the encoding's preamble followed by the text bytes. For an
            // encoding with no preamble, the expected bytes are just the text.
            Assert.Equal(encoding.GetPreamble().Concat(encoding.GetBytes("select 1")), File.ReadAllBytes(Path.Combine(ws.Folder, "sql", "新規SQL1.sql")));
            Assert.Equal("新規SQL1.sql", editor.TabText);
            // Saving must also add the new file as the tree's first node.
            Assert.Equal("新規SQL1.sql", Get<TreeView>(ws.Main, "treeView1").Nodes[0].Text);
        }

        [Fact]
        public void ClosingAnEditedTabAsksFirst()
        {
            ws.Start();
            ws.Main.CreateNewDocument();
            Azuki(ws.Editor(0)).Text = "select 1";
            // Answering No keeps the tab open with its edited marker. Only Yes, armed for the
            // second attempt, lets the tab close.
            Answer("No");
            Click(ws.Editor(0), "このタブを閉じるToolStripMenuItem");
            Assert.Equal("*新規SQL1", ws.Editor(0).TabText);
            Answer("Yes");
            Click(ws.Editor(0), "このタブを閉じるToolStripMenuItem");
            Assert.Empty(ws.Documents(ws.Main));
        }

        [Fact]
        public void BannedStatementIsRefusedButTheRunIsKeptInHistory()
        {
            ws.Start();
            ws.Main.CreateNewDocument();
            Azuki(ws.Editor(0)).Text = "DROP TABLE emp";
            // OK answers the message box expected after the refusal, so the key press can return.
            Answer("OK");
            Press(ws.Editor(0), Keys.Control | Keys.Enter);
            // The missing log line shows the statement never ran, and the single history file
            // shows the run was still recorded.
            Assert.DoesNotContain("SQLコマンドを実行します。", ws.Log);
            Assert.Single(Directory.GetFiles(Path.Combine(ws.Folder, "history")));
        }

        [Fact]
        public void HistoryBeyondItsSizeDropsTheOldestFileAndListEntry()
        {
            // The names sort by their digits, so the file ending in 000 is the oldest.
            ws.Write("history/20200101000000000.sql", "select 1");
            ws.Write("history/20200101000000001.sql", "select 2");
            ws.Start();
            string settings = Path.Combine(ws.Folder, "Settings.xml");
            // The limit is shrunk to 2 after start-up, so the limit in force when SaveHistory runs
            // is 2.
            File.WriteAllText(settings, File.ReadAllText(settings).Replace("<HistorySize>20<", "<HistorySize>2<"));
            ws.Main.CreateNewDocument();

            // Saving makes three entries against a limit of 2. The oldest, ending in 000, must
            // leave both the folder and the list box, leaving 001 and the new one.
            ws.Editor(0).SaveHistory("select 3");

            string[] files = Directory.GetFiles(Path.Combine(ws.Folder, "history")).Select(Path.GetFileNameWithoutExtension).OrderBy(f => f).ToArray();
            // Each list item's text begins with the file name before a space. Its first word is
            // compared with the sorted file names, including their order.
            string[] entries = Get<ListBox>(ws.Main, "listBox1").Items.Cast<object>().Select(i => i.ToString().Split(' ')[0]).ToArray();
            Assert.Equal(2, files.Length);
            Assert.Equal("20200101000000001", files[0]);
            Assert.Equal(files, entries);
        }

        [Fact]
        public void HistoryEntryOpensInANewTab()
        {
            // A two-line entry with CRLF checks that its line breaks survive opening into a tab.
            ws.Write("history/20200101000000000.sql", "select 1\r\nfrom t");
            ws.Start();
            // The double-click handler is called with the first entry selected.
            Get<ListBox>(ws.Main, "listBox1").SelectedIndex = 0;
            Call(ws.Main, "listBox1_DoubleClick", null, EventArgs.Empty);
            Assert.Equal("select 1\r\nfrom t", Azuki(ws.Editor(0)).Text);
        }

        [Fact]
        public void FormatKeyIndentsTheDocument()
        {
            ws.Start();
            ws.Main.CreateNewDocument();
            Azuki(ws.Editor(0)).Text = "select a,b from t";
            // Ctrl+Q formats the whole document. The expected text uses two-space indents, comma
            // at line end with items kept on one line, and CRLF breaks.
            Press(ws.Editor(0), Keys.Control | Keys.Q);
            Assert.Equal("select\r\n  a, b\r\nfrom\r\n  t", Azuki(ws.Editor(0)).Text);
        }

        [Fact]
        public void FormatAndLineBreakRemovalWorkOnTheSelectionOnly()
        {
            ws.Start();
            ws.Main.CreateNewDocument();
            Form1 editor = ws.Editor(0);
            var doc = Azuki(editor).Document;
            Azuki(editor).Text = "a\r\nb\nc\rd\r\nselect x from t";
            // Anchor 0 and caret 8 cover "a\r\nb\nc\rd", which holds all three kinds of line
            // break, but not the CRLF before select.
            doc.SetSelection(0, 8);
            // Ctrl+Shift+Q turns each break inside the selection into one space, giving "a b c d",
            // and leaves the rest untouched.
            Press(editor, Keys.Control | Keys.Shift | Keys.Q);
            Assert.Equal("a b c d\r\nselect x from t", Azuki(editor).Text);

            // Anchor at the end and caret at 9 select backwards over "select x from t". That text
            // starts after "a b c d\r\n", which is 7 characters plus 2. Only that part may be
            // formatted.
            doc.SetSelection(Azuki(editor).Text.Length, 9);
            Click(editor, "ドキュメントを整形ToolStripMenuItem");
            Assert.Equal("a b c d\r\nselect\r\n  x\r\nfrom\r\n  t", Azuki(editor).Text);
        }

        [Fact]
        public void CommentOutAndUncommentEveryTouchedLine()
        {
            ws.Start();
            ws.Main.CreateNewDocument();
            Form1 editor = ws.Editor(0);
            Azuki(editor).Text = "l1\r\nl2\nl3\r\nl4";
            // Anchor 8 and caret 1 select backwards from inside "l3" to inside "l1". Three lines
            // are touched, though none is fully covered.
            Azuki(editor).Document.SetSelection(8, 1);
            Click(editor, "コメントToolStripMenuItem");
            Assert.Equal("--l1\r\n--l2\n--l3\r\nl4", Azuki(editor).Text);

            Azuki(editor).Document.SetSelection(0, Azuki(editor).Text.Length);
            // Selecting the whole text removes the "--" prefixes again, and the mixed line breaks
            // come back unchanged.
            Click(editor, "コメントを解除ToolStripMenuItem");
            Assert.Equal("l1\r\nl2\nl3\r\nl4", Azuki(editor).Text);
        }

        [Fact]
        public void ReplaceAllChangesEveryOccurrenceAndMarksTheTab()
        {
            ws.Start();
            ws.Main.CreateNewDocument();
            Form1 editor = ws.Editor(0);
            Azuki(editor).Text = "a = 1 and a = 2 or a = 3";
            Press(editor, Keys.Control | Keys.H);
            ReplaceDialog dialog = Get<ReplaceDialog>(editor, "replaceDialog");
            Get<TextBox>(dialog, "textBox1").Text = "a =";
            Get<TextBox>(dialog, "textBox2").Text = "b <>";
            // button3 replaces all three "a =" with "b <>" in one go.
            Get<Button>(dialog, "button3").PerformClick();
            Assert.Equal("b <> 1 and b <> 2 or b <> 3", Azuki(editor).Text);
            Assert.Equal("*新規SQL1", editor.TabText);
        }

        [Fact]
        public void ReplaceChangesTheFoundSelectionThenFindsTheNext()
        {
            ws.Start();
            ws.Main.CreateNewDocument();
            Form1 editor = ws.Editor(0);
            Azuki(editor).Text = "x y x y";
            Click(editor, "置換ToolStripMenuItem");
            ReplaceDialog dialog = Get<ReplaceDialog>(editor, "replaceDialog");
            Get<TextBox>(dialog, "textBox1").Text = "x";
            Get<TextBox>(dialog, "textBox2").Text = "zz";
            // The first press only finds and selects the first "x", so the text is unchanged. The
            // second press replaces that selection and moves on. The next "x" was at 4 and now
            // sits at 5, because "zz" is one character longer.
            Get<Button>(dialog, "button2").PerformClick();
            Assert.Equal("x y x y", Azuki(editor).Text);
            Get<Button>(dialog, "button2").PerformClick();
            Assert.Equal("zz y x y", Azuki(editor).Text);
            Assert.Equal(5, Azuki(editor).SelectionStart);
        }

        [Fact]
        public void FindFromTheMiddleSelectsTheNextThenWrapsToTheFirst()
        {
            ws.Start();
            ws.Main.CreateNewDocument();
            Form1 editor = ws.Editor(0);
            Azuki(editor).Text = "ab ab ab";
            // A caret at 4 is inside the second "ab", which starts at 3. The search therefore
            // finds the one at 6, then wraps round to 0.
            Azuki(editor).Document.SetSelection(4, 4);
            Press(editor, Keys.Control | Keys.F);
            FindDialog dialog = Get<FindDialog>(editor, "findDialog");
            // The dialog title is expected to carry the tab name.
            Assert.Contains("新規SQL1", dialog.Text);
            Get<TextBox>(dialog, "textBox1").Text = "ab";
            Get<Button>(dialog, "button1").PerformClick();
            Assert.Equal(6, Azuki(editor).SelectionStart);
            Get<Button>(dialog, "button1").PerformClick();
            Assert.Equal(0, Azuki(editor).SelectionStart);
            Assert.Equal("ab", Azuki(editor).SelectedText);
        }

        [Fact]
        public void CopyAndCutAreEnabledOnlyWithASelectionAndPasteInserts()
        {
            ws.Start();
            ws.Main.CreateNewDocument();
            Form1 editor = ws.Editor(0);
            Azuki(editor).Text = "select 1";
            // This is an empty selection at the end of the text.
            Azuki(editor).Document.SetSelection(8, 8);
            // The Opening handler is what sets Enabled on the menu items, so it is called again
            // after each selection change.
            Call(editor, "contextMenuStrip1_Opening", null, new System.ComponentModel.CancelEventArgs());
            Assert.False(Get<ToolStripMenuItem>(editor, "コピーToolStripMenuItem").Enabled);
            Assert.False(Get<ToolStripMenuItem>(editor, "切り取りToolStripMenuItem").Enabled);

            Azuki(editor).Document.SetSelection(0, 7);
            Call(editor, "contextMenuStrip1_Opening", null, new System.ComponentModel.CancelEventArgs());
            Assert.True(Get<ToolStripMenuItem>(editor, "コピーToolStripMenuItem").Enabled);
            Assert.True(Get<ToolStripMenuItem>(editor, "切り取りToolStripMenuItem").Enabled);
            // Cutting offsets 0 to 7 removes "select " and leaves "1". The paste must then land
            // before "1" to give back "select 1".
            Click(editor, "切り取りToolStripMenuItem");
            Assert.Equal("1", Azuki(editor).Text);
            Call(editor, "contextMenuStrip1_Opening", null, new System.ComponentModel.CancelEventArgs());
            Assert.True(Get<ToolStripMenuItem>(editor, "貼り付けToolStripMenuItem").Enabled);
            Click(editor, "貼り付けToolStripMenuItem");
            Assert.Equal("select 1", Azuki(editor).Text);
        }

        [Fact]
        public void TabMenuClosesAllOthersThenAll()
        {
            ws.Start();
            for (int i = 0; i < 3; i++)
            {
                ws.Main.CreateNewDocument();
            }
            // This is invoked on the second tab, so only "新規SQL2" stays. It becomes index 0 for
            // the next click.
            Click(ws.Editor(1), "このタブ以外を全て閉じるToolStripMenuItem");
            Assert.Equal(new[] { "新規SQL2" }, ws.Documents(ws.Main).Select(d => d.TabText));
            Click(ws.Editor(0), "タブを全て閉じるToolStripMenuItem");
            Assert.Empty(ws.Documents(ws.Main));
        }

        [Fact]
        public void EditorLooksComeFromSettingsAndHighlightingSwitches()
        {
            ws.Start();
            string settings = Path.Combine(ws.Folder, "Settings.xml");
            // Settings are rewritten after start but before the tab opens, so the new tab must
            // take its back colour and font style from the file.
            File.WriteAllText(settings, File.ReadAllText(settings)
                .Replace("<BackColor>#FFFAF0<", "<BackColor>#102030<")
                .Replace("<FontStyle>Regular<", "<FontStyle>Bold<"));
            ws.Main.CreateNewDocument();
            Assert.Equal(ColorTranslator.FromHtml("#102030"), Azuki(ws.Editor(0)).BackColor);
            Assert.True(Azuki(ws.Editor(0)).Font.Bold);
            // Highlighting is expected to be on by default.
            Assert.NotNull(Azuki(ws.Editor(0)).Highlighter);

            // toolStripButton3 turns highlighting off both for the open tab and for tabs created
            // afterwards.
            Click(ws.Main, "toolStripButton3");
            Assert.Null(Azuki(ws.Editor(0)).Highlighter);
            ws.Main.CreateNewDocument();
            Assert.Null(Azuki(ws.Editor(1)).Highlighter);
        }
    }
}
