namespace SQLEditor
{
	using System;
	using System.Windows.Forms;
	using Sgry.Azuki;
	using Sgry.Azuki.WinForms;

	/// <summary>
	/// エディタの文字列を検索するダイアログ（モードレス）
	/// </summary>
	public class FindDialog : Form
	{
		private AzukiControl azukiControl;

		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.Button button1;

		public FindDialog(AzukiControl azukiControl, string title)
		{
			InitializeComponent();
			this.azukiControl = azukiControl;
			this.Text = "検索 - " + title;
		}

		/// <summary>
		/// 選択範囲の後ろから text を探して選択する。末尾まで無ければ先頭から探す。
		/// 見つからなければメッセージを出して false を返す。
		/// </summary>
		internal static bool FindNext(AzukiControl azukiControl, string text)
		{
			// Empty text returns false without showing a message.
			if (text == "")
			{
				return false;
			}
			Document doc = azukiControl.Document;
			int anchor, caret;
			doc.GetSelection(out anchor, out caret);
			string all = azukiControl.Text;
			// The search starts after the selection's far end, so repeating it moves past the
			// current match. The comparison is case-sensitive.
			int index = all.IndexOf(text, Math.Max(anchor, caret), StringComparison.Ordinal);
			if (index < 0)
			{
				// The search wraps to the top, so a sole match that is already selected gets
				// selected again.
				index = all.IndexOf(text, StringComparison.Ordinal);
			}
			if (index < 0)
			{
				MessageBox.Show("「" + text + "」は見つかりませんでした。", "検索");
				return false;
			}
			doc.SetSelection(index, index + text.Length);
			return true;
		}

		void button1_Click(object sender, EventArgs e)
		{
			FindNext(this.azukiControl, this.textBox1.Text);
		}

		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.button1 = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(12, 15);
			this.label1.Name = "label1";
			this.label1.Text = "検索する文字列";
			// 
			// textBox1
			// 
			this.textBox1.Location = new System.Drawing.Point(110, 12);
			this.textBox1.Name = "textBox1";
			this.textBox1.Size = new System.Drawing.Size(200, 19);
			this.textBox1.TabIndex = 0;
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(320, 10);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(90, 23);
			this.button1.TabIndex = 1;
			this.button1.Text = "次を検索";
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// FindDialog
			// 
			this.AcceptButton = this.button1;
			this.ClientSize = new System.Drawing.Size(422, 45);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.textBox1);
			this.Controls.Add(this.button1);
			this.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "FindDialog";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
