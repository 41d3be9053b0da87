/*
 * Reads and writes of the licence plate conversion tables, each call run in its own
 * frmServerRequest. The delegate captures the argument, and ShowOwnedDialog runs it: on a worker
 * thread under a waiting form when a window is shown, otherwise on the calling thread.
 * ShowOwnedDialog also throws any server exception again. The boxed result is cast back before the
 * form is disposed. Inserting returns the table object the server sends back, update and delete
 * return the server's bool, and the last call counts the licence plate credentials linked to a
 * table ID.
 */
using ServiceConsumptionObject;
using Brarenix.Musketeer.Shared.ACCSInterface;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Client
{
    public sealed partial class frmServerRequest
    {
        // The licence plate conversion tables (ConversionTablesViewModel).

        public static LPConversionTableInfo[] LPConversionTables_GetConversionTables()
        {
            using (frmServerRequest dlg = new frmServerRequest())
            {
                dlg.dlgRequest = delegate() { return PoolingServiceHandling.Instance._service.GetLPConversionTables(); };
                ShowOwnedDialog(dlg);
                return (LPConversionTableInfo[])dlg.objResult;
            }
        }

        public static LPConversionTableInfo LPConversionTables_InsertLPConversionTable(LPConversionTableInfo info)
        {
            using (frmServerRequest dlg = new frmServerRequest())
            {
                dlg.dlgRequest = delegate() { return PoolingServiceHandling.Instance._service.InsertLPConversionTable(info); };
                ShowOwnedDialog(dlg);
                return (LPConversionTableInfo)dlg.objResult;
            }
        }

        public static bool LPConversionTables_UpdateLPConversionTable(LPConversionTableInfo info)
        {
            using (frmServerRequest dlg = new frmServerRequest())
            {
                dlg.dlgRequest = delegate() { return PoolingServiceHandling.Instance._service.UpdateLPConversionTable(info); };
                ShowOwnedDialog(dlg);
                // The server's bool comes back boxed as object and is unboxed here.
                return (bool)dlg.objResult;
            }
        }

        public static bool LPConversionTables_DeleteLPConversionTableByID(int id)
        {
            using (frmServerRequest dlg = new frmServerRequest())
            {
                dlg.dlgRequest = delegate() { return PoolingServiceHandling.Instance._service.DeleteLPConversionTableByID(id); };
                ShowOwnedDialog(dlg);
                return (bool)dlg.objResult;
            }
        }

        public static int LPConversionTables_GetLPCredentialsCountByConversionTableID(int id)
        {
            using (frmServerRequest dlg = new frmServerRequest())
            {
                dlg.dlgRequest = delegate() { return PoolingServiceHandling.Instance._service.GetLPCredentialsCountByConversionTableID(id); };
                ShowOwnedDialog(dlg);
                // The count is boxed by the delegate and unboxed here.
                return (int)dlg.objResult;
            }
        }
    }
}
