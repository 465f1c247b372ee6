namespace SQLEditor
{
    partial class TableDetail
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TableDetail));
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.このタブを閉じるToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.sELECT文を生成ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.iNSERT文を生成ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.uPDATE文を生成ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dELETE文を生成ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.excel出力ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cSV出力ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripTextBox1 = new System.Windows.Forms.ToolStripTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.toolStripContainer1.ContentPanel.SuspendLayout();
            this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGridView1
            // 
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView1.Location = new System.Drawing.Point(0, 0);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowTemplate.Height = 21;
            this.dataGridView1.Size = new System.Drawing.Size(781, 603);
            this.dataGridView1.TabIndex = 0;
            this.dataGridView1.CellContextMenuStripNeeded += new System.Windows.Forms.DataGridViewCellContextMenuStripNeededEventHandler(this.dataGridView1_CellContextMenuStripNeeded);
            this.dataGridView1.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dataGridView1_CellPainting);
            this.dataGridView1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dataGridView1_KeyDown);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.このタブを閉じるToolStripMenuItem,
            this.toolStripSeparator1,
            this.sELECT文を生成ToolStripMenuItem,
            this.iNSERT文を生成ToolStripMenuItem,
            this.uPDATE文を生成ToolStripMenuItem,
            this.dELETE文を生成ToolStripMenuItem,
            this.toolStripSeparator3,
            this.excel出力ToolStripMenuItem,
            this.cSV出力ToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(173, 170);
            // 
            // このタブを閉じるToolStripMenuItem
            // 
            this.このタブを閉じるToolStripMenuItem.Name = "このタブを閉じるToolStripMenuItem";
            this.このタブを閉じるToolStripMenuItem.Size = new System.Drawing.Size(172, 22);
            this.このタブを閉じるToolStripMenuItem.Text = "このタブを閉じる";
            this.このタブを閉じるToolStripMenuItem.Click += new System.EventHandler(this.このタブを閉じるToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(169, 6);
            // 
            // sELECT文を生成ToolStripMenuItem
            // 
            this.sELECT文を生成ToolStripMenuItem.Name = "sELECT文を生成ToolStripMenuItem";
            this.sELECT文を生成ToolStripMenuItem.Size = new System.Drawing.Size(172, 22);
            this.sELECT文を生成ToolStripMenuItem.Text = "SELECT文を生成";
            this.sELECT文を生成ToolStripMenuItem.Click += new System.EventHandler(this.sELECT文を生成ToolStripMenuItem_Click);
            // 
            // iNSERT文を生成ToolStripMenuItem
            // 
            this.iNSERT文を生成ToolStripMenuItem.Name = "iNSERT文を生成ToolStripMenuItem";
            this.iNSERT文を生成ToolStripMenuItem.Size = new System.Drawing.Size(172, 22);
            this.iNSERT文を生成ToolStripMenuItem.Text = "INSERT文を生成";
            this.iNSERT文を生成ToolStripMenuItem.Click += new System.EventHandler(this.iNSERT文を生成ToolStripMenuItem_Click);
            // 
            // uPDATE文を生成ToolStripMenuItem
            // 
            this.uPDATE文を生成ToolStripMenuItem.Name = "uPDATE文を生成ToolStripMenuItem";
            this.uPDATE文を生成ToolStripMenuItem.Size = new System.Drawing.Size(172, 22);
            this.uPDATE文を生成ToolStripMenuItem.Text = "UPDATE文を生成";
            this.uPDATE文を生成ToolStripMenuItem.Click += new System.EventHandler(this.uPDATE文を生成ToolStripMenuItem_Click);
            // 
            // dELETE文を生成ToolStripMenuItem
            // 
            this.dELETE文を生成ToolStripMenuItem.Name = "dELETE文を生成ToolStripMenuItem";
            this.dELETE文を生成ToolStripMenuItem.Size = new System.Drawing.Size(172, 22);
            this.dELETE文を生成ToolStripMenuItem.Text = "DELETE文を生成";
            this.dELETE文を生成ToolStripMenuItem.Click += new System.EventHandler(this.dELETE文を生成ToolStripMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(169, 6);
            // 
            // excel出力ToolStripMenuItem
            // 
            this.excel出力ToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("excel出力ToolStripMenuItem.Image")));
            this.excel出力ToolStripMenuItem.Name = "excel出力ToolStripMenuItem";
            this.excel出力ToolStripMenuItem.Size = new System.Drawing.Size(172, 22);
            this.excel出力ToolStripMenuItem.Text = "Excel出力";
            this.excel出力ToolStripMenuItem.Click += new System.EventHandler(this.excel出力ToolStripMenuItem_Click);
            // 
            // cSV出力ToolStripMenuItem
            // 
            this.cSV出力ToolStripMenuItem.Name = "cSV出力ToolStripMenuItem";
            this.cSV出力ToolStripMenuItem.Size = new System.Drawing.Size(172, 22);
            this.cSV出力ToolStripMenuItem.Text = "CSV出力";
            this.cSV出力ToolStripMenuItem.Click += new System.EventHandler(this.csv出力ToolStripMenuItem_Click);
            // 
            // toolStripContainer1
            // 
            this.toolStripContainer1.ContentPanel.Controls.Add(this.dataGridView1);
            this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(781, 603);
            this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainer1.Location = new System.Drawing.Point(0, 0);
            this.toolStripContainer1.Name = "toolStripContainer1";
            this.toolStripContainer1.Size = new System.Drawing.Size(781, 628);
            this.toolStripContainer1.TabIndex = 1;
            this.toolStripContainer1.Text = "toolStripContainer1";
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.toolStrip1);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel1,
            this.toolStripTextBox1});
            this.toolStrip1.Location = new System.Drawing.Point(3, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(452, 25);
            this.toolStrip1.TabIndex = 0;
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(238, 22);
            this.toolStripLabel1.Text = "COLUMN_NAME or REMARKSで絞り込み";
            // 
            // toolStripTextBox1
            // 
            this.toolStripTextBox1.Name = "toolStripTextBox1";
            this.toolStripTextBox1.Size = new System.Drawing.Size(200, 25);
            this.toolStripTextBox1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.toolStripTextBox1_KeyUp);
            // 
            // TableDetail
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(781, 628);
            this.Controls.Add(this.toolStripContainer1);
            this.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "TableDetail";
            this.Text = "Describe Table";
            this.Load += new System.EventHandler(this.TableDetail_Load);
            this.Shown += new System.EventHandler(this.TableDetail_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.toolStripContainer1.ContentPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.PerformLayout();
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem このタブを閉じるToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem excel出力ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cSV出力ToolStripMenuItem;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.ToolStripMenuItem sELECT文を生成ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem iNSERT文を生成ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem uPDATE文を生成ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem dELETE文を生成ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripContainer toolStripContainer1;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripTextBox toolStripTextBox1;
    }
}
