/*
 * Shows a dialog that checks a remote version file and, if that file lists a newer build,
 * downloads the package to the user's Personal folder. Load starts backgroundCheck, which reads
 * the XML into memory. Its completion handler compares the listed version with the running product
 * version; if it is newer, the handler repoints sourceURL and destPath to the package and reveals
 * the Update button. That button runs backgroundDownload, whose handlers update the form. A
 * successful download sets UpdateVersion and closes the dialog, so the caller can read DestPath.
 * Workers and UI handlers share sourceURL, destPath, strResponse and httpTimeOut.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;

using System.Net;
using System.IO;



namespace Events
{
	/// <summary>
	/// Summary description for UpdateDlg.
	/// </summary>
	public class UpdateDlg : System.Windows.Forms.Form
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		private System.Windows.Forms.Label notifyLabel;
		private System.Windows.Forms.ProgressBar progressBar;
		private System.Windows.Forms.Button downloadButton;
		private System.Windows.Forms.Button cancelButton;
		private System.ComponentModel.BackgroundWorker backgroundDownload;
		private System.ComponentModel.BackgroundWorker backgroundCheck;

		/// <summary>
		/// Stays empty until a version string parses, then holds major.minor.build for the download
		/// title.
		/// </summary>
		string strNewVersion="" ;
		/// <summary>
		/// Read timeout in milliseconds for the response streams; it doubles after each failed
		/// download, so retries use 20000 and then 40000 ms.
		/// </summary>
		int httpTimeOut = 10000;

		#region Backgroung worker callback delegates   
		private delegate void UpdateProgessCallback(Int64 BytesRead, 
													Int64 TotalBytes);
		private delegate void CompleteCallback();
		#endregion

		public UpdateDlg()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.notifyLabel = new System.Windows.Forms.Label();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.downloadButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.backgroundDownload = new System.ComponentModel.BackgroundWorker();
            this.backgroundCheck = new System.ComponentModel.BackgroundWorker();
            this.SuspendLayout();
            // 
            // notifyLabel
            // 
            this.notifyLabel.AutoSize = true;
            this.notifyLabel.Location = new System.Drawing.Point(12, 19);
            this.notifyLabel.Name = "notifyLabel";
            this.notifyLabel.Size = new System.Drawing.Size(110, 13);
            this.notifyLabel.TabIndex = 0;
            this.notifyLabel.Text = "Checking for Updates";
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(12, 44);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(272, 23);
            this.progressBar.TabIndex = 1;
            // 
            // downloadButton
            // 
            this.downloadButton.Location = new System.Drawing.Point(54, 83);
            this.downloadButton.Name = "downloadButton";
            this.downloadButton.Size = new System.Drawing.Size(84, 23);
            this.downloadButton.TabIndex = 0;
            this.downloadButton.Text = "&Download";
            this.downloadButton.UseVisualStyleBackColor = true;
            this.downloadButton.Click += new System.EventHandler(this.downloadButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Location = new System.Drawing.Point(159, 83);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(68, 23);
            this.cancelButton.TabIndex = 1;
            this.cancelButton.Text = "&Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // backgroundDownload
            // 
            this.backgroundDownload.WorkerReportsProgress = true;
            this.backgroundDownload.WorkerSupportsCancellation = true;
            this.backgroundDownload.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundDownload_DoWork);
            this.backgroundDownload.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundDownload_RunWorkerCompleted);
            this.backgroundDownload.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundDownload_ProgressChanged);
            // 
            // backgroundCheck
            // 
            this.backgroundCheck.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundCheck_DoWork);
            this.backgroundCheck.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundCheck_RunWorkerCompleted);
            // 
            // UpdateDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(296, 129);
            this.ControlBox = false;
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.downloadButton);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.notifyLabel);
            this.Name = "UpdateDlg";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Checking for Update";
            this.Load += new System.EventHandler(this.UpdateDlg_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		#region Public properties
		/// <summary>
		/// Set only when a download finishes, true on success; callers read it after the dialog
		/// closes.
		/// </summary>
		bool updateVersion;
		public bool UpdateVersion
		{
			get {	return updateVersion;	}
		}
		public string DestPath
		{
			get {
				// Gives the package path only after a successful download; otherwise an empty
				// string.
				if (updateVersion) return destPath;
				return "";
			}
		}
		#endregion

		#region Local stuff
		/// <summary>
		/// Response stream used by both workers; each worker's finally closes it.
		/// </summary>
		Stream strResponse ;
		/// <summary>
		/// First the version file URL, then replaced by the package URL when a newer version is
		/// found; backgroundDownload fetches whichever it holds.
		/// </summary>
		string sourceURL ;
		string destPath ;
		#endregion

		#region Form stuff
		/// <summary>
		/// The Update button stays hidden until the check finds a newer version; the check runs on
		/// backgroundCheck, so Load returns at once.
		/// </summary>
		private void UpdateDlg_Load(object sender, System.EventArgs e)
		{
			// Initialize button text.
			downloadButton.Visible = false;
			downloadButton.Text = "&Update";
			cancelButton.Text = "&Cancel";
			progressBar.Visible = false;
			// Messages
			sourceURL = Properties.Settings.Default.UpdateSite + "EventsVersion.xml";
			notifyLabel.Text = "Checking for available updates.\n" +
				"Please wait while connecting to the website...";

			// Start asynchronous version checking
			backgroundCheck.RunWorkerAsync();
		}

		private void downloadButton_Click(object sender, System.EventArgs e)
		{
			// Disabling the button stops a second click from starting the busy worker again; it is
			// re-enabled only after a failed download.
			downloadButton.Enabled = false;
			progressBar.Visible = true;
			cancelButton.Text = "&Cancel";
			notifyLabel.Text = "Download Starting";

			// Start the background download.
			if (strNewVersion == "")
			{
				this.Text = "Downloading";
				backgroundDownload.RunWorkerAsync();
				return;
			}
			this.Text = @"Downloading version " + strNewVersion;
			backgroundDownload.RunWorkerAsync();
		}

		/// <summary>
		/// CancelAsync only sets a request flag. The download loop sees it between 2048-byte
		/// chunks, and its finally deletes the partial file. The form closes at once without
		/// waiting for that.
		/// </summary>
		private void cancelButton_Click(object sender, System.EventArgs e)
		{
			// signal background worker to cancel
			backgroundDownload.CancelAsync();

			// Show progress visually
			progressBar.Value = 0;
			notifyLabel.Text = "Download Stopped";
			cancelButton.Enabled = false;

			this.Close();
		}
		#endregion

		#region Background Worker task to check for newer versions
		/// <summary>
		/// Reads the version file through WebClient in 2048-byte chunks into a MemoryStream, which
		/// is handed over as Result. The HttpWebRequest response is opened first but only closed,
		/// not read. On any exception the memory stream is dropped, so Result is null and the
		/// completion handler reports a failed check.
		/// </summary>
		private void backgroundCheck_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
		{
			e.Result = null;
			e.Cancel = false;
			// Checking for version
			using (WebClient client = new WebClient())
			{
				HttpWebRequest hwrequest;
				HttpWebResponse hwresponse = null;
				MemoryStream memStream = null;

				try
				{
					hwrequest = (HttpWebRequest) WebRequest.Create( sourceURL );
					hwrequest.Credentials = CredentialCache.DefaultCredentials;
					hwresponse = (HttpWebResponse)hwrequest.GetResponse();

					// Obtain the server response
					strResponse = client.OpenRead(sourceURL);
					strResponse.ReadTimeout = httpTimeOut;

					memStream = new MemoryStream();
					// Read the server response and write it into memory
					int bytesSize = 0;
					byte[] downBuffer = new byte[2048];

					while ((bytesSize = strResponse.Read(downBuffer,0,downBuffer.Length)) > 0) {
						memStream.Write(downBuffer,0,bytesSize);
					}
				}
				catch (Exception ex)
				{
					System.Console.WriteLine("Error downloading file\n\t{0}\n\t{1}\n", this.sourceURL, ex.Message);
					if (memStream != null) memStream.Close();
					memStream = null;
				}
				finally
				{
					if (strResponse != null) strResponse.Close();
					if (hwresponse != null) hwresponse.Close();
					e.Result = memStream;

				}

			}
		}

		/// <summary>
		/// Parses the stream as XML, skipping top-level nodes until the EventsVersion element, then
		/// reads only the first Current child. Its href names the package relative to UpdateSite,
		/// and its text holds the version. Only a parsed version above the running one sets
		/// newVersion. Any non-null result that yields no newer version, including one that fails
		/// to parse, ends in "No new updates available".
		/// </summary>
		private void backgroundCheck_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
		{
			bool newVersion = false;
			string httpRef = null;
			int latestMajor = 0;
			int latestMinor = 0;
			int latestBuild = 0;


			if ((e.Error != null) || (e.Cancelled))
			{
				if (e.Result != null)
				{
					MemoryStream memStream = (MemoryStream) e.Result;
					memStream.Close();
				}
				if (e.Error != null)
				{
					MessageBox.Show(e.Error.Message);
				}				
			}
			else if (e.Result != null)
			{
				// Load version info into XML document
				MemoryStream versionStream = (MemoryStream) e.Result;
				bool newVersionHref = false;
				string newVersionText = null;
				
				try
				{
					System.Xml.XmlDocument versionInfo = new System.Xml.XmlDocument();
					versionStream.Seek(0, SeekOrigin.Begin);
					versionInfo.Load(versionStream);
					// Find root element
					System.Xml.XmlNode root = versionInfo.FirstChild;
					while (root.Name != "EventsVersion")
					{
						System.Console.WriteLine("tag name: {0}", root.Name);
						root = root.NextSibling; 
					}

					System.Xml.XmlNodeList currentVersion = root.ChildNodes;
					foreach (System.Xml.XmlNode n in currentVersion)
					{
						// Get Current tag attributes "href" containing package name, and inner text containing version
						if (n.Name == "Current")
						{
							System.Xml.XmlAttributeCollection attrs = n.Attributes;
							foreach (System.Xml.XmlAttribute a in attrs)
							{
								if (a.Name == "href")
								{
									newVersionHref = true;
									httpRef = a.Value;
									break;
								}
							}
							if (newVersionHref)
							{
								newVersionText = n.InnerText;
								Version curVersion = new Version(System.Windows.Forms.Application.ProductVersion);
								// Remove alpha beta a b indicators from version
								try
								{
									// Splits the text at its first two dots. For "2.10.3", p is 1,
									// so major is 2. The next dot lies 2 characters further, so
									// minor is "10". last becomes 5, so build is "3". Text without
									// two dots leaves newVersion false, and a non-numeric piece
									// throws and is logged below.
									int p = newVersionText.IndexOf('.');
									int last = p + 1;
									if (p > 0)
									{
										latestMajor = Convert.ToInt32(newVersionText.Substring(0, p));
										p = newVersionText.Substring(last).IndexOf('.');
										if (p > 0)
										{
											latestMinor = Convert.ToInt32(newVersionText.Substring(last, p));
											last = last + p + 1;
											if (p > 0)
											{
												latestBuild = Convert.ToInt32(newVersionText.Substring(last));
												// Update the message in the form
												strNewVersion = String.Format("{0}.{1}.{2}", latestMajor, latestMinor, latestBuild);
												System.Console.WriteLine("Latest version is {0}\n", strNewVersion);
												System.Console.WriteLine("Current version is {0}.{1}.{2}\n", curVersion.Major, curVersion.Minor, curVersion.Build);
												// Compares major, then minor, then build, so 2.10.3
												// is newer than a running 2.9.7 because the majors
												// match and 10 exceeds 9.
												if (latestMajor > curVersion.Major)
												{
													newVersion = true;
												}
												else if ((latestMajor == curVersion.Major) && (latestMinor > curVersion.Minor))
												{
													newVersion = true;
												}
												else if ((latestMajor == curVersion.Major) && (latestMinor == curVersion.Minor) && (latestBuild > curVersion.Build))
												{
													newVersion = true;
												}
											}
										}
									}								
								}
								catch (Exception ex)
								{
									System.Console.WriteLine("Couldn't read version format - {0} ({1})\n", newVersionText, ex.Message);									
								}
							}
							break;
						}
					}
				}
				catch (Exception ex)
				{
					// may just be end of file
					System.Console.WriteLine("DownloadComplete(): Error opening stream\n{0}\n", ex.Message);
				}
				finally
				{
					if (versionStream != null) versionStream.Close();
				}
			}

			if (newVersion)
			{
				// visually tell the user that now we found on newer version
				notifyLabel.Text = String.Format("A new version ({0}.{1}.{2}) is available for download.\n" +
					"Click 'Update' if you wish to update Events now.", latestMajor, latestMinor, latestBuild);

				// Change the text for the button also
				downloadButton.Text = "&Update";
				downloadButton.Visible = true;
				downloadButton.Focus();
				this.Text = "Update Available";
				// Setup for download
				sourceURL = Properties.Settings.Default.UpdateSite + httpRef;
				String personalDir = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
				destPath = Path.Combine(personalDir, httpRef);
			}
			else
			{
				// visually tell the user that no newer version was found
				this.Text = "Update Unvailable";
				cancelButton.Text = "&Close";
				// A null Result means the fetch itself failed, as set by the catch in
				// backgroundCheck_DoWork.
				notifyLabel.Text = (e.Result == null) ? "Failed to check for updates!" : "No new updates available.";
			}

		}

		/// <summary>
		/// Streams the package to destPath in 2048-byte chunks, reporting whole-percent progress
		/// and stopping early on a cancellation request. Result is true only when the loop ends
		/// without an exception and without cancellation.
		/// </summary>
		private void backgroundDownload_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
		{
			// This is invoked method worker thread. 
			Boolean success = false;
			using (WebClient client = new WebClient())
			{
				Stream strLocal = null;
				HttpWebRequest hwrequest = null;
				HttpWebResponse hwresponse = null;
				BinaryReader brResponse = null;
				BinaryWriter bwTemp = null;

				try
				{
					hwrequest = (HttpWebRequest) WebRequest.Create( sourceURL );
					hwrequest.Credentials = CredentialCache.DefaultCredentials;
					hwresponse = (HttpWebResponse)hwrequest.GetResponse();

					// ContentLength is the total used for progress; when the server gives none
					// (-1) or zero, progress stays at 0.
					long fileSize = hwresponse.ContentLength;

					// Obtain the server response
					strResponse = client.OpenRead(sourceURL);
					strResponse.ReadTimeout = httpTimeOut;

					brResponse = new BinaryReader(strResponse);

					// Open local file in write binary mode
					strLocal = new FileStream(destPath, System.IO.FileMode.Create, FileAccess.Write, FileShare.None);
					bwTemp = new BinaryWriter(strLocal);

					// Read the server response and write it to the local file
					int iProgress = 0;
					int iCurrent = 0;
					byte[] downBuffer = brResponse.ReadBytes(2048);

					while ((downBuffer.Length>0) && (!backgroundDownload.CancellationPending))
					{
						bwTemp.Write(downBuffer);

						// Update progress here
						iCurrent = (fileSize > 0) ? Convert.ToInt32((strLocal.Length * 100) / fileSize) : 0;
						if (iCurrent > iProgress)
						{
							System.Console.WriteLine("Downladed {0} of {1}\n", strLocal.Length / 1024, fileSize / 1024);
							iProgress = iCurrent;
							backgroundDownload.ReportProgress(iCurrent);
						}

						downBuffer = brResponse.ReadBytes(2048);
					}

					success = true;
				}
				catch (Exception ex)
				{
					success = false;
					System.Console.WriteLine("Error downloading file\n\t{0}\n\t({1})\n", this.sourceURL, ex.Message);
				}
				finally
				{
					if (hwresponse != null) hwresponse.Close();
					if (strResponse != null) strResponse.Close();
					if (strLocal != null) strLocal.Close();
					if (brResponse != null) brResponse.Close();
					if (bwTemp != null) bwTemp.Close();
					// A cancelled run sets Cancel, forces success to false and removes the partly
					// written file.
					if (backgroundDownload.CancellationPending)
					{
						e.Cancel = true;
						success = false;
						File.Delete(destPath);
					}
				}

			}
			e.Result = success;
		}

		/// <summary>
		/// BackgroundWorker raises this through the synchronization context it was started on, so
		/// the form's controls are updated here directly.
		/// </summary>
		private void backgroundDownload_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
		{
			progressBar.Value = e.ProgressPercentage;
			notifyLabel.Text = e.ProgressPercentage + "% Downloaded";
		}

		/// <summary>
		/// Errors and cancellations are only logged and leave the dialog as it is. A true result
		/// marks the update ready and closes the form. A false result, or one that cannot be
		/// unboxed, offers Retry with the read timeout doubled.
		/// </summary>
		private void backgroundDownload_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
		{
			if (e.Error != null)
			{
				System.Console.WriteLine("Failed with error {0}\n", e.Error.Message);
				return;
			}
			if (e.Cancelled)
			{
				System.Console.WriteLine("Operation cancelled\n");
				return;
			}

			// Check e.Result for success
			try
			{
				if ((Boolean) e.Result)
				{
					updateVersion = true ;
					this.Close();
				}
				else
				{
					updateVersion = false;
					progressBar.Visible = false;
					downloadButton.Text = "&Retry";
					httpTimeOut *= 2;
					downloadButton.Enabled = true;
					this.Text = "Update Failed";
					notifyLabel.Text = "Failed to download new version!";
					cancelButton.Text = "&Close";
				}
			}
			catch (Exception ex)
			{
					System.Console.WriteLine("Exception while retrieving download result - {0}\n", ex.Message);
					updateVersion = false;
					progressBar.Visible = false;
					downloadButton.Text = "&Retry";
					httpTimeOut *= 2;
					downloadButton.Enabled = true;
					this.Text = "Update Failed";
					notifyLabel.Text = "Failed to download new version!";
					cancelButton.Text = "&Close";
			}
		}
		#endregion
	}
}
