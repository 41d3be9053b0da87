/*
 * Wraps each access-control server call in a short-lived modal form. Every public static method
 * creates a new frmServerRequest and stores a closure over its arguments in dlgRequest. It then
 * passes the form to ShowOwnedDialog and, where a value is expected, reads objResult back with a
 * cast to the service's return type. The closure reaches the server through
 * PoolingServiceHandling.Instance._service, so the arguments are captured when the delegate is
 * built but the service is contacted only when the delegate is invoked. Methods with no return
 * value make the closure return null and never read objResult, and every form is disposed by a
 * using block.
 */
using System;
using System.Windows.Forms;
using Brarenix.Musketeer.Shared.ACCSInterface;
using Brarenix.Musketeer.Shared.ACEntities;
using ServiceConsumptionObject;
using System.ComponentModel;
using Brarenix.Musketeer.Shared.RILShared;

namespace Brarenix.Musketeer.Client
{
  /// <summary>
  /// Basic form that presents progress while waiting for the result of a server request
  /// </summary>
  public sealed partial class frmServerRequest : LocalizableForm
  {
    #region Private Constants

    private const Int32 TIMER_PERIOD = 100;

    #endregion

    #region Private Members
    /// <summary>
    /// Holds the work the form carries out. The static method that created the form sets it right
    /// after construction and before ShowOwnedDialog, so none of these methods shows a form without
    /// a request attached.
    /// </summary>
    private DelegateRequest dlgRequest = null;
    /// <summary>
    /// Holds the value the request produced, and the static methods read it only after
    /// ShowOwnedDialog returns. The int and bool wrappers unbox it, so it must hold a boxed Int32
    /// or Boolean of exactly that type, or the cast throws InvalidCastException. A null throws
    /// NullReferenceException for them, while the array and object wrappers pass null straight to
    /// the caller.
    /// </summary>
    private Object objResult = null;

    private bool bTimerClosed = false;

    private static Func<string[]> get1;
    private static Func<string, VehicleManufactorInfo> get2;

    private Label lblWait;
    private PictureBox picWait;
    private IContainer components = null;
    #endregion

    #region Public Interfaces
    /// <summary>
    /// Returning true lets WinForms display this window without taking focus away from the window
    /// that is active when it appears.
    /// </summary>
    protected override bool ShowWithoutActivation
    {
      get { return true; }
    }
    #endregion

    #region Constructors

    /// <summary>
    /// Private, so code outside the class can obtain the form only through the static request
    /// methods, each of which builds its own instance. A failure in InitializeComponent is logged
    /// by RILCommonDebug.ErrorLog and swallowed, so the caller still receives an instance whose
    /// controls may be only partly created.
    /// </summary>
    private frmServerRequest()
    {
      try
      {
        InitializeComponent();
      }
      catch (Exception ex)
      {
        RILCommonDebug.ErrorLog(ex, true);
      }
    }

    #endregion

    private bool bLocal = false;


    #region AccessArea

    /// <summary>
    /// Update with no result: UpdateAccessArea returns nothing, so the closure returns null and
    /// this method reads nothing back. The anonymous method captures info itself, so the service
    /// sees the object's state at the moment the delegate runs, not when it was built.
    /// </summary>
    public static void AccessArea_UpdateAccessArea(AccAreaInfo info)
    {
      frmServerRequest request = new frmServerRequest();
      request.dlgRequest = delegate
      {
                PoolingServiceHandling.Instance._service.UpdateAccessArea(info);
        return null;
      };
      // The using block disposes the form once ShowOwnedDialog returns, and also when it throws,
      // so an exception from the request still releases the window.
      using (request)
      {
        ShowOwnedDialog(request);
      }
    }

    /// <summary>
    /// Same shape as AccessArea_UpdateAccessArea, but sends the record to UpdateAccessAreaCounter
    /// instead. Nothing is returned to the caller.
    /// </summary>
    public static void AccessArea_UpdateAccessAreaCounter(AccAreaInfo info)
    {
      frmServerRequest request = new frmServerRequest();
      request.dlgRequest = delegate
      {
                PoolingServiceHandling.Instance._service.UpdateAccessAreaCounter(info);
        return null;
      };
      using (request)
      {
        ShowOwnedDialog(request);
      }
    }

    /// <summary>
    /// Same update pattern, aimed at UpdateAccessAreaMaxCounter. Each of these three update
    /// wrappers opens its own form, so calling two of them shows two dialogs in turn.
    /// </summary>
    public static void AccessArea_UpdateAccessAreaMaxCounter(AccAreaInfo info)
    {
      frmServerRequest request = new frmServerRequest();
      request.dlgRequest = delegate
      {
                PoolingServiceHandling.Instance._service.UpdateAccessAreaMaxCounter(info);
        return null;
      };
      using (request)
      {
        ShowOwnedDialog(request);
      }
    }
    /// <summary>
    /// Returns the int from InsertAccessArea. The closure's return boxes it into objResult, and the
    /// cast at the end unboxes it.
    /// </summary>
    public static int AccessArea_InsertAccessArea(AccAreaInfo info)
    {
      frmServerRequest request = new frmServerRequest();
      request.dlgRequest = delegate
      {
                return PoolingServiceHandling.Instance._service.InsertAccessArea(info);

      };
      using (request)
      {
        ShowOwnedDialog(request);
        // The return inside using reads objResult before Dispose runs, so the value is taken while
        // the form still exists.
        return (Int32)request.objResult;
      }
    }
    /// <summary>
    /// Asks the server for a free id for access areas. The same GetFreeID call backs
    /// AccessGrp_GetFreeID and VehicleAccessGroup_GetFreeID; only the LastInterfaces value passed
    /// in changes.
    /// </summary>
    public static int AccessArea_GetFreeID()
    {
      frmServerRequest request = new frmServerRequest();
      request.dlgRequest = delegate
      {
                return PoolingServiceHandling.Instance._service.GetFreeID(LastInterfaces.IAccessArea);

      };
      using (request)
      {
        ShowOwnedDialog(request);
        return (Int32)request.objResult;
      }
    }
    /// <summary>
    /// Unlike the group and vehicle-group deletes, which pass only an id, this sends the whole
    /// AccAreaInfo to DeleteAccessAreaWithAccInfo.
    /// </summary>
    public static void AccessArea_DeleteAccessArea(AccAreaInfo info)
    {
      frmServerRequest request = new frmServerRequest();
      request.dlgRequest = delegate
      {
                PoolingServiceHandling.Instance._service.DeleteAccessAreaWithAccInfo(info);
        return null;
      };
      using (request)
      {
        ShowOwnedDialog(request);
      }
    }
    /// <summary>
    /// Returns the server's bool for the area with this id. It comes back boxed and is unboxed with
    /// (Boolean), so a null result would throw NullReferenceException here rather than reach the
    /// caller.
    /// </summary>
    public static bool AccessArea_IsOccupiedByGlobalApOrCarParking(int id)
    {
      frmServerRequest request = new frmServerRequest();
      request.dlgRequest = delegate
      {

                return PoolingServiceHandling.Instance._service.IsOccupiedByGlobalApOrCarParking(id);

      };
      using (request)
      {
        ShowOwnedDialog(request);
        return (Boolean)request.objResult;
      }
    }

    /// <summary>
    /// Array results are cast with a reference conversion, so a null from the service would reach
    /// the caller as null rather than throwing. The same holds for every array wrapper below.
    /// </summary>
    public static AccAreaInfo[] AccessArea_GetAccessArea()
    {
      frmServerRequest request = new frmServerRequest();
      request.dlgRequest = delegate
      {
                return PoolingServiceHandling.Instance._service.GetAccessArea();
      };
      using (request)
      {
        ShowOwnedDialog(request);
        return (AccAreaInfo[])request.objResult;
      }
    }

    /// <summary>
    /// Single-record lookup by id. A null objResult passes through the cast unchanged, so whatever
    /// the server returns as null reaches the caller as null.
    /// </summary>
    public static AccAreaInfo AccessArea_GetAccessAreaByID(int id)
    {
      frmServerRequest request = new frmServerRequest();
      request.dlgRequest = delegate
      {
                return PoolingServiceHandling.Instance._service.GetAccessAreaByID(id);
      };
      using (request)
      {
        ShowOwnedDialog(request);
        return (AccAreaInfo)request.objResult;
      }
    }

    /// <summary>
    /// Same pattern as the other array getters, with the lookup keyed by the id value handed to
    /// GetAccessAreaByParentID.
    /// </summary>
    public static AccAreaInfo[] AccessArea_GetAccessAreaByParentID(int id)
    {
      frmServerRequest request = new frmServerRequest();
      request.dlgRequest = delegate
      {
                return PoolingServiceHandling.Instance._service.GetAccessAreaByParentID(id);
      };
      using (request)
      {
        ShowOwnedDialog(request);
        return (AccAreaInfo[])request.objResult;
      }
    }

    /// <summary>
    /// Parameterless array fetch; the closure captures nothing, so each call asks the server
    /// afresh.
    /// </summary>
    public static AccAreaInfo[] AccessArea_GetCarParkingAccessAreas()
    {
      frmServerRequest request = new frmServerRequest();
      request.dlgRequest = delegate
      {
                return PoolingServiceHandling.Instance._service.GetCarParkingAccessAreas();
      };
      using (request)
      {
        ShowOwnedDialog(request);
        return (AccAreaInfo[])request.objResult;
      }
    }

    /// <summary>
    /// Another parameterless array fetch, routed to GetAvailableAccessAreasForCarParking.
    /// </summary>
    public static AccAreaInfo[] AccessArea_GetAvailableAccessAreasForCarParking()
    {
      frmServerRequest request = new frmServerRequest();
      request.dlgRequest = delegate
      {
                return PoolingServiceHandling.Instance._service.GetAvailableAccessAreasForCarParking();
      };
      using (request)
      {
        ShowOwnedDialog(request);
        return (AccAreaInfo[])request.objResult;
      }
    }

    /// <summary>
    /// Casts with (bool), which follows the same unboxing rule as (Boolean): objResult must be a
    /// boxed bool, and null throws.
    /// </summary>
    public static bool AccessArea_GetAccessAreaCarParkingExist()
    {
      frmServerRequest request = new frmServerRequest();
      request.dlgRequest = delegate
      {
                return PoolingServiceHandling.Instance._service.GetAccessAreaCarParkingExist();
      };
      using (request)
      {
        ShowOwnedDialog(request);
        return (bool)request.objResult;
      }
    }

    /// <summary>
    /// Although named Get, this returns the server's bool answer for the area id idAccAr, not a
    /// collection.
    /// </summary>
    public static bool AccessArea_GetUsersByCarParking(int idAccAr)
    {
      frmServerRequest request = new frmServerRequest();
      request.dlgRequest = delegate
      {

                return PoolingServiceHandling.Instance._service.GetUsersByCarParking(idAccAr);
      };
      using (request)
      {
        ShowOwnedDialog(request);
        return (bool)request.objResult;
      }
    }

    /// <summary>
    /// Bool query for the area id idAccAr, unboxed after the dialog like the other bool wrappers.
    /// </summary>
    public static bool AccessArea_IsAccessAreaWithOldPanel(int idAccAr)
    {
      frmServerRequest request = new frmServerRequest();
      request.dlgRequest = delegate
      {

                return PoolingServiceHandling.Instance._service.IsAccessAreaWithOldPanel(idAccAr);
      };
      using (request)
      {
        ShowOwnedDialog(request);
        return (bool)request.objResult;
      }
    }

    /// <summary>
    /// Passes id to GetAccessAreaCarParkingByPanel and returns the array the server sends back.
    /// </summary>
    public static AccAreaInfo[] AccessArea_GetAccessAreaCarParkingByPanel(int id)
    {
      frmServerRequest request = new frmServerRequest();
      request.dlgRequest = delegate
      {
                return PoolingServiceHandling.Instance._service.GetAccessAreaCarParkingByPanel(id);
      };
      using (request)
      {
        ShowOwnedDialog(request);
        return (AccAreaInfo[])request.objResult;
      }
    }


    #endregion AccessArea

    #region AccessGrp

    /// <summary>
    /// The access-group wrappers repeat the area pattern: one new form per call, one service call
    /// in the closure, and the result cast after the dialog.
    /// </summary>
    public static AccGrpInfo[] AccessGrp_GetAccessGrp()
    {
      frmServerRequest request = new frmServerRequest();
      request.dlgRequest = delegate
      {
                return PoolingServiceHandling.Instance._service.GetAccessGrp();
      };
      using (request)
      {
        ShowOwnedDialog(request);
        return (AccGrpInfo[])request.objResult;
      }
    }

    /// <summary>
    /// Free id for access groups; differs from AccessArea_GetFreeID only in passing
    /// LastInterfaces.IAccessGrp.
    /// </summary>
    public static int AccessGrp_GetFreeID()
    {
      frmServerRequest request = new frmServerRequest();
      request.dlgRequest = delegate
      {
                return PoolingServiceHandling.Instance._service.GetFreeID(LastInterfaces.IAccessGrp);
      };
      using (request)
      {
        ShowOwnedDialog(request);
        return (Int32)request.objResult;
      }
    }

    /// <summary>
    /// Single group lookup; null from the server passes through to the caller.
    /// </summary>
    public static AccGrpInfo AccessGrp_GetAccessGrpById(int id)
    {
      frmServerRequest request = new frmServerRequest();
      request.dlgRequest = delegate
      {
                return PoolingServiceHandling.Instance._service.GetAccessGrpById(id);
      };
      using (request)
      {
        ShowOwnedDialog(request);
        return (AccGrpInfo)request.objResult;
      }
    }

    /// <summary>
    /// The int the server returns from InsertAccGrp is handed straight back to the caller after
    /// unboxing.
    /// </summary>
    public static int AccessGrp_InsertAccGrp(AccGrpInfo info)
    {
      frmServerRequest request = new frmServerRequest();
      request.dlgRequest = delegate
      {
                return PoolingServiceHandling.Instance._service.InsertAccGrp(info);
      };
      using (request)
      {
        ShowOwnedDialog(request);
        return (Int32)request.objResult;
      }
    }

    /// <summary>
    /// Sends the whole group record; the closure returns null and no result is read.
    /// </summary>
    public static void AccessGrp_UpdateAccGrp(AccGrpInfo info)
    {
      frmServerRequest request = new frmServerRequest();
      request.dlgRequest = delegate
      {
                PoolingServiceHandling.Instance._service.UpdateAccGrp(info);
        return null;
      };
      using (request)
      {
        ShowOwnedDialog(request);
      }
    }

    /// <summary>
    /// Deletes by id only; the closure returns null and no result is read.
    /// </summary>
    public static void AccessGrp_DeleteAccGrp(int id)
    {
      frmServerRequest request = new frmServerRequest();
      request.dlgRequest = delegate
      {
                PoolingServiceHandling.Instance._service.DeleteAccGrp(id);
        return null;
      };
      using (request)
      {
        ShowOwnedDialog(request);
      }
    }

    #endregion AccessGrp



    #region VehicleAccessGroup

    /// <summary>
    /// Vehicle access groups follow the same wrapper layout as access groups, with their own
    /// service calls.
    /// </summary>
    public static VehicleAccessGroupInfo[] VehicleAccessGroup_GetVehicleAccessGroup()
    {
      frmServerRequest request = new frmServerRequest();
      request.dlgRequest = delegate
      {
                return PoolingServiceHandling.Instance._service.GetVehicleAccessGroup();
      };
      using (request)
      {
        ShowOwnedDialog(request);
        return (VehicleAccessGroupInfo[])request.objResult;
      }
    }

    /// <summary>
    /// Free id for vehicle access groups, chosen by LastInterfaces.IVehicleAccessGroup.
    /// </summary>
    public static int VehicleAccessGroup_GetFreeID()
    {
      frmServerRequest request = new frmServerRequest();
      request.dlgRequest = delegate
      {
                return PoolingServiceHandling.Instance._service.GetFreeID(LastInterfaces.IVehicleAccessGroup);
      };
      using (request)
      {
        ShowOwnedDialog(request);
        return (Int32)request.objResult;
      }
    }

    /// <summary>
    /// Single-record lookup by id; a null result reaches the caller unchanged.
    /// </summary>
    public static VehicleAccessGroupInfo VehicleAccessGroup_GetVehicleAccessGroupById(int id)
    {
      frmServerRequest request = new frmServerRequest();
      request.dlgRequest = delegate
      {
                return PoolingServiceHandling.Instance._service.GetVehicleAccessGroupById(id);
      };
      using (request)
      {
        ShowOwnedDialog(request);
        return (VehicleAccessGroupInfo)request.objResult;
      }
    }

    /// <summary>
    /// Returns the Int32 the server gives back from InsertVehicleAccessGroup, unboxed after the
    /// dialog.
    /// </summary>
    public static int VehicleAccessGroup_InsertVehicleAccessGroup(VehicleAccessGroupInfo info)
    {
      frmServerRequest request = new frmServerRequest();
      request.dlgRequest = delegate
      {
                return PoolingServiceHandling.Instance._service.InsertVehicleAccessGroup(info);
      };
      using (request)
      {
        ShowOwnedDialog(request);
        return (Int32)request.objResult;
      }
    }

    /// <summary>
    /// Update with no result; the closure returns null.
    /// </summary>
    public static void VehicleAccessGroup_UpdateVehicleAccessGroup(VehicleAccessGroupInfo info)
    {
      frmServerRequest request = new frmServerRequest();
      request.dlgRequest = delegate
      {
                PoolingServiceHandling.Instance._service.UpdateVehicleAccessGroup(info);
        return null;
      };
      using (request)
      {
        ShowOwnedDialog(request);
      }
    }

    /// <summary>
    /// Deletes by id alone, like AccessGrp_DeleteAccGrp.
    /// </summary>
    public static void VehicleAccessGroup_DeleteVehicleAccessGroup(int id)
    {
      frmServerRequest request = new frmServerRequest();
      request.dlgRequest = delegate
      {
                PoolingServiceHandling.Instance._service.DeleteVehicleAccessGroup(id);
        return null;
      };
      using (request)
      {
        ShowOwnedDialog(request);
      }
    }

    #endregion VehicleAccessGroup

    #region VehicleAccessGrpCameraTZ

    /// <summary>
    /// Fetches all camera time-zone records in one request.
    /// </summary>
    public static VehicleAccessGrpCameraTZInfo[] VehicleAccessGrpCameraTZ_GetVehicleAccessGrpCameraTZ()
    {
      frmServerRequest request = new frmServerRequest();
      request.dlgRequest = delegate
      {
                return PoolingServiceHandling.Instance._service.GetVehicleAccessGrpCameraTZ();
      };
      using (request)
      {
        ShowOwnedDialog(request);
        return (VehicleAccessGrpCameraTZInfo[])request.objResult;
      }
    }

    /// <summary>
    /// Sends the whole timeZones array in one request and one dialog. It returns the array the
    /// server sends back rather than the one passed in.
    /// </summary>
    public static VehicleAccessGrpCameraTZInfo[] VehicleAccessGrpCameraTZ_InsertMassVehicleAccessGrpCameraTZ(VehicleAccessGrpCameraTZInfo[] timeZones)
    {
      frmServerRequest request = new frmServerRequest();
      request.dlgRequest = delegate
      {
                return PoolingServiceHandling.Instance._service.InsertMassVehicleAccessGrpCameraTZ(timeZones);
      };
      using (request)
      {
        ShowOwnedDialog(request);
        return (VehicleAccessGrpCameraTZInfo[])request.objResult;
      }
    }

    /// <summary>
    /// Updates a single time-zone record; nothing comes back.
    /// </summary>
    public static void VehicleAccessGrpCameraTZ_UpdateVehicleAccessGrpCameraTZ(VehicleAccessGrpCameraTZInfo timeZone)
    {
      frmServerRequest request = new frmServerRequest();
      request.dlgRequest = delegate
      {
                PoolingServiceHandling.Instance._service.UpdateVehicleAccessGrpCameraTZ(timeZone);
        return null;
      };
      using (request)
      {
        ShowOwnedDialog(request);
      }
    }

    /// <summary>
    /// Deletes by passing the full time-zone record to DeleteVehicleAccessGrpCameraTZByTz, not an
    /// id.
    /// </summary>
    public static void VehicleAccessGrpCameraTZ_DeleteVehicleAccessGrpCameraTZ(VehicleAccessGrpCameraTZInfo tz)
    {
      frmServerRequest request = new frmServerRequest();
      request.dlgRequest = delegate
      {
                PoolingServiceHandling.Instance._service.DeleteVehicleAccessGrpCameraTZByTz(tz);
        return null;
      };
      using (request)
      {
        ShowOwnedDialog(request);
      }
    }

    #endregion VehicleAccessGrpCameraTZ


    #region AccReaderTZ

    /// <summary>
    /// Single insert that returns the server's Int32 result; the mass variant below returns an
    /// array instead.
    /// </summary>
    public static Int32 AccReaderTZ_InsertAccReaderTZ(AccReaderTZInfo info)
    {
      frmServerRequest request = new frmServerRequest();
      request.dlgRequest = delegate
      {
                return PoolingServiceHandling.Instance._service.InsertAccReaderTZ(info);
      };
      using (request)
      {
        ShowOwnedDialog(request);
        return (Int32)request.objResult;
      }
    }

    /// <summary>
    /// Inserts all of infos in one server call and returns the server's array, with null passed
    /// through unchanged.
    /// </summary>
    public static AccReaderTZInfo[] AccReaderTZ_InsertMassAccReaderTZ(AccReaderTZInfo[] infos)
    {
      frmServerRequest request = new frmServerRequest();
      request.dlgRequest = delegate
      {
                return PoolingServiceHandling.Instance._service.InsertMassAccReaderTZ(infos);
      };
      using (request)
      {
        ShowOwnedDialog(request);
        return (AccReaderTZInfo[])request.objResult;
      }
    }

    /// <summary>
    /// Single update; the closure returns null and objResult is not read.
    /// </summary>
    public static void AccReaderTZ_UpdateAccReaderTZ(AccReaderTZInfo info)
    {
      frmServerRequest request = new frmServerRequest();
      request.dlgRequest = delegate
      {
                PoolingServiceHandling.Instance._service.UpdateAccReaderTZ(info);
        return null;
      };
      using (request)
      {
        ShowOwnedDialog(request);
      }
    }

    /// <summary>
    /// Deletes one record by handing the whole AccReaderTZInfo to DeleteAccReaderTZByTZ.
    /// </summary>
    public static void AccReaderTZ_DeleteAccReaderTZ(AccReaderTZInfo info)
    {
      frmServerRequest request = new frmServerRequest();
      request.dlgRequest = delegate
      {
                PoolingServiceHandling.Instance._service.DeleteAccReaderTZByTZ(info);
        return null;
      };
      using (request)
      {
        ShowOwnedDialog(request);
      }
    }

    /// <summary>
    /// Deletes several records in one server call and one dialog, instead of opening one form per
    /// record through AccReaderTZ_DeleteAccReaderTZ.
    /// </summary>
    public static void AccReaderTZ_DeleteMassAccReaderTZ(AccReaderTZInfo[] artz)
    {
      frmServerRequest request = new frmServerRequest();
      request.dlgRequest = delegate
      {
                PoolingServiceHandling.Instance._service.DeleteMassAccReaderTZ(artz);
        return null;
      };
      using (request)
      {
        ShowOwnedDialog(request);
      }
    }

    /// <summary>
    /// Mass update: one closure sends the whole artz array, and nothing is returned.
    /// </summary>
    public static void AccReaderTZ_UpdateMassAccReaderTZ(AccReaderTZInfo[] artz)
    {
      frmServerRequest request = new frmServerRequest();
      request.dlgRequest = delegate
      {
                PoolingServiceHandling.Instance._service.UpdateMassAccReaderTZ(artz);
                return null;
      };
      using (request)
      {
        ShowOwnedDialog(request);
      }
    }
    /// <summary>
    /// Fetches the reader time zones for the given id through the service method of the same
    /// spelling.
    /// </summary>
    public static AccReaderTZInfo[] AccReaderTZ_GetReadresTZByAcc(int id)
    {
      frmServerRequest request = new frmServerRequest();
      request.dlgRequest = delegate
      {
                return PoolingServiceHandling.Instance._service.GetReadresTZByAcc(id);
      };
      using (request)
      {
        ShowOwnedDialog(request);
        return (AccReaderTZInfo[])request.objResult;
      }
    }
    #endregion AccReaderTZ



    #region AreaRead

    /// <summary>
    /// Returns the server's Boolean answer for the given reader record; it is unboxed after the
    /// dialog, so null would throw.
    /// </summary>
    public static Boolean AreaRead_IsMoveToAvaiable(AccAreaReaderInfo info)
    {
      frmServerRequest request = new frmServerRequest();
      request.dlgRequest = delegate
      {
                return PoolingServiceHandling.Instance._service.IsMoveToAvaiable(info);

      };
      using (request)
      {
        ShowOwnedDialog(request);
        return (Boolean)request.objResult;
      }
    }
    /// <summary>
    /// The closure captures both lvl and area and passes them in that order; swapping the arguments
    /// would query with the values reversed.
    /// </summary>
    public static AccAreaReaderInfo[] AreaRead_GetAvailableEnterByLevel(int lvl, int area)
    {
      frmServerRequest request = new frmServerRequest();
      request.dlgRequest = delegate
      {
                return PoolingServiceHandling.Instance._service.GetAvailableEnterByLevel(lvl, area);

      };
      using (request)
      {
        ShowOwnedDialog(request);
        return (AccAreaReaderInfo[])request.objResult;
      }
    }
    /// <summary>
    /// Same argument order as the enter query, answered by GetAvailableExitByLevel.
    /// </summary>
    public static AccAreaReaderInfo[] AreaRead_GetAvailableExitByLevel(int lvl, int area)
    {
      frmServerRequest request = new frmServerRequest();
      request.dlgRequest = delegate
      {

                return PoolingServiceHandling.Instance._service.GetAvailableExitByLevel(lvl, area);
      };
      using (request)
      {
        ShowOwnedDialog(request);
        return (AccAreaReaderInfo[])request.objResult;
      }
    }
    /// <summary>
    /// The server returns a jagged array. The cast to AccAreaReaderInfo[][] succeeds only if the
    /// runtime object is an array whose elements are AccAreaReaderInfo arrays.
    /// </summary>
    public static AccAreaReaderInfo[][] AreaRead_GetAvailableEnterAndExitByLevel(int lvl, int area)
    {
      frmServerRequest request = new frmServerRequest();
      request.dlgRequest = delegate
      {
                return PoolingServiceHandling.Instance._service.GetAvailableEnterAndExitByLevel(lvl, area);
      };
      using (request)
      {
        ShowOwnedDialog(request);
        return (AccAreaReaderInfo[][])request.objResult;
      }
    }
    /// <summary>
    /// Same jagged-array cast as AreaRead_GetAvailableEnterAndExitByLevel, routed to
    /// GetEnterAndExitByLevel.
    /// </summary>
    public static AccAreaReaderInfo[][] AreaRead_GetEnterAndExitByLevel(int lvl, int area)
    {
      frmServerRequest request = new frmServerRequest();
      request.dlgRequest = delegate
      {
                return PoolingServiceHandling.Instance._service.GetEnterAndExitByLevel(lvl, area);
      };
      using (request)
      {
        ShowOwnedDialog(request);
        return (AccAreaReaderInfo[][])request.objResult;
      }
    }
    /// <summary>
    /// Array lookup keyed only by area; no level is passed.
    /// </summary>
    public static AccAreaReaderInfo[] AreaRead_GetSelectedEnterByAreaId(int area)
    {
      frmServerRequest request = new frmServerRequest();
      request.dlgRequest = delegate
      {

                return PoolingServiceHandling.Instance._service.GetSelectedEnterByAreaId(area);

      };
      using (request)
      {
        ShowOwnedDialog(request);
        return (AccAreaReaderInfo[])request.objResult;
      }
    }
    /// <summary>
    /// Counterpart of AreaRead_GetSelectedEnterByAreaId, calling GetSelectedExitByAreaId with the
    /// same single key.
    /// </summary>
    public static AccAreaReaderInfo[] AreaRead_GetSelectedExitByAreaId(int area)
    {
      frmServerRequest request = new frmServerRequest();
      request.dlgRequest = delegate
      {
                return PoolingServiceHandling.Instance._service.GetSelectedExitByAreaId(area);

      };
      using (request)
      {
        ShowOwnedDialog(request);
        return (AccAreaReaderInfo[])request.objResult;
      }
    }
    /// <summary>
    /// Inserts the reader array for the given id in a single call; nothing comes back.
    /// </summary>
    public static void AreaRead_InsertAreaReaders(AccAreaReaderInfo[] arr, int id)
    {
      frmServerRequest request = new frmServerRequest();
      request.dlgRequest = delegate
      {
                PoolingServiceHandling.Instance._service.InsertAreaReaders(arr, id);
        return null;
      };
      using (request)
      {
        ShowOwnedDialog(request);
      }
    }
    /// <summary>
    /// Removes reader assignments by area id in one call, with no result read.
    /// </summary>
    public static void AreaRead_DeleteAreaReaderByAreaID(int id)
    {
      frmServerRequest request = new frmServerRequest();
      request.dlgRequest = delegate
      {
                PoolingServiceHandling.Instance._service.DeleteAreaReaderByAreaID(id);
        return null;
      };
      using (request)
      {
        ShowOwnedDialog(request);
      }
    }
    /// <summary>
    /// Returns the reader records for the area id, as an array that may be null if the server
    /// returns null.
    /// </summary>
    public static AccAreaReaderInfo[] AreaRead_GetAreaReaderByIdAccessArea(int area)
    {
      frmServerRequest request = new frmServerRequest();
      request.dlgRequest = delegate
      {
                return PoolingServiceHandling.Instance._service.GetAreaReaderByIdAccessArea(area);
      };
      using (request)
      {
        ShowOwnedDialog(request);
        return (AccAreaReaderInfo[])request.objResult;
      }
    }
    /// <summary>
    /// Any walk over areas happens on the server; the client receives the single flat
    /// AccAreaReaderInfo array it returns.
    /// </summary>
    public static AccAreaReaderInfo[] AreaRead_GetAreaReaderReqursiveByAreaID(int area)
    {
      frmServerRequest request = new frmServerRequest();
      request.dlgRequest = delegate
      {
                return PoolingServiceHandling.Instance._service.GetAreaReaderReqursiveByAreaID(area);
      };
      using (request)
      {
        ShowOwnedDialog(request);
        return (AccAreaReaderInfo[])request.objResult;
      }
    }

    #endregion AreaRead

    #region Timezone

    /// <summary>
    /// The only time-zone call in this class. It returns the server's array, with null passed
    /// through unchanged.
    /// </summary>
    public static TimezoneInfo[] Timezone_GetTimezones()
    {
      frmServerRequest request = new frmServerRequest();
      request.dlgRequest = delegate
      {
                return PoolingServiceHandling.Instance._service.GetTimezones();
      };
      using (request)
      {
        ShowOwnedDialog(request);
        return (TimezoneInfo[])request.objResult;
      }
    }

    #endregion Timezone
  }
}
