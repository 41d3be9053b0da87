/*
 * Three server calls: sending the operator's feedback, and reading or setting a network's log
 * severity. Each call builds its own frmServerRequest inline and stores a delegate, which captures
 * the arguments, in dlgRequest. ShowOwnedDialog runs that delegate and throws again any exception
 * it raised. The two writes return null from the delegate and read no result.
 */
using ServiceConsumptionObject;
using Brarenix.Musketeer.Shared.ACCSInterface;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.ACEntities.Entities;

namespace Brarenix.Musketeer.Client
{
    public sealed partial class frmServerRequest
    {
        /// <summary>
        /// The operator's feedback to the support address chosen (FeedbackWpfControl).
        /// </summary>
        public static void SendFeedback(FeedbackInfo info)
        {
            using (frmServerRequest dlg = new frmServerRequest())
            {
                dlg.dlgRequest = delegate() { PoolingServiceHandling.Instance._service.SendFeedback(info); return null; };
                ShowOwnedDialog(dlg);
            }
        }

        /// <summary>
        /// The log severity of a network's panel (ConfiguringLogSeverityViewModel).
        /// </summary>
        public static eEmbeddedLogSeverity GetLogSeverity(int networkId)
        {
            using (frmServerRequest dlg = new frmServerRequest())
            {
                dlg.dlgRequest = delegate() { return PoolingServiceHandling.Instance._service.GetLogSeverity(networkId); };
                ShowOwnedDialog(dlg);
                // The enum was boxed on return, so this cast unboxes it; a failed call never gets
                // here.
                return (eEmbeddedLogSeverity)dlg.objResult;
            }
        }

        public static void SetLogSeverity(int networkId, eEmbeddedLogSeverity level)
        {
            using (frmServerRequest dlg = new frmServerRequest())
            {
                dlg.dlgRequest = delegate() { PoolingServiceHandling.Instance._service.SetLogSeverity(networkId, level); return null; };
                ShowOwnedDialog(dlg);
            }
        }
    }
}
