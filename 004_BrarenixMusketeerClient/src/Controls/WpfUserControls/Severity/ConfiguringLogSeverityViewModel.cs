/*
 * Reads and changes the embedded log severity for one network ID. Construction stores the ID and
 * immediately asks the server for the current level. Set sends the chosen level and reads it back
 * to confirm, and both calls report the outcome through SetText. A reply of NA counts as failure
 * throughout, and CanSet keeps Set unavailable while NA is selected.
 */
using System.Collections.Generic;
using System.Linq;
using DevExpress.Mvvm;
using DevExpress.Mvvm.POCO;
using DevExpress.Mvvm.DataAnnotations;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.SharedResources.Resources;
namespace Brarenix.Musketeer.Client.Controls.WpfUserControls.Severity
{
    [POCOViewModel]
    public class ConfiguringLogSeverityViewModel
    {
        private int NetworkId { get; set; }
        public virtual string SetText { get; set; }
        /// <summary>
        /// Pairs each severity with its display label.
        /// </summary>
        public virtual Dictionary<eEmbeddedLogSeverity, string> SeverityDictionary { get; set; } = new Dictionary<eEmbeddedLogSeverity, string>()
        {
            {eEmbeddedLogSeverity.NA,"N/A"},
            {eEmbeddedLogSeverity.Trace,"Trace"},
            {eEmbeddedLogSeverity.Debug,"Debug"},
            {eEmbeddedLogSeverity.Info,"Info"},
            {eEmbeddedLogSeverity.Warning,"Warning"},
            {eEmbeddedLogSeverity.Error,"Error"},
            {eEmbeddedLogSeverity.Fatal,"Fatal"},                
            {eEmbeddedLogSeverity.Disable,"Disable"},
        };

        public virtual eEmbeddedLogSeverity SelectedType { get; set; } = eEmbeddedLogSeverity.Trace;

        public ConfiguringLogSeverityViewModel(int id)
        {
            NetworkId = id;
            // Runs inside the constructor, so a failed query means the window opens with NA
            // selected and the failure text shown.
            Get();
        }
        public static ConfiguringLogSeverityViewModel Create(int id)
        {
            return ViewModelSource.Create(() => new ConfiguringLogSeverityViewModel(id));
        }

        #region Services
        /// <summary>
        /// Null here; the POCO subclass supplies the window service used by Close.
        /// </summary>
        public virtual ICurrentWindowService WindowService => null;
        #endregion

        public void Close()
        {
            this.WindowService?.Close();
        }


        public void Get()
        {
            eEmbeddedLogSeverity res = frmServerRequest.GetLogSeverity(NetworkId);
            eEmbeddedLogSeverity? found = SeverityDictionary.Keys.FirstOrDefault(x => x == res);
            // On an NA reply the selection becomes NA, which disables Set through CanSet until
            // another level is picked.
            if (found.HasValue && found != eEmbeddedLogSeverity.NA)
            {
                SelectedType = found.Value;
                SetText = Strings.strSuccess;
            }
            else
            {
                SetText = Strings.strCommandFailed;
                SelectedType = eEmbeddedLogSeverity.NA;
            }
        }

        public void Set()
        {
            eEmbeddedLogSeverity level = SelectedType;
            frmServerRequest.SetLogSeverity(NetworkId, level);
            // The level is read back rather than assumed; an NA reply leaves the selection on the
            // chosen level and shows the failure text.
            var res = frmServerRequest.GetLogSeverity(NetworkId);
            if (res != eEmbeddedLogSeverity.NA)
            {
                SelectedType = frmServerRequest.GetLogSeverity(NetworkId);
                SetText = Strings.strLogSeverityChangedSuccessfully;
            }
            else
            {
                SetText = Strings.strCommandFailed;
            }
        }

        public bool CanSet()
        {
            return SelectedType != eEmbeddedLogSeverity.NA;
        }

        public void ComboDrop()
        {
            // Clears the previous result text.
            SetText = string.Empty;
        }

    }

}
