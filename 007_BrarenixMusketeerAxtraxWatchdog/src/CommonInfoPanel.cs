/*
 * Shows the watchdog's view of the server in one user control: connection mode, server status,
 * per-status counts of networks, panels and hlx units, download totals, logged-in operators, and
 * the progress of an old-database import. Each public entry point can be called from any thread;
 * if it is not on the control's thread it re-calls itself through Invoke with the same arguments
 * and returns. Two panels take turns: the status and network calls show pnlServerOnline and hide
 * pnlImportOldDB, and the import call does the reverse. HideLabels is the shared reset, and most
 * methods log exceptions through RILCommonDebug.ErrorLog instead of passing them on.
 */
using System;
using System.Text;
using System.Windows.Forms;

using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.SharedResources.Resources;
using Brarenix.Musketeer.Shared.RILShared;
using System.Linq;

namespace Brarenix.Musketeer.AxtraxWatchdog
{
	public partial class CommonInfoPanel : UserControl
	{
		ServerConnection scnConnection;
		public ServerConnection ServerConnection
		{
			get { return scnConnection; }
			set
			{
				// Every assignment redraws the connection label, even when the value has not
				// changed.
				scnConnection = value;
				ShowServerConnection();
			}
		}

		public CommonInfoPanel()
		{
			InitializeComponent();
		}

		void ShowServerConnection()
		{
			try
			{
				// Off the UI thread the method re-enters itself through Invoke and then returns,
				// so the code below runs only on the control's thread.
				if (lblServerConnection.InvokeRequired)
				{
					this.lblServerConnection.Invoke(new VoidDelegate(ShowServerConnection));
					return;
				}
				switch (scnConnection)
				{
					// Offline also clears the status and network texts and hides the downloads
					// label; the online cases change only the connection label.
					case ServerConnection.Offline:
						lblServerConnection.Text = Strings.strOffline;
						HideLabels();
						break;
					case ServerConnection.OnlineService:
						lblServerConnection.Text = Strings.strOnlineService;
						break;
					case ServerConnection.OnlineConsole:
						lblServerConnection.Text = Strings.strOnlineConsole;
						break;
				}
			}
			catch (Exception ex)
			{
				RILCommonDebug.ErrorLog(ex, true);
			}
		}

		public void ShowServerStatus(eServerStatus status, eDataBaseAction dbaction)
		{
			try
			{
				if (lblServerStatus.InvokeRequired)
				{
					this.lblServerStatus.Invoke(new ServerStatusDelegate(ShowServerStatus), status, dbaction);
					return;
				}

				// Any status update switches the view back from the import panel to the online
				// panel.
				pnlImportOldDB.Visible = false;
				pnlServerOnline.Visible = true;

				switch (status)
				{
					case eServerStatus.Unknown:
						HideLabels();
						break;
					case eServerStatus.Running:
						lblServerStatus.Text = Strings.strRunning;
						break;
					case eServerStatus.NoNetworks:
						lblServerStatus.Text = Strings.strNoNetworks;
						break;
					case eServerStatus.HasErrors:
						lblServerStatus.Text = Strings.strHasErrors;
						break;
					case eServerStatus.DBWork:
						// HideLabels runs first because it blanks lblServerStatus; the text chosen
						// below then replaces that blank. NoDbWork leaves it blank.
						HideLabels();
						switch (dbaction)
						{
							case eDataBaseAction.NoDbWork:
								break;

							// This action gets its own string because its resource key does not
							// follow the "str" + enum name rule used below.
							case eDataBaseAction.ImportEarlierDBAS525:
								lblServerStatus.Text = Strings.strImport_earlier_database_fromAxTraxAS525ver425;
								break;

							default:
								// The key is built from the enum member's name, so a member named
								// X needs a resource named "strX".
								lblServerStatus.Text = Strings.GetByName("str" + dbaction.ToString());
								break;
						}
						break;
					case eServerStatus.DBInit:
						HideLabels();
						lblServerStatus.Text = Strings.strDBInit;
						break;
					case eServerStatus.DBRestore:
						HideLabels();
						lblServerStatus.Text = Strings.strDBRestore;
						break;
					case eServerStatus.NoDBServer:
						HideLabels();
						lblServerStatus.Text = Strings.strNoDb;
						break;
					case eServerStatus.TotalFail:
						HideLabels();
						lblServerStatus.Text = Strings.strServerTotalFail;
						break;
				}
			}
			catch (Exception ex)
			{
				RILCommonDebug.ErrorLog(ex, true);
			}
		}

		/// <summary>
		/// Leaves lblOperators and the visibility of pnlServerOnline untouched.
		/// </summary>
		void HideLabels()
		{
			lblServerStatus.Text = "";
			lblNetworks.Text = "";
			lblDownloads.Visible = false;
			pnlImportOldDB.Visible = false;
		}
		public void ShowNetworksAndPanels(int[] nets, int[] pnls, int[] hlxs)
		{
			try
			{
				if (lblNetworks.InvokeRequired)
				{
					this.lblNetworks.Invoke(new NetworksPanelsDelegate(ShowNetworksAndPanels), nets, pnls, hlxs);
					return;
				}

				pnlImportOldDB.Visible = false;
				pnlServerOnline.Visible = true;

				StringBuilder list = new StringBuilder();
				StringBuilder all = new StringBuilder();
				//network statuses
				for (int i = 0; i < nets.Length; i++)
				{
					if (nets[i] > 0)
					{
						if (list.Length != 0)
							list.Append("\n");

						list.Append(((eNetworkStatus)i).AsUpperCamelCaseName());
						list.Append(" ");
						list.Append(nets[i]);
					}
				}
				// A section and its header appear only when at least one of its counts is above
				// zero.
				if (list.Length != 0)
				{
					all.Append(Strings.strNetworks);
					all.Append(":\n");
					all.Append(list);
				}

				//panels statuses
				list = new StringBuilder();
				for (int i = 0; i < pnls.Length; i++)
				{
					if (pnls[i] > 0)
					{
						if (list.Length != 0)
							list.Append("\n");

						list.Append(((ePanelStatus)i).AsUpperCamelCaseName());
						list.Append(" ");
						list.Append(pnls[i]);
					}
				}
				if (list.Length != 0)
				{
					// Sections after the first are separated by a blank line.
					if (all.Length != 0)
						all.Append("\n\n");
					all.Append(Strings.strPanels);
					all.Append(":\n");
					all.Append(list);
				}

				//hlx statuses
				list = new StringBuilder();
				for (int i = 0; i < hlxs.Length; i++)
				{
					if (hlxs[i] > 0)
					{
						if (list.Length != 0)
							list.Append("\n");

						list.Append(((eHlxStatus)i).AsUpperCamelCaseName());
						list.Append(" ");
						list.Append(hlxs[i]);
					}
				}
				if (list.Length != 0)
				{
					if (all.Length != 0)
						all.Append("\n\n");
					all.Append(Strings.strHlxPanels);
					all.Append(":\n");
					all.Append(list);
				}

				string txt = all.ToString();
				// The label is assigned only when the text differs, ignoring case, so repeated
				// identical updates do not redraw it.
				if (!txt.Equals(lblNetworks.Text, StringComparison.InvariantCultureIgnoreCase))
					lblNetworks.Text = txt;


			}
			catch (Exception ex)
			{
				RILCommonDebug.ErrorLog(ex, true);
			}
		}

		public void ShowDownloads(DownloadsStatusInfo[] dwns)
		{
			try
			{
				string downlodadText = string.Empty;
				// Null or empty input leaves the text empty, which hides the label below.
				if (dwns != null && dwns.Any())
				{
					long downloads = dwns.Sum(d => d.Downloads);
					long upgrades = dwns.Sum(d => d.Upgrades);
					long failedDownloads = dwns.Sum(d => d.Failed);

					StringBuilder sb = new StringBuilder();
					if (downloads > 0)
						sb.AppendFormat("{0}: {1}", Strings.strDownloads, downloads);

					if (upgrades > 0)
						sb.AppendFormat(" {0}: {1}", Strings.strUpgrade, upgrades);

					if (failedDownloads > 0)
						sb.AppendFormat(" {0} {1}: {2}", Strings.strDownload, Strings.strFailed, failedDownloads);

					// Trim drops the leading space of the upgrades or failed part when an earlier
					// part was skipped because its total was zero.
					downlodadText = sb.ToString().Trim();
				}
				// This always goes through Invoke, whatever thread the caller is on.
				lblDownloads.Invoke(new System.Action(() =>
				{
					lblDownloads.Text = downlodadText;
					lblDownloads.Visible = !string.IsNullOrEmpty(downlodadText);
				}));
			}
			catch (Exception ex)
			{
				RILCommonDebug.ErrorLog(ex, true);
			}
		}

		public void ShowOperators(OperatorInfo[] ops)
		{
			if (this.InvokeRequired)
				this.Invoke(new OperatorDelegate(ShowOperators), ops);
			else
			{
				// With no operators the label is hidden, but its text is still set.
				lblOperators.Visible = ops.Length > 0;
				lblOperators.Text = Strings.strLoggedOperators + " " + string.Join(", ", ops.Select(op => op.tDesc).ToArray());
			}
		}

		public void ShowImportOldDBStatus(ImportOldDbStep step, int progress, int current, int total)
		{
			if (this.InvokeRequired)
				this.Invoke(new ImportOldDBStatusDelegate(ShowImportOldDBStatus), step, progress, current, total);
			else
			{
				pnlImportOldDB.Visible = true;
				pnlServerOnline.Visible = false;

				// The step's numeric value is its position on prbSteps, whose maximum is set to 7
				// in the designer.
				prbSteps.Value = (int)step;
				lblSteps.Text = Strings.GetByName("str" + step.ToString());

				// Upgrade and UpdateServerDBV show the wait picture because they report no
				// progress. The counted steps show the bar and "(current/total)". Any other step
				// keeps the previous visibility.
				switch (step)
				{
					case ImportOldDbStep.Upgrade:
					case ImportOldDbStep.UpdateServerDBV:
						prbProgress.Visible = false;
						picWait.Visible = true;
						break;

					case ImportOldDbStep.Backup:
					case ImportOldDbStep.Update: 
					case ImportOldDbStep.ConvServConf:
					case ImportOldDbStep.ConvClientsConf:
					case ImportOldDbStep.ConvOperators:
						prbProgress.Visible = true;
						picWait.Visible = false;
						lblSteps.Text = lblSteps.Text + " (" + current + "/" + total + ")";
						prbProgress.Value = progress;
						break;
				}
			}
		}
	}
}
