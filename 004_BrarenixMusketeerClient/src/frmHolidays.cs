/*
 * Lets the user pick holidays from a sectioned holiday text file and sends the checked ones to the
 * server. Both constructors turn on tree check boxes, hook AfterCheck and run the import handler
 * at once, so finding and parsing the file happen before the form is shown. Parsing fills the
 * countries list, where each country holds holidays grouped by description with their dates, and
 * DisplayInTreeView renders it as a three-level tree of country, holiday and date, with each
 * node's Tag holding its entity. Checking a node cascades down and up, and saving turns the
 * checked date nodes into AxTraxHoliday objects, inserts them through frmServerRequest and
 * refreshes the main form's grid. When IsOutlookchecked is set, a separate path saves from the
 * root nodes only.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Windows.Forms;
using System.Globalization;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.RILShared;
using Brarenix.Musketeer.Shared.SharedResources.Resources;

namespace Brarenix.Musketeer.Client
{
    public sealed partial class frmHolidays : LocalizableForm
    {
        /// <summary>
        /// Re-entry guard: setting Checked inside DoChildren and DoParents raises AfterCheck again,
        /// so the flag is false during a cascade and those nested events are ignored.
        /// </summary>
        private bool doCheckEventHandler = true;
        /// <summary>
        /// Appended to by ReadHolidayFile and rendered in full by DisplayInTreeView.
        /// </summary>
        private readonly List<AxTraxCountry> countries = new List<AxTraxCountry>();
        /// <summary>
        /// Receives one entry per checked date node from GetHolidaysToSave and is sent to the
        /// server as an array.
        /// </summary>
        private readonly List<AxTraxHoliday> holidaysToSave = new List<AxTraxHoliday>();
        /// <summary>
        /// Replaced with a new list on each call to GetHolidaysToSaveOutlook.
        /// </summary>
        private List<AxTraxHoliday> holidaysToSaveOutlook = new List<AxTraxHoliday>();
        /// <summary>
        /// Chooses the branch in both the import and save handlers, and only the second constructor
        /// sets it.
        /// </summary>
        public bool IsOutlookchecked { get; set; }
        /// <summary>
        /// Set to true when the user answers No to the not-found prompt or cancels the file dialog,
        /// so the code that creates the form can check it after construction.
        /// </summary>
        public bool IsImportCanceled { get; set; } = false;

        public frmHolidays()
        {
            InitializeComponent();
            try
            {
                tvHoliday.CheckBoxes = true;
                tvHoliday.AfterCheck += tvHoliday_AfterCheck;
                // The sender and arguments are placeholders because the handler reads neither, and
                // any prompt or file dialog opens during construction.
                btnImportHoliday_Click(new object(), new EventArgs());
            }
            catch (Exception exp)
            {
                exp.ErrorLog();
            }
        }
        public frmHolidays(bool isOutlookchecked)
        {
            InitializeComponent();
            try
            {
                // Must be assigned before the import call below, because the handler branches on
                // it.
                IsOutlookchecked = isOutlookchecked;
                tvHoliday.CheckBoxes = true;
                tvHoliday.AfterCheck += tvHoliday_AfterCheck;
                btnImportHoliday_Click(new object(), new EventArgs());
            }
            catch (Exception exp)
            {
                exp.ErrorLog();
            }
        }
        /// <summary>
        ///     try to find the holidays file. If not found, ask for new location
        /// </summary>
        private void btnImportHoliday_Click(object sender, EventArgs e)
        {
            // On the file path, an empty string from GetHolidayFile fails File.Exists, so nothing
            // is parsed and the save button is not enabled here.
            try
            {
                if (IsOutlookchecked)
                {
                    try
                    {
                        GetOutlookItems();
                        btnSaveHolidays.Enabled = true;
                    }
                    catch (Exception exp)
                    {
                        exp.ErrorLog();
                    }
                }
                else
                {
                    string fajl = GetHolidayFile();
                    if (File.Exists(fajl))
                    {
                        ReadHolidayFile(fajl);
                    }
                }
            }
            catch (Exception exp)
            {
                exp.ErrorLog();
            }
        }
        /// <summary>
        /// With nothing checked, no server call is made and the form just closes. Every path
        /// without an exception reaches Close at the end.
        /// </summary>
        private void btnSaveHolidays_Click(object sender, EventArgs e)
        {
            try
            {
                bool result = false;
                if (IsOutlookchecked)
                {
                    GetHolidaysToSaveOutlook();
                    if (holidaysToSaveOutlook != null && holidaysToSaveOutlook.Count > 0)
                    {
                        try
                        {
                            // result stays false if the insert throws, so an exception is handled
                            // like a rejected insert.
                            result = frmServerRequest.Holiday_InsertHolidayObj(holidaysToSaveOutlook.ToArray());
                        }
                        catch (Exception exp)
                        {
                            exp.ErrorLog();
                        }
                        if (result)
                        {
                            HolidaysInserted();
                        }
                        else
                        {
                            MessageBox.Show(Strings.strErrorTryAgain);
                            // Retry lets the caller tell a failed insert apart from OK or Cancel.
                            DialogResult = DialogResult.Retry;
                        }
                    }
                }
                else
                {
                    GetHolidaysToSave();

                    if (holidaysToSave != null && holidaysToSave.Count > 0)
                    {
                        try
                        {
                            result = frmServerRequest.Holiday_InsertHolidayObj(holidaysToSave.ToArray());
                        }
                        catch (Exception exp)
                        {
                            exp.ErrorLog();
                        }
                        if (result)
                        {
                            HolidaysInserted();
                        }
                        else
                        {
                            // On a failed insert on this path, the grid is still reloaded from the
                            // server's current holiday list, and no message is shown.
                            frmMain.frm.baseEntityInfos = frmServerRequest.Holiday_GetHolidays().Cast<BaseEntityInfo>().ToArray();
                            frmMain.frm.RefreshGrid();
                        }
                    }
                }

                Close();
            }
            catch (Exception exp)
            {
                exp.ErrorLog();
            }
        }

        /// <summary>
        /// DialogResult is set to OK before the reload, so it stays OK even if fetching or
        /// refreshing throws and the error message appears. The main form's entity array is
        /// replaced with the server's list, cast to BaseEntityInfo.
        /// </summary>
        private void HolidaysInserted()
        {
            try
            {
                DialogResult = DialogResult.OK;

                frmMain.frm.baseEntityInfos = frmServerRequest.Holiday_GetHolidays().Cast<BaseEntityInfo>().ToArray();

                frmMain.frm.RefreshGrid();

                MessageBox.Show(Strings.strHolidaysImported);
            }
            catch (Exception exp)
            {
                MessageBox.Show(Strings.strErrorTryAgain);
                exp.ErrorLog();
            }
        }


        private void tvHoliday_AfterCheck(object sender, TreeViewEventArgs e)
        {
            try
            {
                // Only the event raised by the user's own click cascades, and the flag is restored
                // afterwards so the next click is handled.
                if (doCheckEventHandler)
                {
                    doCheckEventHandler = false;
                    DoChildren(e.Node, e.Node.Checked);
                    DoParents(e.Node, e.Node.Checked);
                    doCheckEventHandler = true;
                }
            }
            catch (Exception exp)
            {
                exp.ErrorLog();
            }

        }

        /// <summary>
        /// Lookup order: a recursive search of a fixed program directory, where the first match
        /// wins, then a relative Holidays path, then a Yes/No prompt. Yes opens a file dialog in
        /// the Holidays folder under the application base directory. No, or a cancelled dialog,
        /// returns an empty string and sets IsImportCanceled.
        /// </summary>
        private string GetHolidayFile()
        {
            string outlookholfile = @"Holidays\OUTLOOK.HOL";
            string officeDirectory = @"C:\Program Files\Microsoft Office";
            if (Directory.Exists(officeDirectory))
            {
                // GetFiles with AllDirectories lists the whole tree before FirstOrDefault. An
                // exception from the search reaches the import handler's catch and skips the later
                // fallbacks.
                string holFile = Directory.GetFiles(officeDirectory, "OUTLOOK.HOL", SearchOption.AllDirectories).FirstOrDefault();
                if (!string.IsNullOrEmpty(holFile)) return holFile;
            }
            // A relative path resolves against the current working directory, not the application
            // folder.
            if (File.Exists(outlookholfile))
            {
                return outlookholfile;
            }

            DialogResult result = MessageBox.Show(Strings.strOutlookHolidayNotFound, "", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (result == DialogResult.No)
            {
                IsImportCanceled = true;
                return string.Empty;

            }

            var ofd = new OpenFileDialog
            {
                Title = Strings.strMicrosoftBrowseHolidayFile,
                RestoreDirectory = true,
                InitialDirectory = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Holidays"),
                Filter = "HOL " + Strings.strFiles + " (*.HOL)|*.HOL"
            };

            DialogResult ofdResult = ofd.ShowDialog();
            if (ofdResult == DialogResult.OK)
            {
                return ofd.FileName;
            }

            IsImportCanceled = true;
            return string.Empty;
        }

        /// <summary>
        /// Header lines contain "[", so "[Name] 12" splits on "]" into "[Name" and " 12", giving
        /// CountryName "Name" and TotalHolidays 12. Other lines such as "Desc,2024/01/01" split on
        /// commas. Consecutive lines with the same description add dates to one holiday, and a new
        /// description starts a new holiday in the current country. A header with nothing after "]"
        /// throws, and the catch then leaves the tree and save button untouched.
        /// </summary>
        private void ReadHolidayFile(string fajl)
        {
            try
            {
                AxTraxCountry tCountry = null;
                AxTraxHoliday tHolidayDates = null;
                using (StreamReader sr = new StreamReader(fajl))
                {
                    string line;
                    while ((line = sr.ReadLine()) != null)
                    {
                        if (string.IsNullOrEmpty(line)) continue;
                        if (line.Contains("["))
                        {
                            string[] sliced = line.Split(new[] { "]" }, StringSplitOptions.RemoveEmptyEntries);
                            tCountry = new AxTraxCountry
                            {
                                CountryName = sliced[0].Substring(1, sliced[0].Length - 1),
                                TotalHolidays = Convert.ToInt32(sliced[1]),
                                HolidaysList = new List<AxTraxHoliday>()
                            };
                            countries.Add(tCountry);
                            // Reset so the first holiday of a new country never merges with the
                            // previous country's last holiday, even if their descriptions match.
                            tHolidayDates = null;
                        }
                        else
                        {
                            string[] combinedSliced = line.Split(new[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                            if (tHolidayDates == null)
                            {
                                tHolidayDates = new AxTraxHoliday();
                            }
                            // The object created just above has no description yet, so the first
                            // line after a header goes to the else branch, which replaces it.
                            if (tHolidayDates.tDescHoliday == combinedSliced[0])
                            {
                                AxTraxHolidayDate tHolidayDate = CreateAxTRaxHolidayDate(combinedSliced[1]);
                                if (tHolidayDates.HolidayDatesList == null)
                                {
                                    tHolidayDates.HolidayDatesList = new List<AxTraxHolidayDate>();
                                }
                                tHolidayDates.HolidayDatesList.Add(tHolidayDate);
                            }
                            else
                            {
                                tHolidayDates = new AxTraxHoliday();
                                // Holiday lines before any header build an object that is not
                                // attached to a country, so it never reaches the tree.
                                tCountry?.HolidaysList.Add(tHolidayDates);
                                tHolidayDates.tDescHoliday = combinedSliced[0];
                                if (tHolidayDates.HolidayDatesList == null)
                                {
                                    tHolidayDates.HolidayDatesList = new List<AxTraxHolidayDate>();
                                }
                                AxTraxHolidayDate tHolidayDate = CreateAxTRaxHolidayDate(combinedSliced[1]);
                                tHolidayDates.HolidayDatesList.Add(tHolidayDate);
                            }
                        }
                    }

                }

                DisplayInTreeView();
                btnSaveHolidays.Enabled = true;
            }
            catch (Exception exp)
            {
                exp.ErrorLog();
            }
        }

        /// <summary>
        /// The first four characters are the year. For "5784/7/1", 5784 &gt; 3000, so the slash
        /// search starts at 5 and finds index 6, month is "7", day is "1", and the Hebrew date
        /// becomes a DateTime. The int.Parse of the year is outside the try, so a bad year
        /// propagates to ReadHolidayFile. For other years, TryParse uses the current culture, and a
        /// failure leaves dtDate at its default.
        /// </summary>
        private static AxTraxHolidayDate CreateAxTRaxHolidayDate(string inDate)
        {
            AxTraxHolidayDate tHolidayDate = new AxTraxHolidayDate();
            var year = int.Parse(inDate.Substring(0, 4));
            try
            {
                if (year > 3000) // hebrew calendar
                {
                    // Starting at index 5 skips the separator at index 4, so the month is the text
                    // between it and the next slash.
                    int slashIndex = inDate.IndexOf("/", 5, StringComparison.Ordinal);
                    var month = int.Parse(inDate.Substring(5, slashIndex - 5));
                    var day = int.Parse(inDate.Substring(slashIndex + 1));
                    tHolidayDate.dtDate = new DateTime(year, month, day, new HebrewCalendar());
                }
                else if (year < 1900) //hijri calendar
                {
                    int slashIndex = inDate.IndexOf("/", 5, StringComparison.Ordinal);
                    var month = int.Parse(inDate.Substring(5, slashIndex - 5));
                    var day = int.Parse(inDate.Substring(slashIndex + 1));
                    tHolidayDate.dtDate = new DateTime(year, month, day, new HijriCalendar());
                }
                else
                {
                    var result = DateTime.TryParse(inDate, out DateTime _dtDate);
                    if (result)
                        tHolidayDate.dtDate = _dtDate;
                }

            }
            catch (Exception exp)
            {
                exp.ErrorLog();
            }
            return tHolidayDate;
        }

        private void DisplayInTreeView()
        {
            try
            {
                // Takes the main form's tree lock, so this rebuild never overlaps other code
                // holding the same lock object.
                lock (Program.frmMainObj.objTreeLock)
                {
                    tvHoliday.Nodes.Clear();
                    foreach (AxTraxCountry t in countries)
                    {
                        var countryNode = new TreeNode
                        {
                            Checked = false,
                            Text = t.CountryName,
                            Tag = t
                        };
                        tvHoliday.Nodes.Add(countryNode);

                        foreach (AxTraxHoliday f in t.HolidaysList)
                        {

                            var holidayNode = new TreeNode
                            {
                                Checked = false,
                                Text = f.tDescHoliday,
                                Tag = f
                            };
                            countryNode.Nodes.Add(holidayNode);
                            // In a custom format, "/" is replaced by the culture's date separator,
                            // so the shown text follows the current culture.
                            holidayNode.Nodes.AddRange(f.HolidayDatesList.Select(
                                hlddate => new TreeNode
                                {
                                    Checked = false,
                                    Text = hlddate.dtDate.ToString("dd/MM/yyyy"),
                                    Tag = hlddate
                                }
                                ).ToArray());
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                exp.ErrorLog();
            }
        }

        /// <summary>
        /// Sets every descendant, at any depth, to the given state.
        /// </summary>
        private static void DoChildren(TreeNode tn, bool ischecked)
        {
            try
            {

                foreach (TreeNode node in tn.Nodes)
                {
                    node.Checked = ischecked;
                    DoChildren(node, ischecked);
                }
            }
            catch (Exception exp)
            {
                exp.ErrorLog();
            }
        }

        /// <summary>
        /// Checking marks every ancestor. Unchecking clears a parent only when all of its children
        /// are unchecked, then repeats one level up. If one of two dates is unchecked while the
        /// other stays checked, the holiday and country stay checked.
        /// </summary>
        private static void DoParents(TreeNode tn, bool ischecked)
        {
            try
            {
                if (tn.Parent != null)
                {
                    TreeNode pn = tn.Parent;
                    if (!ischecked)
                    {
                        bool currentlevelunselected = pn.Nodes.Cast<TreeNode>().All(node => !node.Checked);
                        if (currentlevelunselected)
                        {
                            pn.Checked = false;
                            DoParents(pn, false);
                        }
                    }
                    else
                    {
                        pn.Checked = true;
                        DoParents(pn, true);
                    }
                }
            }
            catch (Exception exp)
            {
                exp.ErrorLog();
            }
        }

        /// <summary>
        /// Flattens country, holiday and date nodes and keeps only checked dates. Each one becomes
        /// a recurring, enabled AxTraxHoliday with its holiday's description, so a holiday with
        /// three checked dates yields three objects.
        /// </summary>
        private void GetHolidaysToSave()
        {
            try
            {
                holidaysToSave.AddRange(tvHoliday.Nodes.Cast<TreeNode>().SelectMany(countryNode => countryNode.Nodes.Cast<TreeNode>(), (countryNode, holidayNode) => new { countryNode, holidayNode })
                   .Where(a => a.holidayNode != null)
                   .SelectMany(a => a.holidayNode.Nodes.Cast<TreeNode>(), (a, dateNode) => new { a, dateNode })
                   .Where(a => a.dateNode.Checked)
                   .Select(a => new AxTraxHoliday
                   {
                       tDescHoliday = ((AxTraxHoliday)a.a.holidayNode.Tag).tDescHoliday,
                       dtDate = ((AxTraxHolidayDate)a.dateNode.Tag).dtDate,
                       bEvery = true,
                       bEnabledHoliday = true
                   })
               );
            }
            catch (Exception exp)
            {
                exp.ErrorLog();
            }
        }

        private static void GetOutlookItems()
        {
        }

        /// <summary>
        /// Reads only root nodes that are checked. Each Tag is cast to AxTraxHoliday, whose
        /// description and date are copied into a new recurring, enabled entry.
        /// </summary>
        private void GetHolidaysToSaveOutlook()
        {
            try
            {
                holidaysToSaveOutlook = new List<AxTraxHoliday>(tvHoliday.Nodes.Cast<TreeNode>()
                            .Where(outlookHoldayNode => outlookHoldayNode.Checked)
                            .Select(outlookHoldayNode => new AxTraxHoliday
                            {
                                tDescHoliday = ((AxTraxHoliday)outlookHoldayNode.Tag).tDescHoliday,
                                dtDate = ((AxTraxHoliday)outlookHoldayNode.Tag).dtDate,
                                bEvery = true,
                                bEnabledHoliday = true
                            })
            );
            }
            catch (Exception exp)
            {
                exp.ErrorLog();
            }
        }

    }
}
