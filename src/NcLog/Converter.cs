namespace NcLog
{
	using System;
	using System.IO;
	using System.Xml;

	/// ------------------------------
	/// Converts the raw chat log through the phrase list.
	/// ------------------------------
	public class Converter
	{
		// The settings from the settings file, or the defaults.
		public static Settings settings = Settings.Load();

		/// ------------------------------
		/// Replaces every phrase in the raw log, appends the lines to the converted log of the
		/// last selected server and deletes the raw log. Returns the elapsed whole seconds, or
		/// -1 when the conversion fails.
		/// ------------------------------
		public static int Run()
		{
			DateTime startTime = DateTime.Now;
			try
			{
				// Every element with a key attribute is one phrase.
				XmlDocument phraseList = new XmlDocument();
				phraseList.Load(settings.PhraseListPath);
				XmlNodeList phrases = phraseList.SelectNodes("//*[@key]");

				string rawLogPath = settings.LogDirectory + settings.LogFilename;
				if (File.Exists(rawLogPath))
				{
					string[] lines = File.ReadAllLines(rawLogPath);
					for (int i = 0; i < lines.Length; i++)
					{
						foreach (XmlElement phrase in phrases)
						{
							lines[i] = lines[i].Replace(phrase.GetAttribute("key"), phrase.GetAttribute("value"));
						}
					}
					File.AppendAllLines(settings.LogDirectory + "NcLog_" + settings.LastSelectedServer + ".txt", lines);
					File.Delete(rawLogPath);
				}
			}
			catch (Exception)
			{
				return -1;
			}
			return (int)(DateTime.Now - startTime).TotalSeconds;
		}
	}
}
