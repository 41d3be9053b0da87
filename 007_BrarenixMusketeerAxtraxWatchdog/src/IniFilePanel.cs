using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Brarenix.Musketeer.Shared.RILShared;

namespace Brarenix.Musketeer.AxtraxWatchdog
{
    /// <summary>
    /// Base of the option panels that edit the server's settings file, a text file of
    /// "key=value" lines. Derived panels read their keys in GetSettings and write them in
    /// SetSettings; Save keeps every other line of the file as it is.
    /// </summary>
    public partial class IniFilePanel : UserControl
    {
        /// <summary>
        /// True when an option changed since the file was read or saved.
        /// </summary>
        protected bool bSave;

        public IniFilePanel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Full path of the settings file this panel edits.
        /// </summary>
        public string FileName { get; set; }

        protected virtual void SetSettings(Dictionary<string, string> dct)
        {
        }

        protected virtual void GetSettings(Dictionary<string, string> dct)
        {
        }

        #region Values
        protected static void SetValue(Dictionary<string, string> dct, string key, bool value)
        {
            dct[key] = value ? "1" : "0";
        }

        protected static void SetValue(Dictionary<string, string> dct, string key, string value)
        {
            dct[key] = value ?? String.Empty;
        }

        /// <summary>
        /// "1" and "true" read as true, any other value as false; a missing key gives def.
        /// </summary>
        protected static bool GetValue(Dictionary<string, string> dct, string key, bool def)
        {
            string value;
            if (!dct.TryGetValue(key, out value))
                return def;
            value = value.Trim();
            return value == "1" || value.Equals("true", StringComparison.OrdinalIgnoreCase);
        }

        protected static string GetValue(Dictionary<string, string> dct, string key, string def)
        {
            string value;
            return dct.TryGetValue(key, out value) ? value : def;
        }
        #endregion

        #region File
        /// <summary>
        /// Reads the file into the panel. A missing file reads as empty, so every option shows
        /// its default.
        /// </summary>
        public void LoadSettings()
        {
            try
            {
                GetSettings(ReadFile());
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
            // Filling the controls raises their change handlers; what was just read is not a change.
            bSave = false;
            btnSave.Enabled = false;
        }

        /// <summary>
        /// Writes the panel's keys into the file, replacing their lines and adding missing ones
        /// at the end.
        /// </summary>
        public void SaveSettings()
        {
            var dct = ReadFile();
            SetSettings(dct);
            WriteFile(dct);

            bSave = false;
            btnSave.Enabled = false;
        }

        /// <summary>
        /// Writes one key into the file, leaving the panel's controls as they are.
        /// </summary>
        public void SaveValue(string key, string value)
        {
            var dct = ReadFile();
            SetValue(dct, key, value);
            WriteFile(dct);
        }

        private void WriteFile(Dictionary<string, string> dct)
        {
            var lines = File.Exists(FileName) ? new List<string>(File.ReadAllLines(FileName)) : new List<string>();
            var written = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            for (int i = 0; i < lines.Count; i++)
            {
                string key = KeyOf(lines[i]);
                if (key != null && dct.ContainsKey(key) && written.Add(key))
                    lines[i] = key + "=" + dct[key];
            }
            foreach (var pair in dct)
            {
                if (written.Add(pair.Key))
                    lines.Add(pair.Key + "=" + pair.Value);
            }
            File.WriteAllLines(FileName, lines.ToArray(), new UTF8Encoding(false));
        }

        private Dictionary<string, string> ReadFile()
        {
            var dct = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            if (String.IsNullOrEmpty(FileName) || !File.Exists(FileName))
                return dct;
            foreach (var line in File.ReadAllLines(FileName))
            {
                string key = KeyOf(line);
                // The first line of a key counts; comment and section lines have no key.
                if (key != null && !dct.ContainsKey(key))
                    dct[key] = line.Substring(line.IndexOf('=') + 1).Trim();
            }
            return dct;
        }

        private static string KeyOf(string line)
        {
            string trimmed = line.Trim();
            int eq = trimmed.IndexOf('=');
            if (eq <= 0 || trimmed.StartsWith(";") || trimmed.StartsWith("#") || trimmed.StartsWith("["))
                return null;
            return trimmed.Substring(0, eq).Trim();
        }
        #endregion

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                SaveSettings();
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
                MessageBox.Show(this, ex.Message, btnSave.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
    }
}
