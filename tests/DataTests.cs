using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SQLEditor;
using Xunit;
using static Tests.Workspace;

namespace Tests
{
    /// <summary>
    /// Runs against the PostgreSQL that the test command starts (PGHOST, PGPORT), through a DSN
    /// file in the program's dsn folder.
    /// </summary>
    public class DataTests : IDisposable
    {
        private readonly Workspace ws = new Workspace();
        /// <summary>
        /// Host and port come from PGHOST and PGPORT, and the string names no password.
        /// </summary>
        private readonly string dsn = "DRIVER=PostgreSQL Unicode;SERVER=" + Environment.GetEnvironmentVariable("PGHOST")
            + ";PORT=" + Environment.GetEnvironmentVariable("PGPORT") + ";DATABASE=postgres;UID=postgres;";

        public DataTests()
        {
            DA da = new DA(dsn);
            da.execute("drop table if exists emp");
            da.execute("create table emp (id int primary key, name varchar(20), dept char(1))");
            da.execute("insert into emp values (1, 'Alice', 'A'), (2, 'Bob', 'B')");
            // Removing the insert's two-row report must leave an empty message, so any other
            // message from the setup fails it.
            Assert.Equal("", da.msg.Replace("2行処理しました。", ""));
            // Puts each key=value pair on its own line under an [ODBC] header, e.g.
            // "DRIVER=PostgreSQL Unicode;SERVER=h;" becomes "DRIVER=PostgreSQL
            // Unicode\r\nSERVER=h\r\n".
            ws.Write("dsn/local.dsn", "[ODBC]\r\n" + dsn.Replace(";", "\r\n"));
            // The file is written before Start, so it is in place when the program starts.
            ws.Start();
        }

        public void Dispose()
        {
            ws.Dispose();
        }

        private Form1 Run(string sql)
        {
            // Opens a new q.sql editor that shares the main window's logger, then runs its SQL
            // with Ctrl+Return. Editor(0) takes the first editor, so this should be the only one
            // open.
            ws.Main.ShowDocContentToDocument(new Form1("q.sql", sql, "", ws.Main, Get<Logger>(ws.Main, "logger")));
            Form1 editor = ws.Editor(0);
            Press(editor, Keys.Control | Keys.Return);
            return editor;
        }

        [Fact]
        public void RunShowsTheRowsLogsTheUpdateCountAndKeepsHistory()
        {
            // Two statements give one result tab and one update count, yet one history file and
            // one history list entry.
            Form1 editor = Run("select * from emp order by id; update emp set dept='C' where id=1");
            ResultViewer result = (ResultViewer)ws.Documents(editor, "dockPanel2").Single();
            DataGridView grid = Get<DataGridView>(result, "dataGridView1");
            Assert.Equal(2, grid.Rows.Count);
            // Column 1 is name and row 1 is id 2, so the cell reads Bob.
            Assert.Equal("Bob", grid[1, 1].Value);
            Assert.Contains("1行処理しました。", ws.Log);
            Assert.Single(Directory.GetFiles(Path.Combine(ws.Folder, "history")));
            Assert.Single(Get<ListBox>(ws.Main, "listBox1").Items);
        }

        [Fact]
        public void EachRowSetGetsItsOwnTabAndResultTabsClose()
        {
            // Result tabs are numbered from 1 in the order their row sets come back.
            Form1 editor = Run("select 1 as a; select 2 as b;");
            ResultViewer[] results = ws.Documents(editor, "dockPanel2").Cast<ResultViewer>().ToArray();
            Assert.Equal(new[] { "結果1", "結果2" }, results.Select(r => r.TabText));

            // Closing the others from the second tab leaves only 結果2; clearing the results then
            // removes it and collapses the result pane.
            Click(results[1], "このタブ以外を全て閉じるToolStripMenuItem");
            Assert.Equal(new[] { "結果2" }, ws.Documents(editor, "dockPanel2").Select(r => r.TabText));
            Click(editor, "結果をクリアToolStripMenuItem");
            Assert.Empty(ws.Documents(editor, "dockPanel2"));
            Assert.True(Get<SplitContainer>(editor, "splitContainer1").Panel2Collapsed);
        }

        [Fact]
        public void BadStatementLogsTheDriverErrorAndOpensNoTab()
        {
            // A failing statement opens no tab, and the driver's error, which names the table in
            // quotes, reaches the log.
            Form1 editor = Run("select * from nosuch");
            Assert.Empty(ws.Documents(editor, "dockPanel2"));
            Assert.Contains("\"nosuch\"", ws.Log);
        }

        [Fact]
        public void ResultTabShowsItsSqlAndExportsToExcel()
        {
            Form1 editor = Run("select id, name from emp order by id");
            ResultViewer result = (ResultViewer)ws.Documents(editor, "dockPanel2").Single();
            Click(result, "sQLを表示ToolStripMenuItem");
            ExecutedSQLView view = Application.OpenForms.OfType<ExecutedSQLView>().Single();
            Assert.Equal("結果1", view.Text);
            Assert.Equal("select id, name from emp order by id", Get<TextBox>(view, "textBox1").Text);
            view.Close();

            Assert.EndsWith("id\tname\n1\tAlice\n2\tBob\n", Printed(() => Click(result, "excel出力ToolStripMenuItem")));
        }

        [Fact]
        public void ResultTabExportsShiftJisCsv()
        {
            // The name gets a trailing double quote and the place holds a comma and quotes. This
            // checks that every field is quoted and inner quotes are doubled.
            Form1 editor = Run("select name || '\"' as name, '日本, \"東京\"' as place from emp order by id");
            Answer("Save");
            Click(ws.Documents(editor, "dockPanel2").Single(), "cSV出力ToolStripMenuItem");
            // The file name joins the editor's name without .sql and the tab's text, as in
            // q_結果1.csv.
            string csv = File.ReadAllText(Path.Combine(ws.Folder, "output", "q_結果1.csv"), System.Text.Encoding.GetEncoding("Shift_JIS"));
            // Carriage returns are removed first, so line endings are not checked.
            Assert.Equal("\"name\",\"place\"\n\"Alice\"\"\",\"日本, \"\"東京\"\"\"\n\"Bob\"\"\",\"日本, \"\"東京\"\"\"\n", csv.Replace("\r", ""));
        }

        private TableDetail OpenTable(string name)
        {
            Click(ws.Main, "toolStripButton2");
            TableList list = ws.Documents(ws.Main).OfType<TableList>().Single();
            DataGridView tables = Get<DataGridView>(list, "dataGridView1");
            // Finds the row by its TABLE_NAME value rather than by position, since other tables
            // may be listed too.
            int row = tables.Rows.Cast<DataGridViewRow>().Single(r => r.Cells["TABLE_NAME"].Value.Equals(name)).Index;
            // Calls the double-click handler directly with column 0 and the found row.
            Call(list, "dataGridView1_CellDoubleClick", null, new DataGridViewCellEventArgs(0, row));
            return ws.Documents(ws.Main).OfType<TableDetail>().Single();
        }

        [Theory]
        [InlineData("sELECT文を生成ToolStripMenuItem", "SELECT\r\n   emp.dept\r\n  ,emp.id\r\nFROM public.emp\r\n;\r\n")]
        [InlineData("iNSERT文を生成ToolStripMenuItem", "INSERT INTO public.emp\r\n(\r\n   dept\r\n  ,id\r\n)\r\nVALUES\r\n(\r\n   /* dept */\r\n  ,/* id */\r\n);\r\n")]
        [InlineData("uPDATE文を生成ToolStripMenuItem", "UPDATE public.emp\r\nSET \r\n   dept = \r\n  ,id = \r\nWHERE \r\n    dept =   \r\n  AND id =   \r\n;\r\n")]
        [InlineData("dELETE文を生成ToolStripMenuItem", "DELETE FROM public.emp\r\nWHERE \r\n    dept = \r\n  AND id = \r\n;\r\n")]
        public void TableListOpensTheColumnsAndStatementsAreGenerated(string item, string expected)
        {
            // The columns come in table order: id, name, dept.
            TableDetail detail = OpenTable("emp");
            Assert.Equal("emp", detail.Text);
            DataGridView grid = detail.DataGridView1;
            Assert.Equal(new[] { "id", "name", "dept" }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["COLUMN_NAME"].Value));

            int column = grid.Columns["COLUMN_NAME"].Index;
            grid.ClearSelection();
            // Selecting dept and id leaves name out of the generated statement. The new editor is
            // titled schema.table, here public.emp.
            grid[column, 2].Selected = true;
            grid[column, 0].Selected = true;
            Click(detail, item);
            Form1 editor = ws.Documents(ws.Main).OfType<Form1>().Single();
            Assert.Equal("public.emp", editor.TabText);
            Assert.Equal(expected, Azuki(editor).Text);
        }

        [Fact]
        public void TableDetailExportsOnlyTheFilteredColumnsToExcel()
        {
            TableDetail detail = OpenTable("emp");
            Get<ToolStripTextBox>(detail, "toolStripTextBox1").Text = "name";
            // Any KeyUp applies the filter text; the key itself is not checked here.
            Call(detail, "toolStripTextBox1_KeyUp", null, new KeyEventArgs(Keys.E));
            string[] lines = Printed(() => Click(detail, "excel出力ToolStripMenuItem")).Split('\n');
            Assert.StartsWith("TABLE_CAT\tTABLE_SCHEM\tTABLE_NAME\tCOLUMN_NAME\t", lines[1]);
            Assert.StartsWith("postgres\tpublic\temp\tname\t", lines[2]);
            // Splitting on the final newline gives an empty last item, so lines[3] being empty
            // means exactly one column passed the filter.
            Assert.Equal("", lines[3]);
        }

        [Fact]
        public void TableDetailExportsCsvWithQuotesDoubled()
        {
            // The column is named a"b; the CSV must write it as "a""b".
            new DA(dsn).execute("create table if not exists quoted (\"a\"\"b\" int)");
            TableDetail detail = OpenTable("quoted");
            Answer("Save");
            Click(detail, "cSV出力ToolStripMenuItem");
            string csv = File.ReadAllText(Path.Combine(ws.Folder, "output", "quoted.csv"), System.Text.Encoding.GetEncoding("Shift_JIS"));
            Assert.StartsWith("\"TABLE_CAT\",\"TABLE_SCHEM\",\"TABLE_NAME\",\"COLUMN_NAME\",", csv);
            Assert.Contains("\n\"postgres\",\"public\",\"quoted\",\"a\"\"b\",", csv);
        }

        [Fact]
        public void TableDetailWithoutExcelHidesTheExcelItemAndKeepsCsv()
        {
            // Built directly with hasExcel false and never shown in a panel.
            TableDetail detail = new TableDetail(dsn, "emp", Get<Logger>(ws.Main, "logger"), false, ws.Main);
            Assert.False(Get<ToolStripMenuItem>(detail, "excel出力ToolStripMenuItem").Available);
            Assert.True(Get<ToolStripMenuItem>(detail, "cSV出力ToolStripMenuItem").Available);
        }

        [Fact]
        public void ColumnFilterTakesWildcardsAndQuotesLiterally()
        {
            // Columns a%b, it's and ab test the filter. "a" matches a%b and ab, "%" matches only
            // a%b, so it is taken literally, and "'" matches it's without breaking the filter.
            new DA(dsn).execute("create table if not exists odd (\"a%b\" int, \"it's\" int, ab int)");
            TableDetail detail = OpenTable("odd");
            ToolStripTextBox filter = Get<ToolStripTextBox>(detail, "toolStripTextBox1");
            foreach (string text in new[] { "a", "%", "'" })
            {
                filter.Text = text;
                Call(detail, "toolStripTextBox1_KeyUp", null, new KeyEventArgs(Keys.A));
                string[] shown = detail.DataGridView1.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells["COLUMN_NAME"].Value).ToArray();
                Assert.Equal(text == "a" ? new[] { "a%b", "ab" } : text == "%" ? new[] { "a%b" } : new[] { "it's" }, shown);
            }
        }
    }
}
