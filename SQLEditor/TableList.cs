/*
 * Lists a data source's tables in a read-only, full-row-select grid that is filled once, when the
 * form is built, from DA.getTables for the given DSN. Double-clicking a row opens a TableDetail
 * tab for that row's TABLE_NAME in the shared dock panel. The tab's context menu closes this list.
 */
namespace SQLEditor
{
	using System.Windows.Forms;
	using WeifenLuo.WinFormsUI.Docking;

	/// <summary>
	/// データソースのテーブル一覧。行をダブルクリックするとそのテーブルの詳細（列一覧）を開く。
	/// </summary>
	public class TableList : DockContent
	{
		private string dsn;
		private Logger logger;
		private MainWindow mainWindow;
		private DockPanel dockPanel;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.DataGridView dataGridView1;
		private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
		private System.Windows.Forms.ToolStripMenuItem このタブを閉じるToolStripMenuItem;

		public TableList(string dsn, Logger logger, MainWindow mainWindow, DockPanel dockPanel)
		{
			InitializeComponent();
			this.dsn = dsn;
			this.logger = logger;
			this.mainWindow = mainWindow;
			this.dockPanel = dockPanel;
			// Gives the tab a right-click menu whose one item closes this list.
			this.TabPageContextMenuStrip = this.contextMenuStrip1;
			DA da = new DA(dsn);
			this.dataGridView1.DataSource = da.getTables();
			// A non-empty DA message is only logged, and the grid keeps whatever getTables
			// returned.
			if (da.msg != "")
			{
				logger.Write(da.msg);
			}
		}

		void dataGridView1_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			// A double-click on the column header row comes with RowIndex -1 and has no table to
			// open.
			if (e.RowIndex < 0)
			{
				return;
			}
			// The cell is read by column name, so the result of getTables must have a TABLE_NAME
			// column.
			string tableName = this.dataGridView1["TABLE_NAME", e.RowIndex].Value.ToString();
			// HasExcel decides whether the detail offers Excel export; with false its Excel item
			// is hidden and CSV stays.
			TableDetail detail = new TableDetail(dsn, tableName, logger, mainWindow.HasExcel, mainWindow);
			detail.Form_Title = tableName;
			detail.Show(dockPanel, DockState.Document);
		}

		void このタブを閉じるToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.dataGridView1 = new System.Windows.Forms.DataGridView();
			this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.このタブを閉じるToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
			this.contextMenuStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// dataGridView1
			// 
			this.dataGridView1.AllowUserToAddRows = false;
			this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dataGridView1.Name = "dataGridView1";
			this.dataGridView1.ReadOnly = true;
			this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dataGridView1.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellDoubleClick);
			// 
			// contextMenuStrip1
			// 
			this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.このタブを閉じるToolStripMenuItem});
			this.contextMenuStrip1.Name = "contextMenuStrip1";
			// 
			// このタブを閉じるToolStripMenuItem
			// 
			this.このタブを閉じるToolStripMenuItem.Name = "このタブを閉じるToolStripMenuItem";
			this.このタブを閉じるToolStripMenuItem.Text = "このタブを閉じる";
			this.このタブを閉じるToolStripMenuItem.Click += new System.EventHandler(this.このタブを閉じるToolStripMenuItem_Click);
			// 
			// TableList
			// 
			this.ClientSize = new System.Drawing.Size(600, 400);
			this.Controls.Add(this.dataGridView1);
			this.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.Name = "TableList";
			this.Text = "テーブル一覧";
			((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
			this.contextMenuStrip1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
