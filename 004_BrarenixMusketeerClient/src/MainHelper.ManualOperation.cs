using System.Collections.Generic;
using System.Windows.Forms;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.SharedResources.Resources;

namespace Brarenix.Musketeer.Client
{
    public static partial class MainHelper
    {
        /// <summary>
        /// One answer of a manual operation sent to several panels (lstPanel): a success takes its
        /// panel off the list and the run succeeds once none is left; the first failure ends the
        /// run and names the panel. Returns whether the run goes on.
        /// </summary>
        public static bool HandleManualOperation(BaseEntityInfo[] entities, bool Succeed, bool isRunning, List<int> lstPanel, string operation)
        {
            if (!isRunning || entities == null)
                return isRunning;
            foreach (BaseEntityInfo entity in entities)
            {
                InOutInfo info = entity as InOutInfo;
                if (info == null)
                    continue;
                if (!Succeed)
                {
                    FinishManualOperation(string.Format("{0} {1} - {2} {3}", operation, Strings.strFailed, Strings.strPanel, info.IdPanel));
                    return false;
                }
                lock (lstPanel)
                    lstPanel.Remove(info.IdPanel);
                if (lstPanel.Count == 0)
                {
                    FinishManualOperation(string.Format("{0} {1}", operation, Strings.strSucceed));
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Tells the operator how a manual operation ended.
        /// </summary>
        public static void FinishManualOperation(string msg)
        {
            MessageBox.Show(msg);
        }
    }
}
