namespace SQLEditor
{
	using System;
	using System.Windows.Forms;

	/// <summary>
	/// メイン画面のログ欄に、時刻を付けて1行ずつ書き出す。
	/// </summary>
	public class Logger
	{
		private TextBox textBox;

		public Logger(TextBox textBox)
		{
			this.textBox = textBox;
		}

		public void Write(string msg)
		{
			this.textBox.AppendText(DateTime.Now.ToString("HH:mm:ss") + " " + msg + "\r\n");
		}
	}
}
