namespace SQLEditor
{
	using System;
	using System.Data;
	using System.Data.Odbc;
	using System.Runtime.InteropServices;
	using System.Text;

	/// <summary>
	/// ODBC でのデータアクセス。例外は外に出さず、エラーは msg に入れる。接続は呼び出しごとに閉じる。
	/// </summary>
	public class DA
	{
		private string connectionString;

		/// <summary>
		/// 直前の呼び出しで伝えること（更新件数やドライバのエラー）。なければ空文字列
		/// </summary>
		public string msg = "";

		public DA(string connectionString)
		{
			this.connectionString = connectionString;
		}

		/// <summary>
		/// SQLを1文実行する。行を返す文なら最初のテーブルにその行を持つ DataSet、
		/// そうでなければテーブルのない DataSet を返す。
		/// </summary>
		public DataSet execute(string sql)
		{
			DataSet ds = new DataSet();
			msg = "";
			try
			{
				using (OdbcConnection con = new OdbcConnection(connectionString))
				using (OdbcCommand cmd = new OdbcCommand(sql, con))
				{
					con.Open();
					using (OdbcDataReader reader = cmd.ExecuteReader())
					{
						// A RecordsAffected of -1 means the count is unknown, and msg then stays
						// empty.
						if (reader.FieldCount > 0)
						{
							DataTable table = new DataTable();
							table.Load(reader);
							ds.Tables.Add(table);
						}
						else if (reader.RecordsAffected >= 0)
						{
							msg = reader.RecordsAffected + "行処理しました。";
						}
					}
				}
			}
			catch (Exception ex)
			{
				msg = ex.Message;
				// On failure the DataSet never holds a table, so callers can test Tables.Count.
				ds.Tables.Clear();
			}
			return ds;
		}

		/// <summary>
		/// テーブルの列一覧（ODBC の SQLColumns の結果：TABLE_CAT, TABLE_SCHEM, TABLE_NAME, COLUMN_NAME, ..., REMARKS, ...）
		/// </summary>
		public DataTable getTable(string tableName)
		{
			return Catalog(tableName);
		}

		/// <summary>
		/// テーブルの一覧（ODBC の SQLTables の結果：TABLE_CAT, TABLE_SCHEM, TABLE_NAME, TABLE_TYPE, REMARKS）
		/// </summary>
		public DataTable getTables()
		{
			return Catalog(null);
		}

		// カタログ関数は OdbcConnection.GetSchema が Mono で使えないため、ODBC を直接呼ぶ
		private DataTable Catalog(string tableName)
		{
			DataTable table = new DataTable();
			IntPtr env = IntPtr.Zero;
			IntPtr dbc = IntPtr.Zero;
			IntPtr stmt = IntPtr.Zero;
			msg = "";
			try
			{
				Check(SQLAllocHandle(SQL_HANDLE_ENV, IntPtr.Zero, out env), SQL_HANDLE_ENV, env);
				// The ODBC 3 version must be set on the environment before a connection handle can
				// be allocated from it.
				Check(SQLSetEnvAttr(env, SQL_ATTR_ODBC_VERSION, (IntPtr)SQL_OV_ODBC3, 0), SQL_HANDLE_ENV, env);
				Check(SQLAllocHandle(SQL_HANDLE_DBC, env, out dbc), SQL_HANDLE_ENV, env);
				short length;
				// With NOPROMPT and no window, an incomplete connection string fails instead of
				// showing a dialog.
				Check(SQLDriverConnectW(dbc, IntPtr.Zero, connectionString, SQL_NTS, null, 0, out length, SQL_DRIVER_NOPROMPT), SQL_HANDLE_DBC, dbc);
				Check(SQLAllocHandle(SQL_HANDLE_STMT, dbc, out stmt), SQL_HANDLE_DBC, dbc);
				if (tableName == null)
				{
					// A null catalog and schema place no restriction, and only tables and views
					// are listed.
					Check(SQLTablesW(stmt, null, 0, null, 0, null, 0, "TABLE,VIEW", SQL_NTS), SQL_HANDLE_STMT, stmt);
				}
				else
				{
					// The table name is passed as a search pattern, so '_' and '%' may match other
					// tables too.
					Check(SQLColumnsW(stmt, null, 0, null, 0, tableName, SQL_NTS, null, 0), SQL_HANDLE_STMT, stmt);
				}

				short count;
				Check(SQLNumResultCols(stmt, out count), SQL_HANDLE_STMT, stmt);
				for (ushort col = 1; col <= count; col++)
				{
					// Names longer than 255 characters are cut, since one slot holds the
					// terminator.
					StringBuilder name = new StringBuilder(256);
					short type, digits, nullable;
					IntPtr size;
					Check(SQLDescribeColW(stmt, col, name, (short)name.Capacity, out length, out type, out size, out digits, out nullable), SQL_HANDLE_STMT, stmt);
					table.Columns.Add(name.ToString());
				}

				byte[] buffer = new byte[8192];
				short rc;
				// Any return other than SQL_NO_DATA goes through Check, so a fetch error ends the
				// loop by throwing.
				while ((rc = SQLFetch(stmt)) != SQL_NO_DATA)
				{
					Check(rc, SQL_HANDLE_STMT, stmt);
					DataRow row = table.NewRow();
					for (ushort col = 1; col <= count; col++)
					{
						IntPtr indicator;
						Check(SQLGetData(stmt, col, SQL_C_WCHAR, buffer, (IntPtr)buffer.Length, out indicator), SQL_HANDLE_STMT, stmt);
						// The indicator is pointer-sized (SQLLEN), so it is widened before
						// comparing.
						long bytes = (long)indicator;
						// A negative indicator (NULL data, or total length unknown) leaves the
						// cell DBNull.
						if (bytes >= 0)
						{
							// Byte count capped at the buffer minus the 2-byte terminator. A
							// 10000-byte value gives 8190 bytes, i.e. 4095 characters. The rest is
							// dropped because each column is read only once.
							row[col - 1] = Encoding.Unicode.GetString(buffer, 0, (int)Math.Min(bytes, buffer.Length - 2));
						}
					}
					table.Rows.Add(row);
				}
			}
			catch (Exception ex)
			{
				// The table may already hold the columns and rows read before the failure.
				msg = ex.Message;
			}
			finally
			{
				// Handles are released child first: statement, then connection after disconnect,
				// then environment.
				if (stmt != IntPtr.Zero)
				{
					SQLFreeHandle(SQL_HANDLE_STMT, stmt);
				}
				if (dbc != IntPtr.Zero)
				{
					SQLDisconnect(dbc);
					SQLFreeHandle(SQL_HANDLE_DBC, dbc);
				}
				if (env != IntPtr.Zero)
				{
					SQLFreeHandle(SQL_HANDLE_ENV, env);
				}
			}
			return table;
		}

		// SQL_SUCCESS と SQL_SUCCESS_WITH_INFO 以外はドライバの診断メッセージで例外にする
		private static void Check(short rc, short handleType, IntPtr handle)
		{
			// With-info results, truncation among them, count as success.
			if (rc == SQL_SUCCESS || rc == SQL_SUCCESS_WITH_INFO)
			{
				return;
			}
			// A SQLSTATE is five characters plus the terminator.
			StringBuilder state = new StringBuilder(6);
			StringBuilder text = new StringBuilder(1024);
			int nativeError;
			short length;
			// Only the first diagnostic record is read, and this call's own return code is
			// ignored.
			SQLGetDiagRecW(handleType, handle, 1, state, out nativeError, text, (short)text.Capacity, out length);
			throw new Exception("ERROR [" + state + "] " + text);
		}

		private const short SQL_SUCCESS = 0;
		private const short SQL_SUCCESS_WITH_INFO = 1;
		private const short SQL_NO_DATA = 100;
		private const short SQL_HANDLE_ENV = 1;
		private const short SQL_HANDLE_DBC = 2;
		private const short SQL_HANDLE_STMT = 3;
		private const int SQL_ATTR_ODBC_VERSION = 200;
		private const int SQL_OV_ODBC3 = 3;
		private const short SQL_NTS = -3;
		private const ushort SQL_DRIVER_NOPROMPT = 0;
		private const short SQL_C_WCHAR = -8;

		[DllImport("odbc32.dll")]
		private static extern short SQLAllocHandle(short handleType, IntPtr inputHandle, out IntPtr outputHandle);

		[DllImport("odbc32.dll")]
		private static extern short SQLSetEnvAttr(IntPtr env, int attribute, IntPtr value, int length);

		[DllImport("odbc32.dll", CharSet = CharSet.Unicode)]
		private static extern short SQLDriverConnectW(IntPtr dbc, IntPtr window, string inConnection, short inLength,
			StringBuilder outConnection, short outMax, out short outLength, ushort completion);

		[DllImport("odbc32.dll", CharSet = CharSet.Unicode)]
		private static extern short SQLTablesW(IntPtr stmt, string catalog, short catalogLength, string schema, short schemaLength,
			string table, short tableLength, string type, short typeLength);

		[DllImport("odbc32.dll", CharSet = CharSet.Unicode)]
		private static extern short SQLColumnsW(IntPtr stmt, string catalog, short catalogLength, string schema, short schemaLength,
			string table, short tableLength, string column, short columnLength);

		[DllImport("odbc32.dll")]
		private static extern short SQLNumResultCols(IntPtr stmt, out short count);

		[DllImport("odbc32.dll", CharSet = CharSet.Unicode)]
		private static extern short SQLDescribeColW(IntPtr stmt, ushort column, StringBuilder name, short nameMax, out short nameLength,
			out short dataType, out IntPtr columnSize, out short decimalDigits, out short nullable);

		[DllImport("odbc32.dll")]
		private static extern short SQLFetch(IntPtr stmt);

		[DllImport("odbc32.dll")]
		private static extern short SQLGetData(IntPtr stmt, ushort column, short targetType, byte[] buffer, IntPtr bufferLength, out IntPtr indicator);

		[DllImport("odbc32.dll", CharSet = CharSet.Unicode)]
		private static extern short SQLGetDiagRecW(short handleType, IntPtr handle, short record, StringBuilder state,
			out int nativeError, StringBuilder text, short textMax, out short textLength);

		[DllImport("odbc32.dll")]
		private static extern short SQLDisconnect(IntPtr dbc);

		[DllImport("odbc32.dll")]
		private static extern short SQLFreeHandle(short handleType, IntPtr handle);
	}
}
