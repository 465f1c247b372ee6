/*
 * A SQL editor tab hosted by the main window. It keeps SQL text in an Azuki editor, runs it
 * statement by statement against the data source named in the main window's combo box, and opens
 * each returned data set as a result tab in a collapsible lower pane. It also saves the text to
 * .sql files and writes every run into a size-capped history folder. Three pieces of state work
 * together: filename is the bare name shown as the tab title, Tag holds the full path used by
 * overwrite-save, and isChange marks unsaved edits. Those edits put a '*' in the title and trigger
 * a prompt on close.
 */
using System;
using System.IO;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using System.Data.OleDb;
using Excel = Microsoft.Office.Interop.Excel;
using System.Windows.Forms;
using System.Text.RegularExpressions;

using Sgry.Azuki;
using Sgry.Azuki.Highlighter;
using Sgry.Azuki.WinForms;
using WeifenLuo.WinFormsUI.Docking;
using CalraBex.Sql;

namespace SQLEditor
{
    public partial class Form1 : DockContent
    {
        // フィールド
        private MainWindow mainWindow;
        /// <summary>
        /// Receives executed SQL, messages from the data access object, save confirmations and save
        /// errors.
        /// </summary>
        private Logger logger;
        /// <summary>
        /// Rebuilt for every executed statement from the DSN folder in the current settings.
        /// </summary>
        private DataSourceFiles dsf;
        /// <summary>
        /// File name without directory, used as the tab title (prefixed with '*' while dirty) and
        /// as the default name in the save dialog.
        /// </summary>
        private string filename;
        /// <summary>
        /// Set on the first edit after load or save, cleared by a successful save, and checked when
        /// the tab closes.
        /// </summary>
        private bool isChange;
        /// <summary>
        /// The find and replace dialogs are never opened together: each Show method opens its own
        /// dialog only when neither one is open.
        /// </summary>
        private FindDialog findDialog;
        private ReplaceDialog replaceDialog;
        
        // プロパティ
        public string FileName
        {
            get { return this.filename; }
        }
        private bool azukiHighlighterFlg = true;
        /// <summary>
        /// Setting the value applies it at once, rebuilding or removing the editor's highlighter.
        /// </summary>
        public bool AzukiHighlighter
        {
            get
            {
                return azukiHighlighterFlg;
            }
            set
            {
                azukiHighlighterFlg = value;
                this.SetAzukiHighlighter();
            }
        }

        /// <summary>
        /// title becomes both the tab text and filename, and filepath goes to Tag, so SaveSQL
        /// overwrites that path directly.
        /// </summary>
        public Form1(String title, String sql , String filepath, MainWindow m, Logger l)
        {
            InitializeComponent();
            this.mainWindow = m;
            this.logger = l;
            this.azukiControl1.Text = sql;
            this.Text = title;
            this.filename = title;
            this.Tag = filepath;                    // ファイルのフルパスを入れておく
            // The results pane stays hidden until a statement returns at least one table.
            this.splitContainer1.Panel2Collapsed = true;
            // The tab strip gets the close-tab menu and the editor gets the edit/run menu.
            this.TabPageContextMenuStrip = this.contextMenuStrip2;
            this.azukiControl1.ContextMenuStrip = this.contextMenuStrip1;
            // Reset last, in case setting the initial text above raised TextChanged and marked the
            // tab dirty.
            this.isChange = false;
        }

        /// <summary>
        /// Builds a new KeywordHighlighter on every call, so changed colours or keywords take
        /// effect when the property is set again.
        /// </summary>
        private void SetAzukiHighlighter()
        {
            if (azukiHighlighterFlg)
            {
                // モードインスタンスを作る
                KeywordHighlighter h = new KeywordHighlighter();
                // キーワードを追加する
                h.AddKeywordSet(new string[] {
                    "all", "and","as","asc", "at","between", "both", "by",
                    "case","current","current_date","current_time","current_timestamp",
                    "date","day","declare","desc","distinct",
                    "each","else","end","exists","fetch","final",
                    "first","for","from","full","group",
                    "having","in","inner","into","is","isnull",
                    "join","left","like","limit","load","no","not","notnull","null",
                    "of","off","offset","on","only","or","order","outer",
                    "right","select","then","time","timestamp","to",
                    "union","until","using","when","where","with","without",
                }, CharClass.Keyword);
                // The same words in upper case, registered as a second class; both classes receive
                // the same colour below.
                h.AddKeywordSet(new string[] {
                    "ALL", "AND","AS","ASC", "AT","BETWEEN", "BOTH", "BY",
                    "CASE","CURRENT","CURRENT_DATE","CURRENT_TIME","CURRENT_TIMESTAMP",
                    "DATE","DAY","DECLARE","DESC","DISTINCT",
                    "EACH","ELSE","END","EXISTS","FETCH","FINAL",
                    "FIRST","FOR","FROM","FULL","GROUP",
                    "HAVING","IN","INNER","INTO","IS","ISNULL",
                    "JOIN","LEFT","LIKE","LIMIT","LOAD","NO","NOT","NOTNULL","NULL",
                    "OF","OFF","OFFSET","ON","ONLY","OR","ORDER","OUTER",
                    "RIGHT","SELECT","THEN","TIME","TIMESTAMP","TO",
                    "UNION","UNTIL","USING","WHEN","WHERE","WITH","WITHOUT",
                }, CharClass.Keyword2);

                // 囲み構文を追加する
                h.AddEnclosure("'", "'", CharClass.String, false, '\\');                   // ''
                // Verbatim @"..." strings use '"' as their escape character, so a doubled quote
                // stays inside the string.
                h.AddEnclosure("@\"", "\"", CharClass.String, true, '"');                  // @""
                h.AddEnclosure("\"", "\"", CharClass.String, false, '\\');                 // ""
                h.AddEnclosure("/**", "*/", CharClass.DocComment, true);                  // /** */
                h.AddEnclosure("/*", "*/", CharClass.Comment, true);                       // /* */

                // 行単位の構文を追加する
                h.AddLineHighlight("---", CharClass.DocComment);                            // ---
                // "---" is registered before "--" for the same reason as the enclosures above.
                h.AddLineHighlight("--", CharClass.Comment);                                // --

                // keyword 1/2 の色を変更
                Color foreColor, backColor;
                // Only the current keyword background is used, so that keywords keep the scheme's
                // background while their foreground becomes blue.
                azukiControl1.ColorScheme.GetColor(CharClass.Keyword, out foreColor, out backColor);
                azukiControl1.ColorScheme.SetColor(CharClass.Keyword, Color.Blue, backColor);
                azukiControl1.ColorScheme.SetColor(CharClass.Keyword2, Color.Blue, backColor);

                // マクロの色を変更
                azukiControl1.ColorScheme.SetColor(CharClass.Macro, Color.Blue, backColor);

                // AzukiControl にモードを設定
                azukiControl1.Highlighter = h;
            }
            else
            {
                // A null highlighter turns syntax colouring off.
                azukiControl1.Highlighter = null;
            }
        }

        /// <summary>
        /// Reads font and colours from a fresh SettingsManager each call, so it can be called again
        /// after the settings change.
        /// </summary>
        public void SetAzukiLooks()
        {
            // エディタコンロトールに各種設定を行う
            SettingsManager sm = new SettingsManager(mainWindow, logger);

            FontInfo fontInfo = new FontInfo();
            fontInfo.Name = sm.FontName;
            float size = System.Windows.Forms.Control.DefaultFont.Size;
            // The size is applied only when the setting parses, and the cast truncates: "10.5"
            // gives a size of 10. Otherwise the FontInfo keeps its own size.
            if (float.TryParse(sm.FontSize, out size))
            {
                fontInfo.Size = (int)size;
            }
            // Enum.Parse accepts a FontStyle name such as "Bold" or a comma list such as "Bold,
            // Italic", and throws on any other text.
            fontInfo.Style = (FontStyle)Enum.Parse(typeof(FontStyle), sm.FontStyle);
            azukiControl1.FontInfo = fontInfo;
            // FromHtml takes "#RRGGBB" values or named colours.
            azukiControl1.ForeColor = ColorTranslator.FromHtml(sm.ForeColor);
            azukiControl1.BackColor = ColorTranslator.FromHtml(sm.BackColor);
        }

        /// <summary>
        /// Runs the editor text one statement at a time. Banned statements get a message box, the
        /// rest go through DA. Each returned data set opens a result tab. The whole text is then
        /// written to history.
        /// </summary>
        public void controlDb()
        {
            string sqlText = azukiControl1.Text;
            // Every ';' splits, with no regard to quotes or comments. For example, "select 1;
            // select 2;" gives "select 1", " select 2" and "", and the empty piece is skipped
            // after trimming.
            string[] sqls = sqlText.Split(';');
            // An empty editor returns here, before the previous results are cleared and before
            // anything is written to history.
            if (sqlText.Equals(string.Empty)) { return; }
            // Earlier result tabs are closed once per run, so the pane shows only this run's
            // results.
            ClearDockPanel2();
            for (int i = 0; i < sqls.Length; i++)
            {
                SettingsManager sm = new SettingsManager(mainWindow, logger);
                string banString = sm.BanString; // 使えないクエリ文字列（設定画面から変更可能）
                String sql = sqls[i].Trim();
                if (sql != "")
                {
                    // The ban setting is used as a regular expression, case-insensitive; a match
                    // anywhere in a statement blocks it.
                    Regex banRegex = new Regex(banString, RegexOptions.IgnoreCase);
                    Match banMatch = banRegex.Match(sql);
                    if(banMatch.Success == false) // 禁止文字列が含まれていない場合 
                    { 
                        dsf = new DataSourceFiles(sm.DsnFolder);
                        // The DSN is looked up by the name currently shown in the main window's
                        // combo box, so each statement uses whatever is selected at that moment.
                        DA da = new DA(dsf.GetDSN(mainWindow.ToolStripComboBox1_Text));
                        DataSet ds = null;
                        logger.Write("SQLコマンドを実行します。\r\n------------------------------ 入力コマンド ------------------------------\r\n" + sql + "\r\n-----------------------------------------------------------------------");
                        if (sql.Trim() != "")
                        {
                            ds = da.execute(sql);
                        }

                        // A result tab opens only for a non-null data set with at least one table.
                        // CreateNewResultName gives each tab a unique name: 結果1, 結果2 and so on.
                        if (ds != null && ds.Tables.Count > 0)
                        {
                            ResultViewer rv;
                            rv = new ResultViewer(this, ds, CreateNewResultName("結果"), this.Text, sql, logger, mainWindow.HasExcel, mainWindow);
                            rv.Show(dockPanel2, DockState.Document);
                            splitContainer1.Panel2Collapsed = false;
                        }

                        // Messages from DA are logged whether or not a data set came back.
                        if (da.msg != "")
                        {
                            logger.Write(da.msg);
                        }
                        da = null;
                    }
                    else
                    {
                        MessageBox.Show("("+banString+")は使用できません。");
                    }
                }
            }
            // History gets the full editor text once per run, not each statement, even when every
            // statement was banned.
            SaveHistory(azukiControl1.Text);

        }
        private void Form1_Load(object sender, EventArgs e)
        {
            SetAzukiHighlighter();
            SetAzukiLooks();
        }

        /// <summary>
        /// Shortcut keys for the editor. Each branch runs one action, and keys that match no branch
        /// return with the event untouched.
        /// </summary>
        private void azukiControl1_KeyDown(object sender, KeyEventArgs e)
        {
            // ctrl + enterでSQLコマンド実行
            if (e.KeyCode == Keys.Return
                && (e.Modifiers & Keys.Control) == Keys.Control)
            {
                controlDb();
                // Keeps the Enter from also inserting a line break into the SQL.
                e.SuppressKeyPress = true;
            }
            // ctrl + n で新規SQL作成
            else if (e.KeyCode == Keys.N
                && (e.Modifiers & Keys.Control) == Keys.Control)
            {
                mainWindow.CreateNewDocument();
            }
            // ctrl + s で上書き保存
            else if (e.KeyCode == Keys.S
                && (e.Modifiers & Keys.Control) == Keys.Control)
            {
                SaveSQL();
            }
            // 検索
            else if (e.KeyCode == Keys.F
                && (e.Modifiers & Keys.Control) == Keys.Control)
            {
                ShowFindDialog();
            }
            // 置換
            else if ((e.KeyCode == Keys.R || e.KeyCode == Keys.H)
                && (e.Modifiers & Keys.Control) == Keys.Control)
            {
                ShowReplaceDialog();
            }
            // 改行カット
            else if (e.KeyCode == Keys.Q
                && (e.Modifiers & Keys.Control) == Keys.Control
                && (e.Modifiers & Keys.Shift) == Keys.Shift)
            {
                EraseNewLine();
            }
            // インデント調整
            else if (e.KeyCode == Keys.Q
                && (e.Modifiers & Keys.Control) == Keys.Control)
            {
                IndentSQL();
            }
            else
            {
                return;
            }

        }
        /// <summary>
        /// Joins lines into one by turning each line break in the selection, or in the whole
        /// document when nothing is selected, into a single space.
        /// </summary>
        public void EraseNewLine()
        {
            string selectText = string.Empty;
            int anchorPos = 0;
            int caretPos = 0;

            azukiControl1.Document.GetSelection(out anchorPos, out caretPos);
            // An empty selection widens the range to the whole document.
            if (anchorPos == caretPos)
            {
                anchorPos = 0;
                caretPos = azukiControl1.Document.Length;
            }
            selectText = azukiControl1.Document.GetTextInRange(anchorPos, caretPos);
            // "\r\n" is replaced first so that a CRLF becomes one space rather than two. For
            // example, "a\r\nb" becomes "a b".
            selectText = selectText.Replace("\r\n", " ");
            selectText = selectText.Replace("\r", " ");
            selectText = selectText.Replace("\n", " ");
            azukiControl1.Document.Replace(selectText, anchorPos, caretPos);
        }

        /// <summary>
        /// Reformats the selection, or the whole document when nothing is selected, with the
        /// CalraBex SqlFormatter using a two-space indent and CommaEndOfLineType.None.
        /// </summary>
        public void IndentSQL()
        {
            string allSql = string.Empty;
            string formattedSql = string.Empty;
            int anchorPos = 0;
            int caretPos = 0;
            
            azukiControl1.Document.GetSelection(out anchorPos, out caretPos);
            if (anchorPos == caretPos)
            {
                anchorPos = 0;
                caretPos = azukiControl1.Document.Length;
            }
            allSql = azukiControl1.Document.GetTextInRange(anchorPos, caretPos);

            SqlRule rule = new SqlRule();
            rule.CommaEndOfLineType = CommaEndOfLineType.None;
            rule.IndentString = "  ";
            SqlFormatter formatter = new SqlFormatter(rule);
            formattedSql = formatter.Format(allSql);


            azukiControl1.Document.Replace(formattedSql, anchorPos,caretPos);

        }

        private void このタブを閉じるToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        private void タブを全て閉じるToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Closes every document the main window holds, including this tab.
            mainWindow.CloseAllDocument();
        }

        private void このタブ以外を全て閉じるToolStripMenuItem_Click(object sender, EventArgs e)
        {
            mainWindow.CloseAllDocumentWithout(this);
        }

        private void ドキュメントを整形ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            IndentSQL();
        }

        private void PleaseWait()
        {
            System.Windows.Forms.MessageBox.Show("この機能は今作ってるとこです。しばし待て。");
        }

        private void 検索ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowFindDialog();            
        }
        private void 置換ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowReplaceDialog();
        }

        private void ShowFindDialog()
        {
            // Opens a find dialog only when neither a find nor a replace dialog is open; otherwise
            // the call does nothing.
            if (this.findDialog == null || this.findDialog.IsDisposed)
            {
                if (this.replaceDialog == null || this.replaceDialog.IsDisposed)
                {
                    this.findDialog = new FindDialog(this.azukiControl1, this.Text);
                    this.findDialog.StartPosition = FormStartPosition.Manual;
                    // Centres the dialog over the main window. For example, a main window at Left
                    // 100 and Width 900 with a 300-wide dialog gives 100 + (900 - 300) / 2 = 400.
                    this.findDialog.Left = this.mainWindow.Left
                        + (this.mainWindow.Width - this.findDialog.Width) / 2;
                    this.findDialog.Top = this.mainWindow.Top
                        + (this.mainWindow.Height - this.findDialog.Height) / 2;
                    // Owned by the main window, so it stays above it.
                    this.findDialog.Owner = this.mainWindow;
                    this.findDialog.Show();
                }
            }
        }

        /// <summary>
        /// Same rules and centring as ShowFindDialog, but opens the replace dialog.
        /// </summary>
        private void ShowReplaceDialog()
        {
            if (this.findDialog == null || this.findDialog.IsDisposed)
            {
                if (this.replaceDialog == null || this.replaceDialog.IsDisposed)
                {
                    this.replaceDialog = new ReplaceDialog(this.azukiControl1, this.Text);
                    this.replaceDialog.StartPosition = FormStartPosition.Manual;
                    this.replaceDialog.Left = this.mainWindow.Left
                        + (this.mainWindow.Width - this.replaceDialog.Width) / 2;
                    this.replaceDialog.Top = this.mainWindow.Top
                        + (this.mainWindow.Height - this.replaceDialog.Height) / 2;
                    this.replaceDialog.Owner = this.mainWindow;
                    this.replaceDialog.Show();
                }
            }
        }

        // 指定された名前のDocumentを探す
        // ※なければnull
        private IDockContent FindDocument(string text)
        {
            // Linear search over the result tabs, comparing tab text exactly.
            foreach (IDockContent content in dockPanel2.Contents)
            {
                if (content.DockHandler.TabText == text)
                    return content;
            }
            return null;
        }

        // 新しい実行結果のタブに名前を付ける
        private string CreateNewResultName(string prefix)
        {
            // Returns the first free number from 1 upward. If 結果1 and 結果2 exist it returns 結果3; if
            // only 結果2 exists it returns 結果1.
            int i = 1;
            String s = prefix + i;
            while (FindDocument(s) != null)
            {
                i++;
                s = prefix + i;
            }
            return s;
        }

        public void CheckSplitContainer()
        {
            // Collapses the results pane only when exactly one content remains; any other count
            // leaves the pane as it is.
            int contents = dockPanel2.Contents.Count;
            if (contents == 1)
            {
                splitContainer1.Panel2Collapsed = true;
            }
        }

        // dockPanel2の子を全て閉じる
        public void ClearDockPanel2()
        {
            // The count is taken before the loop and index 0 is closed each time, which relies on
            // each Close removing the content from the collection.
            int contents = dockPanel2.Contents.Count;
            for (int i = 0; i < contents; i++)
            {
                ((DockContent)dockPanel2.Contents[0]).Close();
            }
        }

        // dc以外のdockPanel2の子を全て閉じる
        public void CloseAllDocumentWithout(DockContent dc)
        {
            // The contents are copied into an array first, so closing tabs does not change the
            // collection being enumerated.
            int contents = dockPanel2.Contents.Count;
            DockContent[] dcs = new DockContent[contents];
            int j = 0;
            foreach ( IDockContent content in dockPanel2.Contents )
            {
                dcs[j++] = (DockContent)content;
            }
            for (int i = 0; i < contents; i++)
            {
                if( dcs[i].Equals(dc) == false )
                {
                    dcs[i].Close();
                }
            }
        }

        private void 結果をクリアToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ClearDockPanel2();
        }

        private void 実行ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            controlDb();
        }

        private void 新規SQLToolStripMenuItem_Click(object sender, EventArgs e)
        {
            mainWindow.CreateNewDocument();
        }

        private void 保存ToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void 名前を付けて保存ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveAsSQL();
        }

        private void 上書き保存ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveSQL();
        }

        private void SaveAsSQL()
        {
            // Offers the settings' SQL folder and the current file name in the save dialog, writes
            // the text, and then makes the chosen file this tab's path and title.
            SettingsManager sm = new SettingsManager(mainWindow, logger);

            this.saveFileDialog1.Title = "SQLの保存";
            this.saveFileDialog1.InitialDirectory = sm.SqlFolder;
            this.saveFileDialog1.FileName = this.filename;
            this.saveFileDialog1.Filter = "SQLファイル|*.sql";
            //[保存]ボタンがクリックされたとき
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                bool overWriteFlg = false;
                // Checked before OpenFile, because OpenFile creates the file, and afterwards it
                // would always exist.
                if (File.Exists(saveFileDialog1.FileName))
                {
                    overWriteFlg = true;
                }
                //OpenFileメソッドでストリームを取得
                System.IO.Stream stream = saveFileDialog1.OpenFile();
                //nullでないときは、ファイル保存できる状態
                if (stream != null)
                {
                    // Written with Encoding.Default, as SaveSQL writes and the tree reads.
                    StreamWriter sw = new StreamWriter(stream, System.Text.Encoding.Default);
                    sw.Write(azukiControl1.Text);
                    sw.Close();
                    stream.Close();
                    if( overWriteFlg == false )
                    {
                        // Only a newly created file is added to the main window's tree; an
                        // overwritten file is already in it.
                        mainWindow.AddNode(saveFileDialog1.FileName);
                    }
                    // Later overwrite-saves (Ctrl+S) go to the new path.
                    Tag = saveFileDialog1.FileName;
                    this.Text = Path.GetFileName(saveFileDialog1.FileName);
                    this.filename = Path.GetFileName(saveFileDialog1.FileName);
                    this.isChange = false;
                    logger.Write("「"+Path.GetFileName(saveFileDialog1.FileName) + "」を保存しました。");
                }
            }
            saveFileDialog1.Dispose();
        }

        private void SaveSQL()
        {
            // The path comes from Tag. A new document, or one whose file was removed, falls back
            // to Save As.
            string fName = (string)Tag;
            if (File.Exists(fName))
            {
                try
                {
                    File.WriteAllText(fName, azukiControl1.Text, System.Text.Encoding.Default);
                    this.isChange = false;
                    // Restores the title without the '*' mark.
                    this.Text = this.filename;
                    logger.Write("「" + Path.GetFileName(fName) + "」を保存しました。");
                }
                catch (Exception ex)
                {
                    // On a write error the dirty flag and '*' title remain.
                    logger.Write(ex.Message);
                }
            }
            else
            {
                SaveAsSQL();
            }
        }

        /// <summary>
        /// Writes the query to a timestamped file in the history folder, adds it to the main
        /// window's list, and then deletes the oldest files beyond the size limit.
        /// </summary>
        public void SaveHistory(string query)
        {
            SettingsManager sm = new SettingsManager(mainWindow, logger);
            string historyDir = sm.HistoryFolder;
            string historySize = sm.HistorySize;
            int maxSize = 0;
            try
            {
                // A missing or non-numeric size setting falls back to 100 files.
                maxSize = int.Parse(historySize);
            }
            catch
            {
                maxSize = 100;
            }
            DateTime dt = DateTime.Now;
            // A 17-digit name down to milliseconds, so file names sort by name in time order. Two
            // runs in the same millisecond append to the same file.
            string strDt = dt.ToString("yyyyMMddHHmmssfff");
            string filename = historyDir + "\\" + strDt + ".sql";
            using (StreamWriter sw = new StreamWriter(filename, true))
            {
                sw.Write(query);
                mainWindow.AppendHistory(dt, query);

                // 数が多すぎたら古いものから削除
                DirectoryInfo dinfo = new DirectoryInfo(historyDir);
                // Read while the writer is still open, so the count includes the file just
                // created.
                FileInfo[] files = dinfo.GetFiles("*.sql");

                int count = files.Length;
                if (count > maxSize)
                {
                    // ファイル名でソートして古いものを削除
                    Array.Sort<FileInfo>(files, (a, b) => a.Name.CompareTo(b.Name));
                    // Deletes count minus maxSize of the oldest files. For example, maxSize 100
                    // and 103 files deletes the first 3 after sorting by name.
                    for (int i = 0; i < count - maxSize; i++)
                    {
                        // The list entry goes only when its file was deleted, so both stay in step.
                        try
                        {
                            File.Delete(files[i].FullName);
                            mainWindow.DeleteHistory();
                        }
                        catch { }
                    }
                }
            }
        }

        /// <summary>
        /// Only the first edit changes the title, so typing does not add more '*' marks.
        /// </summary>
        private void azukiControl1_TextChanged(object sender, EventArgs e)
        {
            if (this.isChange == false)
            {
                this.isChange = true;
                this.Text = "*" + this.filename;
            }
        }

        /// <summary>
        /// Answering No cancels the close; Yes, or an unmodified tab, closes without saving.
        /// </summary>
        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.isChange)
            {
                // まだ保存していなかったら警告する
                string msg = this.filename + "は変更されていますが、閉じますか？";
                DialogResult result = MessageBox.Show(
                    msg,
                    "確認", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (result == DialogResult.No)
                {
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Prefixes "--" to every line touched by the selection, whichever direction it was made
        /// in. The line count does not change, so later line indexes stay valid. For example,
        /// "select 1" becomes "--select 1".
        /// </summary>
        private void コメントToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Document doc = azukiControl1.Document;
            int from = doc.GetLineIndexFromCharIndex(doc.AnchorIndex);
            int to = doc.GetLineIndexFromCharIndex(doc.CaretIndex);
            int startLine = (from < to) ? from : to;
            int endLine = (from < to) ? to : from;

            for (int ln = startLine; ln <= endLine; ln++)
            {
                int head = doc.GetLineHeadIndex(ln);
                int end = doc.GetLineEndIndexFromCharIndex(doc.GetLineHeadIndex(ln));
                // The line is rebuilt from its content plus end-of-line code, with "--" put in
                // front.
                doc.Replace("--" + doc.GetLineContentWithEolCode(ln), head, end);
            }
        }

        private void コメントを解除ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Document doc = azukiControl1.Document;
            int from = doc.GetLineIndexFromCharIndex(doc.AnchorIndex);
            int to = doc.GetLineIndexFromCharIndex(doc.CaretIndex);
            int startLine = (from < to) ? from : to;
            int endLine = (from < to) ? to : from;

            for (int ln = startLine; ln <= endLine; ln++)
            {
                int head = doc.GetLineHeadIndex(ln);
                int end = doc.GetLineEndIndexFromCharIndex(doc.GetLineHeadIndex(ln));
                string text = doc.GetLineContentWithEolCode(ln);
                // Only lines whose first two characters are "--" change. An indented "  --x" is
                // left alone, and "----x" loses just one "--".
                if (text.IndexOf("--") == 0)
                {
                    text = Regex.Replace(text, "^--", "");
                    doc.Replace(text, head, end);
                }
            }
        }

        private void テーブル一覧の表示ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            mainWindow.ShowTableList();
        }

        private void 改行を除去ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            EraseNewLine();
        }

        private void コピーToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (azukiControl1.CanCopy)
                azukiControl1.Copy();
        }

        private void 切り取りToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (azukiControl1.CanCut)
                azukiControl1.Cut();
        }

        private void 貼り付けToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (azukiControl1.CanPaste)
                azukiControl1.Paste();
        }

        /// <summary>
        /// Copy and cut are enabled only when there is a selection; paste always follows CanPaste.
        /// </summary>
        private void contextMenuStrip1_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            int anchorPos = 0;
            int caretPos = 0;
            azukiControl1.Document.GetSelection(out anchorPos, out caretPos);
            if (anchorPos == caretPos)
            {
                this.コピーToolStripMenuItem.Enabled = false;
                this.切り取りToolStripMenuItem.Enabled = false;
                this.貼り付けToolStripMenuItem.Enabled = this.azukiControl1.CanPaste;
            }
            else
            {
                this.コピーToolStripMenuItem.Enabled = azukiControl1.CanCopy;
                this.切り取りToolStripMenuItem.Enabled = azukiControl1.CanCut;
                this.貼り付けToolStripMenuItem.Enabled = this.azukiControl1.CanPaste;
            }
        }
    }
}
