/*
 * Generic reads and writes of any entity type through the server's common service, each run in a
 * new frmServerRequest. Every wrapper builds a delegate that captures its arguments and hands it
 * to Request. Request creates the form, runs the delegate through ShowOwnedDialog and returns the
 * boxed result, which the wrapper casts or unboxes to its own type. If the server call throws,
 * ShowOwnedDialog throws it again, so the cast is never reached.
 */
using ServiceConsumptionObject;
using Brarenix.Musketeer.Shared.ACCSInterface;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Client
{
    /// <summary>
    /// Reads and writes of any entity type (ICommonEntities), each a request of its own.
    /// </summary>
    public sealed partial class frmServerRequest
    {
        private static ICommonEntities Common
        {
            // The delegates read this when the request runs, so the service is fetched on
            // whichever thread runs it.
            get { return PoolingServiceHandling.Instance._service; }
        }

        private static object Request(DelegateRequest request)
        {
            using (frmServerRequest dlg = new frmServerRequest())
            {
                dlg.dlgRequest = request;
                ShowOwnedDialog(dlg);
                // The result is read before the using block disposes the form; it stays null when
                // the delegate returned null.
                return dlg.objResult;
            }
        }

        public static E Common_GetEntityById<E>(int id) where E : BaseEntityInfo
        {
            return (E)Request(delegate { return Common.GetEntityById<E>(id); });
        }

        public static E[] Common_GetEntitys<E>() where E : BaseEntityInfo
        {
            return (E[])Request(delegate { return Common.GetEntitys<E>(); });
        }

        public static E[] Common_GetEntitiesByOtherEntityId<E, Other>(int otherId) where E : BaseEntityInfo where Other : BaseEntityInfo
        {
            return (E[])Request(delegate { return Common.GetEntitiesByOtherEntityId<E, Other>(otherId); });
        }

        public static int Common_GetEntityCount<E>() where E : BaseEntityInfo
        {
            // The delegate's int was boxed when it was returned as object, so this cast unboxes
            // it.
            return (int)Request(delegate { return Common.GetEntityCount<E>(); });
        }

        public static int Common_GetFreeID<E>() where E : BaseEntityInfo
        {
            return (int)Request(delegate { return Common.GetFreeID<E>(); });
        }

        public static int Common_InsertReturnId<E>(E entity) where E : BaseEntityInfo
        {
            return (int)Request(delegate { return Common.InsertReturnId(entity); });
        }

        public static E Common_InsertReturnEntity<E>(E entity) where E : BaseEntityInfo
        {
            return (E)Request(delegate { return Common.InsertReturnEntity(entity); });
        }

        public static void Common_UpdateEntity<E>(E entity) where E : BaseEntityInfo
        {
            // A DelegateRequest must return an object, so the void calls return null and Request's
            // result is ignored.
            Request(delegate { Common.UpdateEntity(entity); return null; });
        }

        public static void Common_DeleteEntity<E>(int id) where E : BaseEntityInfo
        {
            Request(delegate { Common.DeleteEntity<E>(id); return null; });
        }

        public static void Common_DeleteChildEntities<Parent, Child>(int parentId) where Parent : BaseEntityInfo where Child : BaseEntityInfo
        {
            Request(delegate { Common.DeleteChildEntities<Parent, Child>(parentId); return null; });
        }
    }
}
