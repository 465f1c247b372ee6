/*
 * Shows one table's column list in a docking tab, lets the user narrow it by text, exports the
 * visible rows to Excel or CSV, and turns selected rows into SELECT, INSERT, UPDATE or DELETE
 * skeletons. On Load the grid is bound to a DataView over the DataTable from getTable. That view
 * is the shared state: typing in the toolbar box rewrites its RowFilter, and the exports and SQL
 * builders read whatever rows the grid then shows. One context menu strip serves both the grid and
 * the tab, and the cell-menu handler toggles its SQL items and selects the clicked cell before a
 * menu item is chosen. Each SQL builder takes OWNER and TABLE_NAME from row 0 and COLUMN_NAME and
 * REMARKS from each selected row, then opens the text in a new Form1 through mainWindow.
 */
using Microsoft.Office.Interop.Excel;
using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;


namespace SQLEditor
{
    public partial class TableDetail : DockContent
    {

        /// <summary>
        /// Filled once in InitDataGrid during Load; nothing else here reassigns it.
        /// </summary>
        private System.Data.DataTable dt;
        /// <summary>
        /// The grid's data source and the only filter state; it is null until Load runs, so
        /// SetRowFilter depends on Load having happened first.
        /// </summary>
        private System.Data.DataView dv;
        /// <summary>
        /// Receives the CSV success message and every caught export error; no dialog is shown for
        /// errors.
        /// </summary>
        private Logger logger;
        /// <summary>
        /// Used to open generated SQL documents, to create a new document on Ctrl+N, and to build
        /// the SettingsManager for CSV export.
        /// </summary>
        private MainWindow mainWindow;
        private bool hasExcel;
        /// <summary>
        /// Kept with tablename until Load, when InitDataGrid builds a DA from it.
        /// </summary>
        private string dsn;
        private string tablename;

        //--------------------------------
        //コンストラクタ
        //--------------------------------
        public TableDetail(string dsn, string tablename, Logger logger, bool hasExcel, MainWindow mainWindow)
        {
            // Must run first, because the following lines use designer-created controls such as
            // contextMenuStrip1.
            this.InitializeComponent();
            this.dsn = dsn;
            this.tablename = tablename;
            this.logger = logger;
            this.mainWindow = mainWindow;
            // The tab and the grid share this one strip, so the visibility set by the cell-menu
            // handler also applies when the strip opens from the tab.
            this.TabPageContextMenuStrip = this.contextMenuStrip1;
            this.dataGridView1.ContextMenuStrip = this.contextMenuStrip1;
            this.hasExcel = hasExcel;
            // When no Excel is available, the Excel item is hidden, as in ResultViewer.
            if (!hasExcel)
            {
                excel出力ToolStripMenuItem.Visible = false;
            }
        }

        //----------
        /// <summary>Formの名称を設定する</summary>
        public string Form_Title
        {
            set
            {
                // Setting Text also sets the default file name offered by OutputCsv.
                Text = value;
            }
        }
 
        //----------
        /// <summary>DataGridViewを取得する</summary>
        public DataGridView DataGridView1
        {
            get
            {
                // Returns the designer's grid itself, so changes made through it appear in this
                // tab.
                return dataGridView1;
            }
        }

        //----------
        private void TableDetail_Load(object sender, EventArgs e)
        {
            // Load runs before Shown, so the data is bound before the filter box receives focus.
            this.InitDataGrid();
        }


        //----------
        /// <summary>フォームの起動</summary>
        private void InitDataGrid()
        {
            // Runs once per tab at Load; the rows come from getTable on a DA built from dsn.
            DA da = new DA(dsn);
            dt = da.getTable(tablename);
            // Wrapping the table in a view lets SetRowFilter narrow the visible rows without
            // fetching the data again.
            dv = new System.Data.DataView(dt);
            dataGridView1.DataSource = dv;
            // The columns were already generated when DataSource was assigned, because
            // AutoGenerateColumns defaults to true; turning it off afterwards keeps them.
            dataGridView1.AutoGenerateColumns = false;
            // With this off, Rows holds only bound rows, which the export loops and the RowCount
            // checks rely on.
            dataGridView1.AllowUserToAddRows = false;
        }



        //--------------------------------
        //メニュー
        //--------------------------------
        // メニューのこのタブを閉じるクリック
        private void このタブを閉じるToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        // メニューのExcel出力クリック
        private void excel出力ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OutputExcel();
        }

        //--------------------------------
        //メニューのExcel出力クリック
        //--------------------------------
        private void OutputExcel()
        {
            // Declared outside the try block so the catch block can reach ap.
            Microsoft.Office.Interop.Excel.Application ap = null;
            Workbook wb = null;
            Worksheet ws = null;

            try
            {
                ap = new Microsoft.Office.Interop.Excel.Application();
                // Creates a workbook holding one worksheet, which is taken later as Sheets[1],
                // since sheet indexes start at 1.
                wb = ap.Workbooks.Add(Microsoft.Office.Interop.Excel.XlSheetType.xlWorksheet);

                //【ヘッダー行】
                string[,] sHeaderData = new string[1, dataGridView1.Columns.Count];
                // A 1-by-n array, so that a single Range assignment fills row 1 in one COM call
                // rather than one call per cell.
                for (int i = 0; i <= (dataGridView1.Columns.Count - 1); i++)
                {
                    String sTitle = "";
                    if (dataGridView1.Columns[i].HeaderText != null)
                    {
                        sTitle = dataGridView1.Columns[i].HeaderText;
                    }
                    sHeaderData[0, i] = sTitle;
                }

                //【データ行】
                string[,] sData = new string[dataGridView1.Rows.Count, dataGridView1.Columns.Count];
                // Grid rows follow the DataView's filter, so only rows that pass the current
                // filter are exported.
                for (int i = 0; i <= (dataGridView1.Rows.Count - 1); i++)
                {
                    for (int j = 0; j <= (dataGridView1.Columns.Count - 1); j++)
                    {
                        string val = "";
                        // DBNull.ToString() returns an empty string, so database nulls become ""
                        // as well as true nulls.
                        if (dataGridView1.Rows[i].Cells[j].Value != null)
                        {
                            val = dataGridView1.Rows[i].Cells[j].Value.ToString();
                        }
                        sData[i, j] = val;
                    }
                }

                ws = (Worksheet)wb.Sheets[1];

                // ヘッダーの出力
                ws.Range[ws.Cells[1, 1], ws.Cells[1, dataGridView1.Columns.Count]].Value2 = sHeaderData;

                // データ部分の出力
                // With zero rows there is no data range: it would run from row 2 back to row 1.
                if (dataGridView1.Rows.Count > 0)
                {
                    // For example, with 3 rows and 5 columns the header goes to A1:E1 and this
                    // range runs from Cells[2,1] to Cells[4,5], which is A2:E4, matching sData's
                    // 3-by-5 shape.
                    ws.Range[ws.Cells[2, 1], ws.Cells[dataGridView1.Rows.Count + 1, dataGridView1.Columns.Count]].Value2 = sData;
                }
                // Leaves Excel open with the workbook in front of the user; releasing the
                // references afterwards does not close it.
                ap.Visible = true;


                //Excelの開放
                System.Runtime.InteropServices.Marshal.ReleaseComObject(wb);
                // Setting the locals to null after release keeps the catch block from touching an
                // ap that has already been released.
                System.Runtime.InteropServices.Marshal.ReleaseComObject(ap);
                System.Runtime.InteropServices.Marshal.ReleaseComObject(ws);
                ws = null;
                wb = null;
                ap = null;

            }
            catch (Exception ex)
            {
                // An Excel that failed before it was shown is quit, so no hidden Excel stays running.
                if (ap != null && !ap.Visible)
                {
                    // Visible is still false only if the failure came before the workbook was
                    // shown.
                    ap.Quit();
                }
                // Only the message is logged; the user gets no dialog.
                this.logger.Write("Error: " + ex.Message);
            }
        }

        //--------------------------------
        //メニューのCSV出力クリック
        //--------------------------------
        private void csv出力ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OutputCsv();
        }

        //--------------------------------
        //CSVの出力
        //--------------------------------
        private void OutputCsv()
        {
            try
            {
                // Built fresh on each export to read OutPutFolder, which becomes the dialog's
                // starting folder.
                SettingsManager settings = new SettingsManager(mainWindow, logger);
                this.saveFileDialog1.Title = "CSVの保存";
                this.saveFileDialog1.InitialDirectory = settings.OutPutFolder;
                this.saveFileDialog1.FileName = this.Text; // タイトル名をそのまま出力名とする。
                this.saveFileDialog1.Filter = "CSV ファイル|*.csv";

                // ダイアログを表示
                if (this.saveFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    // Streamを使って書き込み
                    System.IO.Stream st = this.saveFileDialog1.OpenFile();
                    // Output happens only when the dialog returns OK and the stream opens.
                    if (st != null)
                    {
                        // Text is written in Shift_JIS rather than the StreamWriter's default
                        // UTF-8.
                        StreamWriter sw = new StreamWriter(st, System.Text.Encoding.GetEncoding("Shift_JIS"));

                        //【ヘッダー行】
                        for (int i = 0; i <= (dataGridView1.Columns.Count - 1); i++)
                        {
                            String sTitle = "";
                            if (dataGridView1.Columns[i].HeaderText != null)
                            {
                                sTitle = dataGridView1.Columns[i].HeaderText;
                            }

                            // Every field is wrapped in double quotes and its quotes are doubled,
                            // as CSV reads them.
                            if (i == 0)
                            {
                                // For example, a header of a"b is written as "a""b"; the first
                                // field gets no leading comma.
                                sw.Write("\"" + sTitle.Replace("\"", "\"\"") + "\"");
                            }
                            else
                            {
                                sw.Write(",\"" + sTitle.Replace("\"", "\"\"") + "\"");
                            }
                        }
                        // Ends the header with the StreamWriter's default NewLine.
                        sw.WriteLine();

                        //【データ行】
                        for (int i = 0; i <= (dataGridView1.Rows.Count - 1); i++)
                        {
                            for (int j = 0; j <= (dataGridView1.Columns.Count - 1); j++)
                            {
                                string val = "";
                                // Same null handling as in the Excel export, so database nulls are
                                // written as "" fields.
                                if (dataGridView1.Rows[i].Cells[j].Value != null)
                                {
                                    val = dataGridView1.Rows[i].Cells[j].Value.ToString();
                                }
                                if (j == 0)
                                {
                                    sw.Write("\"" + val.Replace("\"", "\"\"") + "\"");
                                }
                                else
                                {
                                    sw.Write(",\"" + val.Replace("\"", "\"\"") + "\"");
                                }
                            }
                            // Each grid row becomes one line; an empty grid yields a file with the
                            // header line only.
                            sw.WriteLine();
                        }
                        // Closing the writer flushes its buffered text before the underlying
                        // stream is closed.
                        sw.Close();
                        st.Close();
                        // Only the file name, not the full path, goes to the log.
                        this.logger.Write("「" + Path.GetFileName(this.saveFileDialog1.FileName) + "」を保存しました。");

                    }
                }
                this.saveFileDialog1.Dispose();
            }
            catch (Exception ex)
            {
                this.logger.Write("Error: " + ex.Message);
            }
        }


        //--------------------------------
        //グリッドのイベントハンドラ
        //・選択中のセルへフォーカスを移動する
        //--------------------------------
        private void dataGridView1_CellContextMenuStripNeeded(object sender, DataGridViewCellContextMenuStripNeededEventArgs e)
        {
            // A negative index means a header or the top-left corner was clicked; the SQL items
            // need a data row, so they and their separator are hidden.
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
            {
                sELECT文を生成ToolStripMenuItem.Visible = false;
                iNSERT文を生成ToolStripMenuItem.Visible = false;
                uPDATE文を生成ToolStripMenuItem.Visible = false;
                dELETE文を生成ToolStripMenuItem.Visible = false;
                toolStripSeparator3.Visible = false;
                return;
            }
            // Visibility is reset on every data-cell click, because the shared strip keeps
            // whatever state was set last.
            sELECT文を生成ToolStripMenuItem.Visible = true;
            iNSERT文を生成ToolStripMenuItem.Visible = true;
            uPDATE文を生成ToolStripMenuItem.Visible = true;
            dELETE文を生成ToolStripMenuItem.Visible = true;
            toolStripSeparator3.Visible = true;

            //クリックされたセルを取得
            DataGridViewCell currentCell = dataGridView1[e.ColumnIndex, e.RowIndex];

            //Ctrlキーが押されていない時は
            //選択されたセルをクリアしておく
            if ((Control.ModifierKeys & Keys.Control) != Keys.Control)
            {
                // Without Ctrl only the clicked cell stays selected; with Ctrl it is added to the
                // current selection, so several rows can feed one SQL text.
                dataGridView1.ClearSelection();
            }

            //クリックされたセルを選択状態にする
            currentCell.Selected = true;
        }

        //--------------------------------
        //グリッドのイベントハンドラ
        //・SELECT文を生成
        //--------------------------------
        private void sELECT文を生成ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Needs at least one row; OWNER and TABLE_NAME come from row 0 whatever rows are
            // selected.
            if (dataGridView1.RowCount > 0 && dataGridView1.ColumnCount >= 2)
            {
                // Row indexes already emitted, so a row with several selected cells adds its
                // column only once.
                System.Collections.ArrayList processedIndexList = new System.Collections.ArrayList();
                // Columns 1 and 2 of the first row supply the owner and table name for every
                // column in the statement.
                string OWNER = dataGridView1[1, 0].Value.ToString().Trim();
                string TABLE_NAME = dataGridView1[2, 0].Value.ToString().Trim();
                //SELECT文の定型文
                String sqlTxt = "SELECT\r\n";
                int colcount = 0;
                // Walks SelectedCells from last to first, and the column lines follow that order.
                for (int i = dataGridView1.SelectedCells.Count - 1; i >= 0; i--)
                {
                    DataGridViewCell selectedCell = dataGridView1.SelectedCells[i];

                    bool isProcessed = false;
                    foreach (int processedIndex in processedIndexList)
                    {
                        if (selectedCell.RowIndex == processedIndex)
                        {
                            isProcessed = true;
                            break;
                        }
                    }
                    if (!isProcessed)
                    {
                        processedIndexList.Add(selectedCell.RowIndex);
                        //選択された行ごとにSELECT文を生成
                        string comment = "";
                        // When REMARKS is empty, or null in the database (DBNull gives ""), no
                        // trailing comment is added.
                        if (!dataGridView1["REMARKS", selectedCell.RowIndex].Value.ToString().Equals(""))
                        {
                            comment = "    --" + dataGridView1["REMARKS", selectedCell.RowIndex].Value.ToString();
                        }
                        // The first column gets three spaces and each later one a leading "  ," so
                        // the names line up.
                        if (colcount++ == 0)
                        {
                            sqlTxt += "   " + TABLE_NAME +"." +dataGridView1["COLUMN_NAME", selectedCell.RowIndex].Value.ToString() + comment + "\r\n";
                        }
                        else
                        {
                            sqlTxt += "  ," + TABLE_NAME + "." + dataGridView1["COLUMN_NAME", selectedCell.RowIndex].Value.ToString() + comment + "\r\n";
                        }
                    }
                }
                // For example, selecting ID (REMARKS "key") and NAME in HR.EMP gives SELECT, then
                // "   EMP.ID    --key", then "  ,EMP.NAME", then FROM HR.EMP, then ";".
                sqlTxt += "FROM " + OWNER + "."+ TABLE_NAME +"\r\n;\r\n";
                string docTitle = OWNER + "." + TABLE_NAME;
                // The document is titled OWNER.TABLE_NAME and shown through
                // mainWindow.ShowDocContentToDocument.
                Form1 docPanel = new Form1(docTitle, sqlTxt, "", mainWindow, logger);

                mainWindow.ShowDocContentToDocument(docPanel);
            }

        }
        //--------------------------------
        //グリッドのイベントハンドラ
        //・INSERT文を生成
        //--------------------------------
        private void iNSERT文を生成ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (dataGridView1.RowCount > 0 && dataGridView1.ColumnCount >= 2)
            {
                System.Collections.ArrayList processedIndexList = new System.Collections.ArrayList();
                // Holds [COLUMN_NAME, comment] pairs, so that the VALUES list repeats the columns
                // in the same order.
                System.Collections.ArrayList columnList = new System.Collections.ArrayList();

                string OWNER = dataGridView1[1, 0].Value.ToString().Trim();
                string TABLE_NAME = dataGridView1[2, 0].Value.ToString().Trim();
                //INSERT INTO文の定型文
                String sqlTxt = "INSERT INTO " + OWNER + "." +TABLE_NAME +"\r\n";
                sqlTxt += "(\r\n";
                int colcount = 0;
                for (int i = dataGridView1.SelectedCells.Count - 1; i >= 0; i--)
                {
                    DataGridViewCell selectedCell = dataGridView1.SelectedCells[i];

                    bool isProcessed = false;
                    foreach (int processedIndex in processedIndexList)
                    {
                        if (selectedCell.RowIndex == processedIndex)
                        {
                            isProcessed = true;
                            break;
                        }
                    }
                    if (!isProcessed)
                    {
                        processedIndexList.Add(selectedCell.RowIndex);
                        //選択された行ごとにINSERT文の列を生成
                        string comment = "";
                        if (!dataGridView1["REMARKS", selectedCell.RowIndex].Value.ToString().Equals(""))
                        {
                            comment = "    --" + dataGridView1["REMARKS", selectedCell.RowIndex].Value.ToString();
                        }
                        if (colcount++ == 0)
                        {
                            sqlTxt += "   " + dataGridView1["COLUMN_NAME", selectedCell.RowIndex].Value.ToString() + comment + "\r\n";
                        }
                        else
                        {
                            sqlTxt += "  ," + dataGridView1["COLUMN_NAME", selectedCell.RowIndex].Value.ToString() + comment + "\r\n";
                        }
                        // The comment is kept with the name, so each VALUES line carries the same
                        // remark as its column line.
                        string[] arr = new string[2] { dataGridView1["COLUMN_NAME", selectedCell.RowIndex].Value.ToString(), comment };
 
                        columnList.Add(arr);
                    }
                }
                sqlTxt += ")\r\nVALUES\r\n";
                sqlTxt += "(\r\n";
                colcount = 0;
                foreach (string[] arr in columnList){
                    if (colcount++ == 0)
                    {
                        sqlTxt += "   /* " + arr[0] + " */" + arr[1] + "\r\n";
                    }
                    else
                    {
                        sqlTxt += "  ,/* " + arr[0] + " */" + arr[1] + "\r\n";
                    }
                }
                // The parentheses close without a trailing comma, because the comma leads every
                // line after the first.
                sqlTxt += ");\r\n";


                string docTitle = OWNER + "." + TABLE_NAME;
                Form1 docPanel = new Form1(docTitle, sqlTxt, "", mainWindow, logger);
                mainWindow.ShowDocContentToDocument(docPanel);
            }

        }

        //--------------------------------
        //グリッドのイベントハンドラ
        //・UPDATE文を生成
        //--------------------------------
        private void uPDATE文を生成ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (dataGridView1.RowCount > 0 && dataGridView1.ColumnCount >= 2)
            {
                System.Collections.ArrayList processedIndexList = new System.Collections.ArrayList();
                System.Collections.ArrayList columnList = new System.Collections.ArrayList();

                string OWNER = dataGridView1[1, 0].Value.ToString().Trim();
                string TABLE_NAME = dataGridView1[2, 0].Value.ToString().Trim();
                //UPDATE文の定型文
                String sqlTxt = "UPDATE " + OWNER + "." + TABLE_NAME + "\r\n";
                sqlTxt += "SET \r\n";
                int colcount = 0;
                for (int i = dataGridView1.SelectedCells.Count - 1; i >= 0; i--)
                {
                    DataGridViewCell selectedCell = dataGridView1.SelectedCells[i];

                    bool isProcessed = false;
                    foreach (int processedIndex in processedIndexList)
                    {
                        if (selectedCell.RowIndex == processedIndex)
                        {
                            isProcessed = true;
                            break;
                        }
                    }
                    if (!isProcessed)
                    {
                        processedIndexList.Add(selectedCell.RowIndex);
                        //選択された行ごとにUPDATE文の列を生成
                        string comment = "";
                        if (!dataGridView1["REMARKS", selectedCell.RowIndex].Value.ToString().Equals(""))
                        {
                            comment = "    --" + dataGridView1["REMARKS", selectedCell.RowIndex].Value.ToString();
                        }
                        if (colcount++ == 0)
                        {
                            // Nothing follows " = ", so the value is left for the user; the remark
                            // follows as a line comment.
                            sqlTxt += "   " +dataGridView1["COLUMN_NAME", selectedCell.RowIndex].Value.ToString() + " = " + comment + "\r\n";
                        }
                        else
                        {
                            sqlTxt += "  ," + dataGridView1["COLUMN_NAME", selectedCell.RowIndex].Value.ToString() + " = " + comment + "\r\n";
                        }
                        string[] arr = new string[2] { dataGridView1["COLUMN_NAME", selectedCell.RowIndex].Value.ToString(), comment };

                        columnList.Add(arr);
                    }
                }
                sqlTxt += "WHERE \r\n";
                colcount = 0;
                // The WHERE clause repeats the SET columns, with AND leading each line after the
                // first.
                foreach (string[] arr in columnList)
                {
                    if (colcount++ == 0)
                    {
                        // For ID with remark "key" this writes "    ID =       --key".
                        sqlTxt += "    " +arr[0] + " =   "  + arr[1] + "\r\n";
                    }
                    else
                    {
                        sqlTxt += "  AND " + arr[0] + " =   " + arr[1] + "\r\n";
                    }
                }
                sqlTxt += ";\r\n";


                string docTitle = OWNER + "." + TABLE_NAME;
                Form1 docPanel = new Form1(docTitle, sqlTxt, "", mainWindow, logger);
                mainWindow.ShowDocContentToDocument(docPanel);
            }
        }

        //--------------------------------
        //グリッドのイベントハンドラ
        //・DELETE文を生成
        //--------------------------------
        private void dELETE文を生成ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (dataGridView1.RowCount > 0 && dataGridView1.ColumnCount >= 2)
            {
                System.Collections.ArrayList processedIndexList = new System.Collections.ArrayList();
                string OWNER = dataGridView1[1, 0].Value.ToString().Trim();
                string TABLE_NAME = dataGridView1[2, 0].Value.ToString().Trim();
                //DELETE文の定型文
                String sqlTxt = "DELETE FROM " + OWNER + "." + TABLE_NAME + "\r\n";
                int colcount = 0;
                // The WHERE keyword comes before the loop, because every selected column becomes a
                // condition.
                sqlTxt += "WHERE \r\n";
                for (int i = dataGridView1.SelectedCells.Count - 1; i >= 0; i--)
                {
                    DataGridViewCell selectedCell = dataGridView1.SelectedCells[i];

                    bool isProcessed = false;
                    foreach (int processedIndex in processedIndexList)
                    {
                        if (selectedCell.RowIndex == processedIndex)
                        {
                            isProcessed = true;
                            break;
                        }
                    }
                    if (!isProcessed)
                    {
                        processedIndexList.Add(selectedCell.RowIndex);
                        //選択された行ごとにDELETE文の条件を生成
                        string comment = "";
                        if (!dataGridView1["REMARKS", selectedCell.RowIndex].Value.ToString().Equals(""))
                        {
                            comment = "    --" + dataGridView1["REMARKS", selectedCell.RowIndex].Value.ToString();
                        }
                        // Conditions are written as they are found; no column list is stored,
                        // since nothing is repeated afterwards.
                        if (colcount++ == 0)
                        {
                            sqlTxt += "    " + dataGridView1["COLUMN_NAME", selectedCell.RowIndex].Value.ToString() + " = " + comment + "\r\n";
                        }
                        else
                        {
                            sqlTxt += "  AND " + dataGridView1["COLUMN_NAME", selectedCell.RowIndex].Value.ToString() + " = " + comment + "\r\n";
                        }
                    }
                }
                sqlTxt += ";\r\n";

                string docTitle = OWNER + "." + TABLE_NAME;
                Form1 docPanel = new Form1(docTitle, sqlTxt, "", mainWindow, logger);
                mainWindow.ShowDocContentToDocument(docPanel);
            }

        }

        private void dataGridView1_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // Acts only on row header cells: column index -1 with a real row.
            if ((e.ColumnIndex < 0) && (e.RowIndex >= 0))
            {
                // The default parts are painted first, so the background and border stay under the
                // number.
                e.Paint(e.ClipBounds, DataGridViewPaintParts.All);

                System.Drawing.Rectangle indexRect = e.CellBounds;
                // Shrinks the text area by 2 pixels on each side so the number does not touch the
                // border.
                indexRect.Inflate(-2, -2);
                // Shows the 1-based position among the displayed rows; RowIndex 0 shows "1", and
                // numbering restarts from 1 after filtering.
                TextRenderer.DrawText(e.Graphics,
                    (e.RowIndex + 1).ToString(),
                    e.CellStyle.Font,
                    indexRect,
                    e.CellStyle.ForeColor,
                    TextFormatFlags.Right | TextFormatFlags.VerticalCenter);
                // Marks the cell as painted so that default painting does not draw over the
                // number.
                e.Handled = true;
            }
        }

        private void SetRowFilter()
        {
            string s = EscapeLikeValue(toolStripTextBox1.Text);
            // For example, typing 50% gives COLUMN_NAME LIKE '%50[%]%' OR REMARKS LIKE '%50[%]%';
            // an empty box gives '%%', which matches any string.
            dv.RowFilter = String.Format(
                "COLUMN_NAME LIKE '%{0}%' OR REMARKS LIKE '%{1}%'", s, s);
        }

        // RowFilterのLIKE句に埋め込む文字列をエスケープする
        private static string EscapeLikeValue(string value)
        {
            StringBuilder sb = new StringBuilder();
            // A null value is treated as empty and yields "".
            foreach (char c in value ?? "")
            {
                // Bracketing makes the wildcard characters, and the brackets themselves, match
                // literally.
                if (c == '*' || c == '%' || c == '[' || c == ']')
                {
                    sb.Append('[').Append(c).Append(']');
                }
                else if (c == '\'')
                {
                    // Doubling the quote keeps the text inside the quoted literal of the filter
                    // expression.
                    sb.Append("''");
                }
                else
                {
                    sb.Append(c);
                }
            }
            return sb.ToString();
        }

        private void toolStripTextBox1_KeyUp(object sender, KeyEventArgs e)
        {
            // Runs on every key release, including arrow keys, and simply reapplies the same
            // filter when the text has not changed.
            this.SetRowFilter();
        }

        private void TableDetail_Shown(object sender, EventArgs e)
        {
            // Shown fires after Load, so the filter box is ready for typing once the tab appears.
            toolStripTextBox1.Focus();
        }

        private void dataGridView1_KeyDown(object sender, KeyEventArgs e)
        {
            //Ctrl+N は新規ウィンドウを開く
            if ((e.KeyCode == Keys.N) && ((e.Modifiers & Keys.Control) == Keys.Control))
            {
                // The check masks only the Control bit, so Ctrl+Shift+N also opens a new document.
                mainWindow.CreateNewDocument();
            }

        }
    }
    // クラスTableDetail定義の終わり
}
