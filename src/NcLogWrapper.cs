/*
 * Provides a Windows Forms window that drives NcLog.Converter. It loads the shared
 * NcLog.Converter.settings into its controls, runs the conversion when Go is clicked, and lets the
 * user edit paths and a server list. The Go button steps through three states: a successful first
 * run also starts the launcher, a successful second run offers Quit, and the third click closes
 * the window. Server edits go into the working list ActiveServerList, which Save copies into the
 * settings and Undo throws away by reloading.
 */
namespace NcLogWrapper
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using System.Diagnostics;
	using System.Collections.Specialized;
	using NcLog;
	
	/// ------------------------------
	/// NcLog UI Wrapper.
	/// ------------------------------
	public class NcLogWrapper : System.Windows.Forms.Form
	{
		// Various gui states.
		enum okButtonState{Start, Finish, Quit};
		
		// Private members.
		private System.Windows.Forms.ComboBox serverComboBox;
		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.CheckBox autoRunCheckBox;
		private System.Windows.Forms.CheckBox configCheckBox;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox neocronDirectoryTextBox;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox logFilenameTextBox;
		private System.Windows.Forms.Button undoButton;
		private System.Windows.Forms.Button saveButton;
		private System.Windows.Forms.TextBox phraseListPathTextBox;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.ComboBox serverConfigComboBox;
		private System.Windows.Forms.TextBox infoTextBox;
		private System.Windows.Forms.Button neocronDirectoryBrowseButton;
		private System.Windows.Forms.Button phraseListPathBrowseButton;
		private System.Windows.Forms.Button serverAddButton;
		private System.Windows.Forms.Button serverRemoveButton;
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Moves Start to Finish to Quit, and only after a successful conversion; a failed run
		/// keeps the state, so the next Go click retries the same step.
		/// </summary>
		private okButtonState okStatus = okButtonState.Start;
		/// <summary>
		/// Holds the server list that add and remove change; both combo boxes are bound to it after
		/// the first add or remove.
		/// </summary>
		private StringCollection ActiveServerList = new StringCollection();
		/// <summary>
		/// The compact height of 184 equals the designer's starting ClientSize and ends just above
		/// groupBox2. The config height of 416 is groupBox2's top (184) plus its height (224) plus
		/// an 8-pixel margin.
		/// </summary>
		private const int clientWidth = 322;
		private const int clientHeightCompact = 184;
		private const int clientHeightConfig = 416;

		public NcLogWrapper()
		{
			// Must run before RetrieveSettings, which writes into the controls this creates.
			InitializeComponent();

			// Retrieves settings from NcLog class.
			RetrieveSettings();
			
			// Explicitly set last used server value.
			serverComboBox.Text = NcLog.Converter.settings.LastSelectedServer;

			// Auto convert.
			autoRunCheckBox.Checked = NcLog.Converter.settings.AutoRun;
			// Auto-run calls the Go handler directly during construction, before Application.Run
			// shows the window; the handler never reads its null arguments.
			if (autoRunCheckBox.Checked == true)
			{
				OkButton_Click(null, null);
			}
		}

		/// ------------------------------
		/// Clean up any resources being used.
		/// ------------------------------
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// ------------------------------
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// ------------------------------
		private void InitializeComponent()
		{
			this.serverComboBox = new System.Windows.Forms.ComboBox();
			this.okButton = new System.Windows.Forms.Button();
			this.autoRunCheckBox = new System.Windows.Forms.CheckBox();
			this.neocronDirectoryTextBox = new System.Windows.Forms.TextBox();
			this.configCheckBox = new System.Windows.Forms.CheckBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.infoTextBox = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.serverRemoveButton = new System.Windows.Forms.Button();
			this.serverAddButton = new System.Windows.Forms.Button();
			this.phraseListPathBrowseButton = new System.Windows.Forms.Button();
			this.neocronDirectoryBrowseButton = new System.Windows.Forms.Button();
			this.serverConfigComboBox = new System.Windows.Forms.ComboBox();
			this.label6 = new System.Windows.Forms.Label();
			this.phraseListPathTextBox = new System.Windows.Forms.TextBox();
			this.saveButton = new System.Windows.Forms.Button();
			this.undoButton = new System.Windows.Forms.Button();
			this.logFilenameTextBox = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// serverComboBox
			// 
			this.serverComboBox.Location = new System.Drawing.Point(56, 24);
			this.serverComboBox.Name = "serverComboBox";
			this.serverComboBox.Size = new System.Drawing.Size(136, 21);
			this.serverComboBox.TabIndex = 0;
			// 
			// okButton
			// 
			this.okButton.Location = new System.Drawing.Point(224, 24);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(56, 24);
			this.okButton.TabIndex = 1;
			this.okButton.Text = "&Go";
			this.okButton.Click += new System.EventHandler(this.OkButton_Click);
			// 
			// autoRunCheckBox
			// 
			this.autoRunCheckBox.Location = new System.Drawing.Point(192, 152);
			this.autoRunCheckBox.Name = "autoRunCheckBox";
			this.autoRunCheckBox.Size = new System.Drawing.Size(112, 16);
			this.autoRunCheckBox.TabIndex = 2;
			this.autoRunCheckBox.Text = "Startup AutoRun";
			// 
			// neocronDirectoryTextBox
			// 
			this.neocronDirectoryTextBox.Location = new System.Drawing.Point(112, 24);
			this.neocronDirectoryTextBox.Name = "neocronDirectoryTextBox";
			this.neocronDirectoryTextBox.ReadOnly = true;
			this.neocronDirectoryTextBox.Size = new System.Drawing.Size(128, 20);
			this.neocronDirectoryTextBox.TabIndex = 1;
			this.neocronDirectoryTextBox.Text = "";
			// 
			// configCheckBox
			// 
			this.configCheckBox.Appearance = System.Windows.Forms.Appearance.Button;
			this.configCheckBox.Location = new System.Drawing.Point(24, 152);
			this.configCheckBox.Name = "configCheckBox";
			this.configCheckBox.Size = new System.Drawing.Size(64, 24);
			this.configCheckBox.TabIndex = 1;
			this.configCheckBox.Text = "&Config";
			this.configCheckBox.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.configCheckBox.CheckedChanged += new System.EventHandler(this.configCheckBox_CheckedChanged);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.infoTextBox);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.okButton);
			this.groupBox1.Controls.Add(this.serverComboBox);
			this.groupBox1.Location = new System.Drawing.Point(16, 8);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(296, 136);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			// 
			// infoTextBox
			// 
			this.infoTextBox.Location = new System.Drawing.Point(16, 56);
			this.infoTextBox.Multiline = true;
			this.infoTextBox.Name = "infoTextBox";
			this.infoTextBox.ReadOnly = true;
			this.infoTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.infoTextBox.Size = new System.Drawing.Size(264, 72);
			this.infoTextBox.TabIndex = 7;
			this.infoTextBox.TabStop = false;
			this.infoTextBox.Text = "";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 24);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(48, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "Server:";
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.serverRemoveButton);
			this.groupBox2.Controls.Add(this.serverAddButton);
			this.groupBox2.Controls.Add(this.phraseListPathBrowseButton);
			this.groupBox2.Controls.Add(this.neocronDirectoryBrowseButton);
			this.groupBox2.Controls.Add(this.serverConfigComboBox);
			this.groupBox2.Controls.Add(this.label6);
			this.groupBox2.Controls.Add(this.phraseListPathTextBox);
			this.groupBox2.Controls.Add(this.saveButton);
			this.groupBox2.Controls.Add(this.undoButton);
			this.groupBox2.Controls.Add(this.logFilenameTextBox);
			this.groupBox2.Controls.Add(this.label5);
			this.groupBox2.Controls.Add(this.label4);
			this.groupBox2.Controls.Add(this.label2);
			this.groupBox2.Controls.Add(this.neocronDirectoryTextBox);
			this.groupBox2.Location = new System.Drawing.Point(16, 184);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(296, 224);
			this.groupBox2.TabIndex = 3;
			this.groupBox2.TabStop = false;
			// 
			// serverRemoveButton
			// 
			this.serverRemoveButton.Location = new System.Drawing.Point(256, 144);
			this.serverRemoveButton.Name = "serverRemoveButton";
			this.serverRemoveButton.Size = new System.Drawing.Size(24, 23);
			this.serverRemoveButton.TabIndex = 11;
			this.serverRemoveButton.Text = "-";
			this.serverRemoveButton.Click += new System.EventHandler(this.serverRemoveButton_Click);
			// 
			// serverAddButton
			// 
			this.serverAddButton.Location = new System.Drawing.Point(224, 144);
			this.serverAddButton.Name = "serverAddButton";
			this.serverAddButton.Size = new System.Drawing.Size(24, 23);
			this.serverAddButton.TabIndex = 10;
			this.serverAddButton.Text = "+";
			this.serverAddButton.Click += new System.EventHandler(this.serverAddButton_Click);
			// 
			// phraseListPathBrowseButton
			// 
			this.phraseListPathBrowseButton.Location = new System.Drawing.Point(248, 104);
			this.phraseListPathBrowseButton.Name = "phraseListPathBrowseButton";
			this.phraseListPathBrowseButton.Size = new System.Drawing.Size(32, 23);
			this.phraseListPathBrowseButton.TabIndex = 7;
			this.phraseListPathBrowseButton.Text = "...";
			this.phraseListPathBrowseButton.Click += new System.EventHandler(this.phraseListPathBrowseButton_Click);
			// 
			// neocronDirectoryBrowseButton
			// 
			this.neocronDirectoryBrowseButton.Location = new System.Drawing.Point(248, 24);
			this.neocronDirectoryBrowseButton.Name = "neocronDirectoryBrowseButton";
			this.neocronDirectoryBrowseButton.Size = new System.Drawing.Size(32, 23);
			this.neocronDirectoryBrowseButton.TabIndex = 2;
			this.neocronDirectoryBrowseButton.Text = "...";
			this.neocronDirectoryBrowseButton.Click += new System.EventHandler(this.neocronDirectoryBrowseButton_Click);
			// 
			// serverConfigComboBox
			// 
			this.serverConfigComboBox.Location = new System.Drawing.Point(112, 144);
			this.serverConfigComboBox.Name = "serverConfigComboBox";
			this.serverConfigComboBox.Size = new System.Drawing.Size(104, 21);
			this.serverConfigComboBox.TabIndex = 9;
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(16, 144);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(72, 16);
			this.label6.TabIndex = 8;
			this.label6.Text = "Servers:";
			// 
			// phraseListPathTextBox
			// 
			this.phraseListPathTextBox.Location = new System.Drawing.Point(112, 104);
			this.phraseListPathTextBox.Name = "phraseListPathTextBox";
			this.phraseListPathTextBox.ReadOnly = true;
			this.phraseListPathTextBox.Size = new System.Drawing.Size(128, 20);
			this.phraseListPathTextBox.TabIndex = 6;
			this.phraseListPathTextBox.Text = "";
			// 
			// saveButton
			// 
			this.saveButton.Location = new System.Drawing.Point(200, 184);
			this.saveButton.Name = "saveButton";
			this.saveButton.Size = new System.Drawing.Size(80, 24);
			this.saveButton.TabIndex = 13;
			this.saveButton.Text = "&Save";
			this.saveButton.Click += new System.EventHandler(this.saveButton_Click);
			// 
			// undoButton
			// 
			this.undoButton.Location = new System.Drawing.Point(24, 184);
			this.undoButton.Name = "undoButton";
			this.undoButton.Size = new System.Drawing.Size(80, 24);
			this.undoButton.TabIndex = 12;
			this.undoButton.Text = "&Undo";
			this.undoButton.Click += new System.EventHandler(this.undoButton_Click);
			// 
			// logFilenameTextBox
			// 
			this.logFilenameTextBox.Location = new System.Drawing.Point(112, 64);
			this.logFilenameTextBox.Name = "logFilenameTextBox";
			this.logFilenameTextBox.ReadOnly = true;
			this.logFilenameTextBox.Size = new System.Drawing.Size(128, 20);
			this.logFilenameTextBox.TabIndex = 4;
			this.logFilenameTextBox.Text = "";
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(8, 104);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(88, 23);
			this.label5.TabIndex = 5;
			this.label5.Text = "Phraselist Path:";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(8, 64);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(88, 23);
			this.label4.TabIndex = 3;
			this.label4.Text = "Logfile:";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 24);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(104, 24);
			this.label2.TabIndex = 0;
			this.label2.Text = "Neocron Directory:";
			// 
			// NcLogWrapper
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(322, 184);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.configCheckBox);
			this.Controls.Add(this.autoRunCheckBox);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.Name = "NcLogWrapper";
			this.Text = "NCLog";
			this.groupBox1.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		/// ------------------------------
		/// The main entry point for the application.
		/// ------------------------------
		[STAThread]
		static void Main() 
		{
			Application.Run(new NcLogWrapper());
		}

		/// ------------------------------
		/// Retrieves settings from NcLog class.
		/// ------------------------------
		private void RetrieveSettings()
		{
			// Initialize active servers.
			string[] TempServerList = new string[NcLog.Converter.settings.ServerList.Count];
			// ActiveServerList is a separate copy of the saved list. Add and remove change only
			// this copy until Save stores a copy of it, so Undo can rebind the saved list.
			NcLog.Converter.settings.ServerList.CopyTo(TempServerList, 0);
			// Clearing first stops repeated calls from Undo from stacking duplicate entries.
			ActiveServerList.Clear();
			ActiveServerList.AddRange(TempServerList);
			
			// Servers.
			serverComboBox.DataSource = serverConfigComboBox.DataSource = NcLog.Converter.settings.ServerList;
			
			// Directory.
			neocronDirectoryTextBox.Text = NcLog.Converter.settings.NeocronDirectory;
			
			// Filenames.
			logFilenameTextBox.Text = NcLog.Converter.settings.LogDirectory + NcLog.Converter.settings.LogFilename;
			phraseListPathTextBox.Text = NcLog.Converter.settings.PhraseListPath;
		}

		/// ------------------------------
		/// OK Button.
		/// ------------------------------
		private void OkButton_Click(object sender, System.EventArgs e)
		{
			// Only read after Run assigns it; the handler treats -1 from Run as failure.
			int elapsedConversionTime = -1;
			
			// Display Wait cursor while converting.
			Cursor = Cursors.WaitCursor;
			
			// In the Quit state Go closes the window instead of converting again.
			if (okStatus != okButtonState.Quit)
			{
				WriteToInfoTextBox("Conversion running...");
				
				// Start it up ...
				elapsedConversionTime = NcLog.Converter.Run();
				if (elapsedConversionTime != -1)
				{
					// A result of 0 is shown as "1 second", 1 as "1 second" and 5 as "5 seconds".
					WriteToInfoTextBox("Conversion took " + (elapsedConversionTime == 0 ? "1" : elapsedConversionTime.ToString()) + ((elapsedConversionTime == 0 || elapsedConversionTime == 1) ? " second." : " seconds."));

					// First time pressing go, start Launcher.
					if (okStatus == okButtonState.Start)
					{
						WriteToInfoTextBox("Starting Launcher. Please Wait...");

						// If no filename defined as default.
						if (NcLog.Converter.settings.LauncherFilename == "")
						{
							// The default is written into the settings object, so any later Save
							// call stores it with the rest.
							NcLog.Converter.settings.LauncherFilename = "neocronlauncher.exe";
						}
						
						// The path is built by plain concatenation, so NeocronDirectory must end
						// with a backslash, as the browse handler makes sure.
						Process.Start(NcLog.Converter.settings.NeocronDirectory+NcLog.Converter.settings.LauncherFilename);
						WriteToInfoTextBox("When finished playing click the 'Finished'-Button.");
						okButton.Text = "&Finish";
						okStatus = okButtonState.Finish;
					}
					// After this, the 'OK' button is used for conversion.
					else
					{
						WriteToInfoTextBox("Second conversion finished. You may 'Quit' now.");
						okButton.Text = "&Quit"; 
						okStatus = okButtonState.Quit;
					}
				}
				else
				{
					WriteToInfoTextBox("Conversion FAILED");
				}
			}
			else  // Do a nice exit..
			{
				Close();
			}

			// Store last used server only if it changed.
			if (serverComboBox.Text != NcLog.Converter.settings.LastSelectedServer)
			{
				// Also reached after Close and after a failed run, so the selected server is
				// remembered in every case.
				NcLog.Converter.settings.LastSelectedServer = serverComboBox.Text;
				NcLog.Converter.settings.Save();
			}

			// Restore Cursor.
			Cursor = Cursors.Default;
		}

		/// ------------------------------
		/// Writes string to InfoTextBox.
		/// ------------------------------
		private void WriteToInfoTextBox(string s)
		{
			// Each message gets its own line, and scrolling to the caret keeps the newest line
			// visible.
			infoTextBox.AppendText(s + "\r\n");
			infoTextBox.ScrollToCaret();
		}

		/// ------------------------------
		/// Undo button.
		/// ------------------------------
		private void undoButton_Click(object sender, System.EventArgs e)
		{
			// Unbinding first forces the combo boxes to reload from the saved list, and
			// RetrieveSettings makes ActiveServerList a copy of it again, so unsaved edits are gone.
			serverComboBox.DataSource = serverConfigComboBox.DataSource = null;
			RetrieveSettings();
			WriteToInfoTextBox("Retrieved Settings.");
		}

		/// ------------------------------
		/// Save button.
		/// ------------------------------
		private void saveButton_Click(object sender, System.EventArgs e)
		{
			NcLog.Converter.settings.NeocronDirectory = neocronDirectoryTextBox.Text;
			// The log directory is derived, not edited: "C:\Neocron\" gives "C:\Neocron\logs\".
			NcLog.Converter.settings.LogDirectory = NcLog.Converter.settings.NeocronDirectory + "logs\\";
			NcLog.Converter.settings.PhraseListPath = phraseListPathTextBox.Text;
			// The settings hold a copy, so later add and remove calls change only ActiveServerList.
			NcLog.Converter.settings.ServerList = new StringCollection();
			foreach (string Server in ActiveServerList)
			{
				NcLog.Converter.settings.ServerList.Add(Server);
			}
			// AutoRun changes only when Save is clicked; ticking the box alone stores nothing.
			NcLog.Converter.settings.AutoRun = autoRunCheckBox.Checked;

			// Phw.. finally save everything :)
			NcLog.Converter.settings.Save();
			
			WriteToInfoTextBox("Saved Settings.");
		}

		/// ------------------------------
		/// Config area.
		/// ------------------------------
		private void configCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			if (configCheckBox.Checked)
			{
				// The taller size reveals groupBox2, which lies below the compact client area.
				ClientSize = new System.Drawing.Size(clientWidth, clientHeightConfig);
			}
			else
			{
				ClientSize = new System.Drawing.Size(clientWidth, clientHeightCompact);
			}
		}

		/// ------------------------------
		/// Neocron directory browse button.
		/// ------------------------------
		private void neocronDirectoryBrowseButton_Click(object sender, System.EventArgs e)
		{
			FolderBrowserDialog dlg = new FolderBrowserDialog();
			
			// On cancel both text boxes keep their current values.
			if (dlg.ShowDialog() == DialogResult.OK)
			{
				neocronDirectoryTextBox.Text = NcLog.Settings.AppendBackslash(dlg.SelectedPath);
				// Only the displayed path changes here; Save later rebuilds LogDirectory from the
				// directory box and keeps the stored LogFilename.
				logFilenameTextBox.Text = NcLog.Settings.AppendBackslash(neocronDirectoryTextBox.Text + "logs")
										 + NcLog.Converter.settings.LogFilename;
			}
		}

		/// ------------------------------
		/// Phraselist browse button.
		/// ------------------------------
		private void phraseListPathBrowseButton_Click(object sender, System.EventArgs e)
		{
			OpenFileDialog dlg = new OpenFileDialog();
			
			// Opens in the saved log directory, not in one picked but not yet saved.
			dlg.InitialDirectory = NcLog.Converter.settings.LogDirectory;
			dlg.Filter = "PhraseConfig files (*.config)|*.config|XML files (*.xml)|*.xml|All files (*.*)|*.*";
			
			if (dlg.ShowDialog() == DialogResult.OK)
			{
				phraseListPathTextBox.Text = dlg.FileName;
			}
		}

		/// ------------------------------
		/// Server config add button.
		/// ------------------------------
		private void serverAddButton_Click(object sender, System.EventArgs e)
		{
			// A StringCollection sends no change notices, so the binding is dropped before the
			// edit and set again after it to make both lists show the new contents.
			serverComboBox.DataSource = serverConfigComboBox.DataSource = null;
			// Adds whatever is typed in the config combo box, including empty text or a duplicate.
			ActiveServerList.Add(serverConfigComboBox.Text);
			serverComboBox.DataSource = serverConfigComboBox.DataSource = ActiveServerList;
			// Selects the new entry, which is last in the list, in the main server box.
			serverComboBox.SelectedIndex = serverComboBox.Items.Count - 1;
		}

		/// ------------------------------
		/// Server config remove button.
		/// ------------------------------
		private void serverRemoveButton_Click(object sender, System.EventArgs e)
		{
			// The entry to remove is the one chosen in the config combo box; with nothing chosen
			// the index is -1 and nothing happens.
			int CurrentSelectedIndex = serverConfigComboBox.SelectedIndex;
			if (CurrentSelectedIndex < 0)
			{
				return;
			}
			// Moves both selections to the entry before the removed one; removing index 0 gives
			// -1, which clears the selection.
			serverComboBox.SelectedIndex = serverConfigComboBox.SelectedIndex = CurrentSelectedIndex-1;
			serverComboBox.DataSource = serverConfigComboBox.DataSource = null;
			// Removes the entry from the working list only; the saved list keeps it until Save is
			// clicked.
			ActiveServerList.RemoveAt(CurrentSelectedIndex);
			serverComboBox.DataSource = serverConfigComboBox.DataSource = ActiveServerList;
		}
	}
}
