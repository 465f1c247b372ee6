namespace SQLEditor
{
	using System.Windows.Forms;

	/// <summary>
	/// 結果タブの実行したSQLを読み取り専用で表示する
	/// </summary>
	public class ExecutedSQLView : Form
	{
		private System.Windows.Forms.TextBox textBox1;

		/// <summary>
		/// The text is read-only and unwrapped, so long lines scroll sideways.
		/// </summary>
		public ExecutedSQLView(string title, string sql)
		{
			InitializeComponent();
			this.Text = title;
			this.textBox1.Text = sql;
		}

		private void InitializeComponent()
		{
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// textBox1
			// 
			this.textBox1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.textBox1.Multiline = true;
			this.textBox1.Name = "textBox1";
			this.textBox1.ReadOnly = true;
			this.textBox1.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.textBox1.WordWrap = false;
			// 
			// ExecutedSQLView
			// 
			this.ClientSize = new System.Drawing.Size(600, 300);
			this.Controls.Add(this.textBox1);
			this.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.Name = "ExecutedSQLView";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
