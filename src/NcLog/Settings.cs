namespace NcLog
{
	using System;
	using System.IO;
	using System.Collections.Specialized;
	using System.Xml.Serialization;

	/// ------------------------------
	/// NcLog settings, stored as XML in NcLog.xml in the program's folder.
	/// ------------------------------
	public class Settings
	{
		public bool AutoRun = false;
		public StringCollection ServerList = new StringCollection();
		public string LastSelectedServer = "";
		public string NeocronDirectory = "";
		public string LogDirectory = "";
		public string LogFilename = "chat.log";
		public string PhraseListPath = "";
		public string LauncherFilename = "";

		// The settings file.
		private static string FilePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "NcLog.xml");

		/// ------------------------------
		/// Reads the settings file, or returns the defaults when there is none yet.
		/// ------------------------------
		public static Settings Load()
		{
			if (!File.Exists(FilePath))
			{
				return new Settings();
			}
			using (StreamReader reader = new StreamReader(FilePath))
			{
				return (Settings)new XmlSerializer(typeof(Settings)).Deserialize(reader);
			}
		}

		/// ------------------------------
		/// Writes every setting to the settings file.
		/// ------------------------------
		public void Save()
		{
			using (StreamWriter writer = new StreamWriter(FilePath))
			{
				new XmlSerializer(typeof(Settings)).Serialize(writer, this);
			}
		}

		/// ------------------------------
		/// Returns the path with a trailing backslash.
		/// ------------------------------
		public static string AppendBackslash(string path)
		{
			return path.EndsWith("\\") ? path : path + "\\";
		}
	}
}
