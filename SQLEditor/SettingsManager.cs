/*
 * Holds the editor's folder, history, font and colour settings as strings and stores them as XML
 * in Settings.xml. XmlSerializer writes the public properties of the instance itself, while Read
 * deserializes a second instance and copies its fields over. Constructing with a window and a
 * logger runs Init. Init first writes a file seeded with defaults and the system default font when
 * none exists, then reads the file back. Errors in either direction are logged instead of thrown.
 */
namespace SQLEditor
{
	using System;
	using System.IO;
	using System.Xml.Serialization;
	
	public class SettingsManager
	{
		private MainWindow _MainWindow;
		private Logger _Logger;
		/// <summary>
		/// Fixed when the object is created, from the working directory at that moment, so a later
		/// directory change does not move this instance's file.
		/// </summary>
		private string SettingsFilename = Directory.GetCurrentDirectory() + "\\Settings.xml";
		
		/// <summary>
		/// The field initializers are the defaults. A property missing from the XML keeps its
		/// default, because the deserialized instance starts from these values too.
		/// </summary>
		private string _DsnFolder = ".\\dsn";
		private string _SqlFolder = ".\\sql";
		private string _HistoryFolder = ".\\history";
		private string _OutPutFolder = ".\\output";
		private string _BanString = "(grant |drop |truncate |import |load )";
		/// <summary>
		/// Numbers and colours are kept as strings, such as "20" and "#FFFAF0", exactly as they
		/// appear in the XML.
		/// </summary>
		private string _HistorySize = "20";
		private string _FontName = "";
		private string _FontSize = "";
		private string _FontStyle = "Regular";
		private string _ForeColor = "#000000";
		private string _BackColor = "#FFFAF0";
		
		/// <summary>
		/// Only the public read/write properties are serialized. The private window, logger and
		/// file name fields are not.
		/// </summary>
		public string DsnFolder {
			get { return _DsnFolder; }
			set { _DsnFolder = value; }
		}
		public string SqlFolder {
			get { return _SqlFolder; }
			set { _SqlFolder = value; }
		}
		public string HistoryFolder {
			get { return _HistoryFolder; }
			set { _HistoryFolder = value; }
		}
		public string OutPutFolder {
			get { return _OutPutFolder; }
			set { _OutPutFolder = value; }
		}
		public string BanString {
			get { return _BanString; }
			set { _BanString = value; }
		}
		public string HistorySize {
			get { return _HistorySize; }
			set { _HistorySize = value; }
		}
		public string FontName {
			get { return _FontName; }
			set { _FontName = value; }
		}
		public string FontSize {
			get { return _FontSize; }
			set { _FontSize = value; }
		}
		public string FontStyle {
			get { return _FontStyle; }
			set { _FontStyle = value; }
		}
		public string ForeColor {
			get { return _ForeColor; }
			set { _ForeColor = value; }
		}
		public string BackColor {
			get { return _BackColor; }
			set { _BackColor = value; }
		}
		
		/// <summary>
		/// XmlSerializer needs a public parameterless constructor to create the instance it fills.
		/// Using this one also skips Init, so deserializing does not read the file again.
		/// </summary>
		public SettingsManager()
		{
		}
		
		public SettingsManager(MainWindow m , Logger l)
		{
			this._MainWindow = m;
			this._Logger = l;
			this.Init();
		}
		
		private void Init()
		{
			// Font name and size come from Control.DefaultFont only when the file is first
			// created, and a size of 9 is stored as "9".
			if(!File.Exists(SettingsFilename))
			{
				this._FontName = System.Windows.Forms.Control.DefaultFont.Name;
				this._FontSize = System.Windows.Forms.Control.DefaultFont.Size.ToString();
				Write();
			}
			Read();
		}
		
		public bool  Read()
		{
			bool flg = true;
			FileStream fs = null;
			try
			{
				XmlSerializer serializer =new XmlSerializer( typeof( SettingsManager ) );
				// FileMode.Open fails when the file is missing, and the catch below then logs the
				// error and returns false.
				fs = new FileStream( SettingsFilename , FileMode.Open );
				SettingsManager settings = ( SettingsManager ) serializer.Deserialize( fs );
			
				_DsnFolder 		= settings._DsnFolder;
				_SqlFolder 		= settings._SqlFolder;
				_HistoryFolder 	= settings._HistoryFolder;
				_OutPutFolder 	= settings._OutPutFolder;
				_BanString 		= settings._BanString;
				_HistorySize 	= settings._HistorySize;
				_FontName 		= settings._FontName;
				_FontSize 		= settings._FontSize;
				_FontStyle 		= settings._FontStyle;
				_ForeColor 		= settings._ForeColor;
				_BackColor 		= settings._BackColor;
				
				fs.Close();
			}
			catch (Exception e)
			{
				// On any failure the current values stay as they were, defaults included, the
				// file is closed and false is returned.
				if (fs != null)
				{
					fs.Close();
				}
				_Logger.Write(e.Message);
				flg = false;
			}
			return flg;
		}
		
		public void Write()
		{
			FileStream fs = null;
			try
			{
				XmlSerializer serializer = new XmlSerializer( typeof( SettingsManager ) );
		        // FileMode.Create replaces any existing file with the current property values.
		        fs = new FileStream( SettingsFilename , FileMode.Create );
		        serializer.Serialize( fs , this );
		        fs.Close();
			}
			catch (Exception e)
			{
				if (fs != null)
				{
					fs.Close();
				}
				_Logger.Write(e.Message);
			}
		}
	}
}
