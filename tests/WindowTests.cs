/*
 * Drives the NcLogWrapper window and the Converter against a temporary game folder, then checks
 * the window's controls, the raw and converted log files and the saved settings file. The
 * constructor builds that folder with a logs directory, a copy of the launcher executable and a
 * one-phrase list. Each test then calls Start, which writes the settings, reloads them into the
 * static Converter.settings and shows a new window. Find, Press and Items reach controls by name
 * and so need Start to have run first. Dispose closes the window and deletes the folder.
 */
namespace NcLogWrapper.Tests
{
	using System;
	using System.IO;
	using System.Linq;
	using System.Drawing;
	using System.Windows.Forms;
	using NcLog;
	using Xunit;

	/// ------------------------------
	/// The jobs of NCLog, through the window as Main creates it, shown under Xvfb.
	/// ------------------------------
	public class WindowTests : IDisposable
	{
		/// <summary>
		/// xUnit makes a new instance for each test, so every test gets its own random folder,
		/// while the NcLog.xml settings file in the base directory is shared and rewritten by each
		/// Start.
		/// </summary>
		private string neocronDirectory = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
		private NcLogWrapper window;

		public WindowTests()
		{
			Directory.CreateDirectory(Path.Combine(neocronDirectory, "logs"));
			// The relative path climbs from the test output folder to the launcher project's build
			// output, so that project must be built first.
			File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
				"../../../../stubs/NeocronLauncher/bin/Debug/net48/neocronlauncher.exe"),
				Path.Combine(neocronDirectory, "neocronlauncher.exe"));
			// Any element with a key attribute counts as a phrase, so this appSettings layout maps
			// "lol" to "laughing".
			File.WriteAllText(Path.Combine(neocronDirectory, "phrases.config"),
				"<configuration><appSettings><add key=\"lol\" value=\"laughing\"/></appSettings></configuration>");
		}

		public void Dispose()
		{
			// Closing the window before deleting the folder lets the folder be deleted without the
			// window still in use.
			window.Dispose();
			Directory.Delete(neocronDirectory, true);
		}

		/// ------------------------------
		/// Saves settings for the game folder, reloads them as a new start does and shows the window.
		/// ------------------------------
		private void Start(bool autoRun, string phraseListName)
		{
			Settings settings = new Settings();
			settings.AutoRun = autoRun;
			settings.ServerList.AddRange(new string[] { "Titan", "Saturn" });
			settings.LastSelectedServer = "Saturn";
			// Converter joins LogDirectory and the file name with plain string concatenation, so
			// both directories need a trailing backslash.
			settings.NeocronDirectory = neocronDirectory + "\\";
			settings.LogDirectory = settings.NeocronDirectory + "logs\\";
			settings.PhraseListPath = Path.Combine(neocronDirectory, phraseListName);
			settings.Save();
			// Converter.settings is read only once, when the class is first used, so it must be
			// reloaded here or Run would still use another test's folder.
			Converter.settings = Settings.Load();
			window = new NcLogWrapper();
			window.Show();
		}

		private T Find<T>(string name) where T : Control
		{
			// The search includes nested controls, and indexing [0] throws when no control has
			// that name.
			return (T)window.Controls.Find(name, true)[0];
		}

		private void Press(string name)
		{
			Find<Button>(name).PerformClick();
		}

		private string[] Items(string name)
		{
			ComboBox box = Find<ComboBox>(name);
			string[] items = new string[box.Items.Count];
			box.Items.CopyTo(items, 0);
			return items;
		}

		private string RawLog
		{
			get { return Path.Combine(neocronDirectory, "logs", "chat.log"); }
		}

		private string ConvertedLog
		{
			get { return Path.Combine(neocronDirectory, "logs", "NcLog_Saturn.txt"); }
		}

		[Fact]
		public void StartShowsCompactWindowWithSavedServers()
		{
			Start(false, "phrases.config");
			Assert.Equal(new Size(322, 184), window.ClientSize);
			Assert.Equal(new string[] { "Titan", "Saturn" }, Items("serverComboBox"));
			Assert.Equal("Saturn", Find<ComboBox>("serverComboBox").Text);
			Assert.False(Find<CheckBox>("autoRunCheckBox").Checked);
		}

		[Fact]
		public void ConfigGrowsAndShrinksWindow()
		{
			Start(false, "phrases.config");
			Find<CheckBox>("configCheckBox").Checked = true;
			Assert.Equal(new Size(322, 416), window.ClientSize);
			Find<CheckBox>("configCheckBox").Checked = false;
			Assert.Equal(new Size(322, 184), window.ClientSize);
		}

		[Fact]
		public void GoConvertsAndStartsLauncher()
		{
			Start(false, "phrases.config");
			File.WriteAllText(RawLog, "a lol b\n");
			Find<ComboBox>("serverComboBox").SelectedIndex = 0;
			// Go converts the raw log, and the next asserts check the converted log, the deleted
			// raw log, the info text and the stored server.
			Press("okButton");
			// The raw log is the last session's, so it goes to the server played last.
			Assert.Equal(new string[] { "a laughing b" }, File.ReadAllLines(ConvertedLog));
			Assert.False(File.Exists(RawLog));
			Assert.Contains("Conversion took 1 second.", Find<TextBox>("infoTextBox").Text);
			Assert.Equal("&Finish", Find<Button>("okButton").Text);
			// The chosen server is stored, so a new start shows it.
			Assert.Equal("Titan", Settings.Load().LastSelectedServer);
		}

		[Fact]
		public void FinishAppendsNewLines()
		{
			Start(false, "phrases.config");
			File.WriteAllText(RawLog, "first\n");
			// "first" contains no phrase and is appended unchanged; the second press appends to
			// the same file instead of replacing it.
			Press("okButton");
			File.WriteAllText(RawLog, "lol again\n");
			Press("okButton");
			Assert.Equal(new string[] { "first", "laughing again" }, File.ReadAllLines(ConvertedLog));
			Assert.Contains("Second conversion finished", Find<TextBox>("infoTextBox").Text);
			Assert.Equal("&Quit", Find<Button>("okButton").Text);
		}

		[Fact]
		public void QuitClosesWindow()
		{
			Start(false, "phrases.config");
			// The three presses are Go, Finish and Quit; without a raw log, Go has nothing to
			// convert and does not fail.
			Press("okButton");
			Press("okButton");
			Press("okButton");
			Assert.True(window.IsDisposed);
		}

		[Fact]
		public void GoWithMissingPhraseListFailsAndKeepsRawLog()
		{
			// XmlDocument.Load throws for the missing file before the raw log is read, so Run
			// returns -1 and the raw log is left as written.
			Start(false, "missing.config");
			File.WriteAllText(RawLog, "a lol b\n");
			Press("okButton");
			Assert.Contains("Conversion FAILED", Find<TextBox>("infoTextBox").Text);
			Assert.Equal("a lol b\n", File.ReadAllText(RawLog));
			Assert.Equal("&Go", Find<Button>("okButton").Text);
		}

		[Fact]
		public void AddServerShowsItLastInBothLists()
		{
			Start(false, "phrases.config");
			Find<ComboBox>("serverConfigComboBox").Text = "Uranus";
			Press("serverAddButton");
			Assert.Equal(new string[] { "Titan", "Saturn", "Uranus" }, Items("serverComboBox"));
			Assert.Equal(new string[] { "Titan", "Saturn", "Uranus" }, Items("serverConfigComboBox"));
			Assert.Equal("Uranus", Find<ComboBox>("serverComboBox").Text);
		}

		[Fact]
		public void RemoveServerTakesSelectedOnlyFromBothLists()
		{
			Start(false, "phrases.config");
			Find<ComboBox>("serverConfigComboBox").SelectedIndex = 0;
			Press("serverRemoveButton");
			Assert.Equal(new string[] { "Saturn" }, Items("serverComboBox"));
			Assert.Equal(new string[] { "Saturn" }, Items("serverConfigComboBox"));
			Press("serverRemoveButton");
			// An empty list has no selection, so nothing happens.
			Press("serverRemoveButton");
			Assert.Empty(Items("serverConfigComboBox"));
		}

		[Fact]
		public void SaveWritesSettingsFile()
		{
			Start(false, "phrases.config");
			Find<TextBox>("neocronDirectoryTextBox").Text = "C:\\Games\\Neocron\\";
			Find<TextBox>("phraseListPathTextBox").Text = "C:\\phrases.xml";
			Find<ComboBox>("serverConfigComboBox").Text = "Uranus";
			Press("serverAddButton");
			Find<CheckBox>("autoRunCheckBox").Checked = true;
			Press("saveButton");
			Settings saved = Settings.Load();
			Assert.Equal("C:\\Games\\Neocron\\", saved.NeocronDirectory);
			// The test expects the log directory to be the game folder with "logs\\" appended.
			Assert.Equal("C:\\Games\\Neocron\\logs\\", saved.LogDirectory);
			Assert.Equal("C:\\phrases.xml", saved.PhraseListPath);
			Assert.Equal(new string[] { "Titan", "Saturn", "Uranus" }, saved.ServerList.Cast<string>());
			Assert.True(saved.AutoRun);
		}

		[Fact]
		public void UndoDropsUnsavedServerEdits()
		{
			Start(false, "phrases.config");
			Find<ComboBox>("serverConfigComboBox").Text = "Uranus";
			Press("serverAddButton");
			// Undo returns to the last saved list; after Pluto is saved, removing Titan and
			// pressing undo brings back all three servers in both lists.
			Press("undoButton");
			Assert.Equal(new string[] { "Titan", "Saturn" }, Items("serverConfigComboBox"));
			Find<ComboBox>("serverConfigComboBox").Text = "Pluto";
			Press("serverAddButton");
			Press("saveButton");
			Find<ComboBox>("serverConfigComboBox").SelectedIndex = 0;
			Press("serverRemoveButton");
			Press("undoButton");
			Assert.Equal(new string[] { "Titan", "Saturn", "Pluto" }, Items("serverConfigComboBox"));
			Assert.Equal(new string[] { "Titan", "Saturn", "Pluto" }, Items("serverComboBox"));
		}

		[Fact]
		public void AutoRunConvertsAtStartAndKeepsLastServer()
		{
			// The raw log is written before Start so that an AutoRun start finds it. The logs
			// directory already exists, since the constructor created it.
			File.WriteAllText(RawLog, "lol\n");
			Start(true, "phrases.config");
			Assert.Equal(new string[] { "laughing" }, File.ReadAllLines(ConvertedLog));
			Assert.Equal("Saturn", Find<ComboBox>("serverComboBox").Text);
			Assert.Equal("Saturn", Converter.settings.LastSelectedServer);
			Assert.Equal("&Finish", Find<Button>("okButton").Text);
		}

		[Fact]
		public void RunReplacesEveryPhraseAndSkipsMissingOrBadInput()
		{
			Start(false, "phrases.config");
			// A different root element still works, because any element with a key attribute
			// anywhere in the document is a phrase.
			File.WriteAllText(Converter.settings.PhraseListPath,
				"<phrases><p key=\"afk\" value=\"away\"/><p key=\"brb\" value=\"back soon\"/></phrases>");
			File.WriteAllText(RawLog, "afk, brb, afk\n");
			// String.Replace changes every occurrence, so "afk, brb, afk" becomes "away, back
			// soon, away"; a run under one second truncates to 0.
			Assert.Equal(0, Converter.Run());
			Assert.Equal(new string[] { "away, back soon, away" }, File.ReadAllLines(ConvertedLog));
			// No raw log is nothing to convert, not a failure.
			Assert.Equal(0, Converter.Run());
			// A phrase list that is not XML fails and keeps the raw log.
			File.WriteAllText(RawLog, "afk\n");
			// "afk=away" is not XML, so loading it throws, Run returns -1, and it never gets to
			// the delete that would remove the raw log.
			File.WriteAllText(Converter.settings.PhraseListPath, "afk=away");
			Assert.Equal(-1, Converter.Run());
			Assert.Equal("afk\n", File.ReadAllText(RawLog));
		}
	}
}
