namespace SQLEditor
{
	using System;
	using System.Windows.Forms;
	using Sgry.Azuki;
	using Sgry.Azuki.WinForms;

	/// <summary>
	/// エディタの文字列を置換するダイアログ（モードレス）
	/// </summary>
	public class ReplaceDialog : Form
	{
		private AzukiControl azukiControl;

		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.TextBox textBox2;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.Button button3;

		public ReplaceDialog(AzukiControl azukiControl, string title)
		{
			InitializeComponent();
			this.azukiControl = azukiControl;
			this.Text = "置換 - " + title;
		}

		// 次を検索
		void button1_Click(object sender, EventArgs e)
		{
			FindDialog.FindNext(this.azukiControl, this.textBox1.Text);
		}

		// 置換：選択範囲が検索文字列なら置き換えて、次を検索する
		void button2_Click(object sender, EventArgs e)
		{
			Document doc = this.azukiControl.Document;
			int anchor, caret;
			doc.GetSelection(out anchor, out caret);
			// Without the empty check, an empty search matches an empty selection and the
			// replacement would be inserted at the caret.
			if (this.textBox1.Text != "" && doc.GetTextInRange(anchor, caret) == this.textBox1.Text)
			{
				doc.Replace(this.textBox2.Text, anchor, caret);
			}
			FindDialog.FindNext(this.azukiControl, this.textBox1.Text);
		}

		// すべて置換
		void button3_Click(object sender, EventArgs e)
		{
			if (this.textBox1.Text == "")
			{
				return;
			}
			string all = this.azukiControl.Text;
			// string.Replace is ordinal and case-sensitive, and throws on an empty search string,
			// hence the early return above.
			string replaced = all.Replace(this.textBox1.Text, this.textBox2.Text);
			if (replaced != all)
			{
				this.azukiControl.Document.Replace(replaced, 0, all.Length);
			}
		}

		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.textBox2 = new System.Windows.Forms.TextBox();
			this.button1 = new System.Windows.Forms.Button();
			this.button2 = new System.Windows.Forms.Button();
			this.button3 = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(12, 15);
			this.label1.Name = "label1";
			this.label1.Text = "検索する文字列";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(12, 44);
			this.label2.Name = "label2";
			this.label2.Text = "置換後の文字列";
			// 
			// textBox1
			// 
			this.textBox1.Location = new System.Drawing.Point(110, 12);
			this.textBox1.Name = "textBox1";
			this.textBox1.Size = new System.Drawing.Size(200, 19);
			this.textBox1.TabIndex = 0;
			// 
			// textBox2
			// 
			this.textBox2.Location = new System.Drawing.Point(110, 41);
			this.textBox2.Name = "textBox2";
			this.textBox2.Size = new System.Drawing.Size(200, 19);
			this.textBox2.TabIndex = 1;
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(320, 10);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(90, 23);
			this.button1.TabIndex = 2;
			this.button1.Text = "次を検索";
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// button2
			// 
			this.button2.Location = new System.Drawing.Point(320, 39);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(90, 23);
			this.button2.TabIndex = 3;
			this.button2.Text = "置換";
			this.button2.Click += new System.EventHandler(this.button2_Click);
			// 
			// button3
			// 
			this.button3.Location = new System.Drawing.Point(320, 68);
			this.button3.Name = "button3";
			this.button3.Size = new System.Drawing.Size(90, 23);
			this.button3.TabIndex = 4;
			this.button3.Text = "すべて置換";
			this.button3.Click += new System.EventHandler(this.button3_Click);
			// 
			// ReplaceDialog
			// 
			this.ClientSize = new System.Drawing.Size(422, 103);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.textBox1);
			this.Controls.Add(this.textBox2);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.button2);
			this.Controls.Add(this.button3);
			this.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "ReplaceDialog";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
