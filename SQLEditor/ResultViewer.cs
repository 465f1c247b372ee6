/*
 * Shows one query result as a dockable tab. The constructor binds the first table of a DataSet to
 * a read-only grid. A context menu offers closing tabs, showing the executed SQL, and exporting
 * the grid. Both exports walk the grid's own columns and rows rather than the DataSet, and turn
 * null cell values into empty strings. Excel export fills two string arrays and writes each to a
 * sheet range in one call, while CSV export writes quoted fields to a file the user picks, in
 * Shift_JIS. Closing and tab-wide actions are handed back to the Form1 that created the viewer.
 */
namespace SQLEditor
{
	using System;
	using System.Drawing;
	using System.Collections.Generic;
	using System.Windows.Forms;
	using System.Data;
	using System.Text;
	using System.IO;
	
	public class ResultViewer : WeifenLuo.WinFormsUI.Docking.DockContent
	{
		/// <summary>
		/// mainWindow is only used to build a SettingsManager when the CSV export needs the output
		/// folder.
		/// </summary>
		MainWindow mainWindow;
		Logger logger;
		/// <summary>
		/// Kept because the grid is bound to it, reading its rows through DataSource and
		/// DataMember.
		/// </summary>
		private System.Data.DataSet ds;
		private Form1 parent;
		private string sqltitle;
		private string sql;
		private bool hasExcel;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.DataGridView dataGridView1;
		private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
		private System.Windows.Forms.ToolStripMenuItem このタブを閉じるToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem タブを全て閉じるToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem このタブ以外を全て閉じるToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripMenuItem excel出力ToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem sQLを表示ToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripMenuItem cSV出力ToolStripMenuItem;
		private System.Windows.Forms.SaveFileDialog saveFileDialog1;
		private System.Windows.Forms.ToolStripMenuItem 結果から検索ToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;

		public ResultViewer(Form1 f, System.Data.DataSet ds , string text,string sqltitle,string sql , Logger logger  , bool hasExcel , MainWindow m)
		{
			InitializeComponent();
			mainWindow = m;
			this.logger = logger;
			this.parent = f;
			this.ds = ds;
			// The DataSet must hold at least one table, since the grid binds to the first one by
			// its name.
			this.dataGridView1.DataMember = this.ds.Tables[0].TableName;
			this.dataGridView1.DataSource = this.ds;
			this.Text = text;
			this.TabPageContextMenuStrip = contextMenuStrip1;
			this.dataGridView1.ContextMenuStrip = contextMenuStrip1;
			// Every ".sql" in the title is removed, so "daily.sql" becomes "daily". This value
			// feeds the default CSV file name.
			this.sqltitle = sqltitle.Replace(".sql","");
			this.sql = sql;
			this.hasExcel = hasExcel;
			// Without Excel installed the menu item is hidden, so OutputExcel is only reached when
			// hasExcel was true.
			if (!this.hasExcel)
			{
				this.excel出力ToolStripMenuItem.Visible = false;
			}
		}
		
		/// <summary>
		/// Handling DataError keeps the grid from showing its default error dialog. Each failed
		/// cell is logged with its column and row index instead.
		/// </summary>
		void dataGridView1_DataError(object sender, System.Windows.Forms.DataGridViewDataErrorEventArgs e)
		{
			if (e.Exception != null)
			{
				logger.Write("(" + e.ColumnIndex + "," + e.RowIndex + ") のセルでエラーが発生しました。 説明：" + e.Exception.Message);
				return;
			}
		}
		
		private void PleaseWait()
		{
			MessageBox.Show("この機能は実装中です。ちょっとまってください。");
		}
		
		void このタブを閉じるToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
		
		/// <summary>
		/// Every closing of this tab, whatever triggered it, calls back into the parent form.
		/// </summary>
		void ResultViewer_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			parent.CheckSplitContainer();
		}
		
		void excel出力ToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			OutputExcel();
		}
		
		void sQLを表示ToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			// The viewer is shown modelessly with this tab's title and the SQL passed in at
			// construction.
			ExecutedSQLView viewer = new ExecutedSQLView(this.Text , sql);
			viewer.Show();
		}
		
		/// <summary>
		/// Builds a new single-sheet workbook in a new Excel instance and fills row 1 with column
		/// headers and the rows below with cell text. It then makes Excel visible to the user.
		/// </summary>
		private void OutputExcel()
		{
			Microsoft.Office.Interop.Excel.Application objApp = null;  
			Microsoft.Office.Interop.Excel.Workbook objBook = null;     
			Microsoft.Office.Interop.Excel.Worksheet objSheet = null; 
			try
			{
				objApp = new Microsoft.Office.Interop.Excel.Application();
				objBook = objApp.Workbooks.Add(Microsoft.Office.Interop.Excel.XlWBATemplate.xlWBATWorksheet);
	
				// Values are gathered into arrays first, so each range is written with one Value2
				// assignment instead of one COM call per cell.
				string[,] headers = new string[1,this.dataGridView1.Columns.Count];
				for (int col = 0; col <= this.dataGridView1.Columns.Count - 1; col++)
				{
	   				string headerText = "";
	   				if (this.dataGridView1.Columns[col].HeaderText != null)
	   				{
						headerText = this.dataGridView1.Columns[col].HeaderText;
	   				}
					headers[0,col] = headerText;
				}
				
				// Rows.Count holds no blank new-row line, because AllowUserToAddRows is false, so
				// every grid row is a result row.
				string[,] values = new string[this.dataGridView1.Rows.Count, this.dataGridView1.Columns.Count];
				for (int row = 0; row <= this.dataGridView1.Rows.Count - 1; row++)
				{
	   				for (int col = 0; col <= this.dataGridView1.Columns.Count - 1; col++)
	   				{
	   					string cellText = "";
	   					if (this.dataGridView1.Rows[row].Cells[col].Value != null)
	   					{
	   						cellText = this.dataGridView1.Rows[row].Cells[col].Value.ToString();
	   					}
						values[row,col] = cellText;
					}
				}
				
				objSheet = (Microsoft.Office.Interop.Excel.Worksheet)objBook.Sheets[1];
				objSheet.get_Range(objSheet.Cells[1,1],objSheet.Cells[1,this.dataGridView1.Columns.Count]).Value2 = headers;
				// With zero rows there is no data range: it would run from row 2 back to row 1.
				if (this.dataGridView1.Rows.Count > 0)
				{
					// Excel cells are 1-based and row 1 holds the headers, so 3 rows and 4 columns
					// go to A2:D4.
					objSheet.get_Range(objSheet.Cells[2, 1], objSheet.Cells[this.dataGridView1.Rows.Count + 1, this.dataGridView1.Columns.Count]).Value2 = values;
				}
				objApp.Visible = true;

				// Releasing the COM references leaves the visible Excel running for the user. The
				// workbook is neither saved nor closed here.
				System.Runtime.InteropServices.Marshal.ReleaseComObject(objBook);
				System.Runtime.InteropServices.Marshal.ReleaseComObject(objApp);
				System.Runtime.InteropServices.Marshal.ReleaseComObject(objSheet);
				objSheet = null;
				objBook = null;
				objApp = null;
			}
			catch (Exception ex)
			{
				// An Excel that failed before it was shown is quit, so no hidden Excel stays running.
				if (objApp != null && !objApp.Visible)
				{
					objApp.Quit();
				}
				logger.Write("Error: " + ex.Message);
			}
		}

		/// <summary>
		/// Asks for a file name, starting in the configured output folder, then writes a header
		/// line followed by one line per grid row.
		/// </summary>
		private void OutputCsv()
		{
			try
			{
				// A new SettingsManager is built on each export, so OutPutFolder reflects the
				// settings file as it is at that moment.
				SettingsManager s = new SettingsManager(this.mainWindow,logger);
				string defaultFileName = this.sqltitle;
				// Characters invalid in file names are removed from the title before the tab text
				// is appended. Title "a:b" with tab text "R1" proposes "ab_R1".
				char[] invalidFileChars = Path.GetInvalidFileNameChars();
                foreach(char c in invalidFileChars)
                {
                	defaultFileName = defaultFileName.Replace(c.ToString(),"");
                }
				saveFileDialog1.Title = "CSVの保存";
				saveFileDialog1.InitialDirectory = s.OutPutFolder;
				saveFileDialog1.FileName = defaultFileName + "_" + this.Text;
				saveFileDialog1.Filter = "CSV ファイル|*.csv";
				if(saveFileDialog1.ShowDialog()==DialogResult.OK)
				{
					// OpenFile creates the chosen file or overwrites an existing one.
					System.IO.Stream stream = saveFileDialog1.OpenFile();
					if(stream!=null)
					{
						System.IO.StreamWriter writer = new System.IO.StreamWriter(stream,System.Text.Encoding.GetEncoding("Shift_JIS"));
						for (int col = 0; col <= this.dataGridView1.Columns.Count - 1; col++)
						{
		   					string headerText = "";
		   					if (this.dataGridView1.Columns[col].HeaderText != null)
		   					{
								headerText = this.dataGridView1.Columns[col].HeaderText;
		   					}
		   					// Every field is quoted and its quotes are doubled, as CSV reads them.
		   					if(col == 0)
		   					{
		   						writer.Write( "\"" + headerText.Replace("\"","\"\"") + "\"");
		   					}
		   					else
		   					{
								writer.Write( ",\"" + headerText.Replace("\"","\"\"") + "\"");
		   					}
		   				}
						writer.WriteLine();
						
						for (int row = 0; row <= this.dataGridView1.Rows.Count - 1; row++)
						{
		   					for (int col = 0; col <= this.dataGridView1.Columns.Count - 1; col++)
		   					{
		   						string cellText = "";
		   						if (this.dataGridView1.Rows[row].Cells[col].Value != null)
		   						{
		   							cellText = this.dataGridView1.Rows[row].Cells[col].Value.ToString();
		   						}
		   						if(col == 0)
		   						{
		   							writer.Write( "\"" + cellText.Replace("\"","\"\"") + "\"");
		   						}
		   						else
		   						{
		   							writer.Write( ",\"" + cellText.Replace("\"","\"\"") + "\"");
		   						}
		   					}
							writer.WriteLine();
						}
						
						// Closing the writer flushes its buffered text, which is why it runs
						// before the stream is closed.
						writer.Close();
						stream.Close();
						logger.Write("「" + Path.GetFileName(saveFileDialog1.FileName) + "」を保存しました。") ;
					}
				}
				saveFileDialog1.Dispose();
			}
			catch (Exception ex)
			{
				logger.Write("Error: " + ex.Message);
			}
		}
		
		void タブを全て閉じるToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			parent.ClearDockPanel2();
		}
		
		void このタブ以外を全て閉じるToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			parent.CloseAllDocumentWithout(this);
		}

		void cSV出力ToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			OutputCsv();
		}
		
		/// <summary>
		/// Replaces row header content with a 1-based row number. After the default painting,
		/// RowIndex 0 is drawn as "1", right-aligned inside the cell bounds shrunk by 2 pixels on
		/// each side. Column headers (RowIndex -1) and data cells keep their default painting.
		/// </summary>
		void dataGridView1_CellPainting(object sender, System.Windows.Forms.DataGridViewCellPaintingEventArgs e)
		{
			if(e.ColumnIndex < 0 && e.RowIndex >= 0)
			{
				e.Paint(e.ClipBounds, DataGridViewPaintParts.All);
				Rectangle indexRect = e.CellBounds;
				indexRect.Inflate(-2, -2);
				TextRenderer.DrawText(e.Graphics, (e.RowIndex+1).ToString(), e.CellStyle.Font, indexRect, e.CellStyle.ForeColor, TextFormatFlags.Right | TextFormatFlags.VerticalCenter);
				
				// Marking the event handled stops the grid from painting the header again over the
				// number.
				e.Handled = true;
			}
		}
		/// <summary>
		/// Each time the menu opens, the search item and its separator are hidden again, so neither
		/// appears in the menu.
		/// </summary>
		void contextMenuStrip1_Opening(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if(this.dataGridView1.RowCount >=0 && this.dataGridView1.ColumnCount >= 2)
			{
				for(int i = this.dataGridView1.SelectedCells.Count -1 ; i >= 0 ; i-- )
				{
					DataGridViewCell cell = this.dataGridView1.SelectedCells[i];
					if(cell != null)
					{
						break;
					}
				}
			}
			this.結果から検索ToolStripMenuItem.Visible = false;
			this.toolStripSeparator3.Visible = false;
		}
		
		void 結果から検索ToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Disposes the designer's component container, which owns the context menu, before the
		/// base dock content is disposed.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The grid fills the window and is read-only, with AllowUserToAddRows off, which keeps the
		/// export row counts equal to the result rows. The menu items are added in display order,
		/// with separators between the groups.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ResultViewer));
			this.dataGridView1 = new System.Windows.Forms.DataGridView();
			this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.このタブを閉じるToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.タブを全て閉じるToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.このタブ以外を全て閉じるToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.sQLを表示ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.excel出力ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.cSV出力ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			this.結果から検索ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
			this.contextMenuStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// dataGridView1
			// 
			this.dataGridView1.AllowUserToAddRows = false;
			this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dataGridView1.Location = new System.Drawing.Point(0, 0);
			this.dataGridView1.Name = "dataGridView1";
			this.dataGridView1.ReadOnly = true;
			this.dataGridView1.RowTemplate.Height = 21;
			this.dataGridView1.Size = new System.Drawing.Size(284, 262);
			this.dataGridView1.TabIndex = 0;
			this.dataGridView1.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dataGridView1_CellPainting);
			this.dataGridView1.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dataGridView1_DataError);
			// 
			// contextMenuStrip1
			// 
			this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.このタブを閉じるToolStripMenuItem,
									this.タブを全て閉じるToolStripMenuItem,
									this.このタブ以外を全て閉じるToolStripMenuItem,
									this.toolStripSeparator1,
									this.sQLを表示ToolStripMenuItem,
									this.toolStripSeparator2,
									this.結果から検索ToolStripMenuItem,
									this.toolStripSeparator3,
									this.excel出力ToolStripMenuItem,
									this.cSV出力ToolStripMenuItem});
			this.contextMenuStrip1.Name = "contextMenuStrip1";
			this.contextMenuStrip1.Size = new System.Drawing.Size(221, 198);
			this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
			// 
			// このタブを閉じるToolStripMenuItem
			// 
			this.このタブを閉じるToolStripMenuItem.Name = "このタブを閉じるToolStripMenuItem";
			this.このタブを閉じるToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
			this.このタブを閉じるToolStripMenuItem.Text = "このタブを閉じる";
			this.このタブを閉じるToolStripMenuItem.Click += new System.EventHandler(this.このタブを閉じるToolStripMenuItem_Click);
			// 
			// タブを全て閉じるToolStripMenuItem
			// 
			this.タブを全て閉じるToolStripMenuItem.Name = "タブを全て閉じるToolStripMenuItem";
			this.タブを全て閉じるToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
			this.タブを全て閉じるToolStripMenuItem.Text = "タブを全て閉じる";
			this.タブを全て閉じるToolStripMenuItem.Click += new System.EventHandler(this.タブを全て閉じるToolStripMenuItem_Click);
			// 
			// このタブ以外を全て閉じるToolStripMenuItem
			// 
			this.このタブ以外を全て閉じるToolStripMenuItem.Name = "このタブ以外を全て閉じるToolStripMenuItem";
			this.このタブ以外を全て閉じるToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
			this.このタブ以外を全て閉じるToolStripMenuItem.Text = "このタブ以外を全て閉じる";
			this.このタブ以外を全て閉じるToolStripMenuItem.Click += new System.EventHandler(this.このタブ以外を全て閉じるToolStripMenuItem_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(217, 6);
			// 
			// sQLを表示ToolStripMenuItem
			// 
			this.sQLを表示ToolStripMenuItem.Name = "sQLを表示ToolStripMenuItem";
			this.sQLを表示ToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
			this.sQLを表示ToolStripMenuItem.Text = "SQLを表示";
			this.sQLを表示ToolStripMenuItem.Click += new System.EventHandler(this.sQLを表示ToolStripMenuItem_Click);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(217, 6);
			// 
			// excel出力ToolStripMenuItem
			// 
			this.excel出力ToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("excel出力ToolStripMenuItem.Image")));
			this.excel出力ToolStripMenuItem.Name = "excel出力ToolStripMenuItem";
			this.excel出力ToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
			this.excel出力ToolStripMenuItem.Text = "Excel出力";
			this.excel出力ToolStripMenuItem.Click += new System.EventHandler(this.excel出力ToolStripMenuItem_Click);
			// 
			// cSV出力ToolStripMenuItem
			// 
			this.cSV出力ToolStripMenuItem.Name = "cSV出力ToolStripMenuItem";
			this.cSV出力ToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
			this.cSV出力ToolStripMenuItem.Text = "CSV出力";
			this.cSV出力ToolStripMenuItem.Click += new System.EventHandler(this.cSV出力ToolStripMenuItem_Click);
			// 
			// 結果から検索ToolStripMenuItem
			// 
			this.結果から検索ToolStripMenuItem.Name = "結果から検索ToolStripMenuItem";
			this.結果から検索ToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
			this.結果から検索ToolStripMenuItem.Text = "結果から検索";
			this.結果から検索ToolStripMenuItem.Click += new System.EventHandler(this.結果から検索ToolStripMenuItem_Click);
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new System.Drawing.Size(217, 6);
			// 
			// ResultViewer
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(284, 262);
			this.Controls.Add(this.dataGridView1);
			this.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "ResultViewer";
			this.Text = "ResultViewer";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ResultViewer_FormClosing);
			((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
			this.contextMenuStrip1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
