using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace SQLEditor
{
    public partial class MainWindow : Form
    {
        // フィールド
        private Logger logger;
        private bool hasExcel;
        private int newDocumentCount;

        // プロパティ
        public string ToolStripComboBox1_Text
        {
            get { return this.toolStripComboBox1.Text; }
        }

        public bool HasExcel
        {
            get { return this.hasExcel; }
        }

        public MainWindow()
        {
            InitializeComponent();
            this.logger = new Logger(this.textBox1);
            // 設定を読み込み（初回は Settings.xml を既定値で作る）、設定のフォルダがなければ作る
            SettingsManager sm = new SettingsManager(this, logger);
            // CreateDirectory does nothing for a folder that already exists, so this runs on every
            // start without error.
            foreach (string folder in new string[] { sm.DsnFolder, sm.SqlFolder, sm.HistoryFolder, sm.OutPutFolder })
            {
                Directory.CreateDirectory(folder);
            }

            // Selecting the first name keeps ToolStripComboBox1_Text non-empty whenever any data
            // source exists; with none it stays empty.
            this.toolStripComboBox1.Items.AddRange(new DataSourceFiles(sm.DsnFolder).GetNames());
            if (this.toolStripComboBox1.Items.Count > 0)
            {
                this.toolStripComboBox1.SelectedIndex = 0;
            }

            // No sorting is applied here, unlike the history list below.
            foreach (string file in Directory.GetFiles(sm.SqlFolder, "*.sql"))
            {
                AddNode(file);
            }

            // 履歴はファイル名（実行日時）の古い順
            foreach (string file in Directory.GetFiles(sm.HistoryFolder, "*.sql").OrderBy(f => Path.GetFileName(f)))
            {
                this.listBox1.Items.Add(new History(Path.GetFileNameWithoutExtension(file), File.ReadAllText(file)));
            }

            // Excel を操作できるかどうか（Excel の相互運用アセンブリが読み込めるか）
            this.hasExcel = Type.GetType("Microsoft.Office.Interop.Excel.Application, Microsoft.Office.Interop.Excel") != null;
        }

        // 新しい空のSQLタブを開く
        public void CreateNewDocument()
        {
            // The counter never goes down, so numbers of closed tabs are not reused; the third new
            // tab is titled 新規SQL3.
            this.newDocumentCount++;
            ShowDocContentToDocument(new Form1("新規SQL" + this.newDocumentCount, "", "", this, logger));
        }

        public void ShowDocContentToDocument(Form1 form)
        {
            // Set before Show so the tab opens in the current toggle state; the toggle handler
            // only reaches tabs already open.
            form.AzukiHighlighter = this.toolStripButton3.Checked;
            form.Show(this.dockPanel1, DockState.Document);
        }

        public void CloseAllDocument()
        {
            CloseAllDocumentWithout(null);
        }

        // dc以外のタブを全て閉じる（未保存のタブは確認で閉じないこともある）
        public void CloseAllDocumentWithout(DockContent dc)
        {
            // ToArray takes a copy because Close removes items from Contents while the loop runs.
            // A null dc closes every content.
            foreach (DockContent content in this.dockPanel1.Contents.Cast<DockContent>().ToArray())
            {
                if (content != dc)
                {
                    content.Close();
                }
            }
        }

        // 選択中のデータソースのテーブル一覧を開く
        public void ShowTableList()
        {
            SettingsManager sm = new SettingsManager(this, logger);
            string dsn = new DataSourceFiles(sm.DsnFolder).GetDSN(ToolStripComboBox1_Text);
            TableList tableList = new TableList(dsn, logger, this, this.dockPanel1);
            tableList.Text = "テーブル一覧 " + ToolStripComboBox1_Text;
            tableList.Show(this.dockPanel1, DockState.Document);
        }

        // SQLファイルのツリーにファイルを追加する
        public void AddNode(string path)
        {
            TreeNode node = this.treeView1.Nodes.Add(Path.GetFileName(path));
            node.Tag = path;
        }

        public void AppendHistory(DateTime dt, string query)
        {
            // Uses the same 17-digit stamp as the loaded names, so appended items keep the
            // oldest-first order.
            this.listBox1.Items.Add(new History(dt.ToString("yyyyMMddHHmmssfff"), query));
        }

        // 一番古い履歴を除く
        public void DeleteHistory()
        {
            // Index 0 is the oldest because loading is oldest-first and new items are appended; an
            // empty list is left as is.
            if (this.listBox1.Items.Count > 0)
            {
                this.listBox1.Items.RemoveAt(0);
            }
        }

        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            CreateNewDocument();
        }

        private void toolStripButton2_Click(object sender, EventArgs e)
        {
            ShowTableList();
        }

        // シンタックスハイライトの切り替え
        private void toolStripButton3_CheckedChanged(object sender, EventArgs e)
        {
            foreach (Form1 form in this.dockPanel1.Contents.OfType<Form1>())
            {
                form.AzukiHighlighter = this.toolStripButton3.Checked;
            }
        }

        // SQLファイルを開く
        private void treeView1_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            string path = (string)e.Node.Tag;
            string text = File.ReadAllText(path, System.Text.Encoding.Default);
            ShowDocContentToDocument(new Form1(Path.GetFileName(path), text, path, this, logger));
        }

        // 履歴のSQLを新しいタブで開く
        private void listBox1_DoubleClick(object sender, EventArgs e)
        {
            History history = (History)this.listBox1.SelectedItem;
            if (history != null)
            {
                ShowDocContentToDocument(new Form1(history.Name, history.Query, "", this, logger));
            }
        }

        // 履歴一覧の1項目
        private class History
        {
            public string Name;
            public string Query;

            public History(string name, string query)
            {
                this.Name = name;
                this.Query = query;
            }

            public override string ToString()
            {
                // Line breaks become spaces so a multi-line query fits one list row; "\r\n" gives
                // two spaces.
                return Name + " " + Query.Replace("\r", " ").Replace("\n", " ");
            }
        }
    }
}
