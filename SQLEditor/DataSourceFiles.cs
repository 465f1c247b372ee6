namespace SQLEditor
{
	using System;
	using System.IO;
	using System.Text;

	/// <summary>
	/// DSNフォルダのファイルDSN（名前.dsn）を扱う。各ファイルは [ODBC] セクションに
	/// KEY=VALUE の行（DRIVER, SERVER, PORT, DATABASE, UID, PWD など）を持つ。
	/// </summary>
	public class DataSourceFiles
	{
		private string folder;

		public DataSourceFiles(string folder)
		{
			this.folder = folder;
		}

		// データソース名の一覧（.dsn ファイルの名前）
		public string[] GetNames()
		{
			string[] names = Directory.GetFiles(folder, "*.dsn");
			for (int i = 0; i < names.Length; i++)
			{
				names[i] = Path.GetFileNameWithoutExtension(names[i]);
			}
			Array.Sort(names);
			return names;
		}

		// 名前のファイルDSNから ODBC 接続文字列（KEY=VALUE;...）を作る。ファイルがなければ空文字列
		public string GetDSN(string name)
		{
			string path = Path.Combine(folder, name + ".dsn");
			if (!File.Exists(path))
			{
				return "";
			}
			StringBuilder sb = new StringBuilder();
			bool isOdbc = false;
			foreach (string line in File.ReadAllLines(path))
			{
				string s = line.Trim();
				if (s.StartsWith("["))
				{
					// Every section header resets the flag, so only lines under [ODBC] are kept,
					// matched case-insensitively.
					isOdbc = s.Equals("[ODBC]", StringComparison.OrdinalIgnoreCase);
				}
				else if (isOdbc && s.Contains("="))
				{
					// Lines without '=', such as blanks, are skipped. Kept lines are appended
					// verbatim, each followed by ';'.
					sb.Append(s).Append(";");
				}
			}
			return sb.ToString();
		}
	}
}
