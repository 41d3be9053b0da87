/*
 * Static wrappers that pass employee, user-field, event-filter, event, global-ap,
 * events-notification and holiday requests to
 * ServiceConsumptionObject.PoolingServiceHandling.Instance._service, each through a
 * frmServerRequest form. Every wrapper follows the same order: create a form in a using block,
 * store an anonymous delegate that makes one service call in dlgRequest, pass the form to
 * ShowOwnedDialog, then cast frmsr.objResult before the form is disposed. Calls with no server
 * result return null from the delegate, and their wrappers never read objResult. Only the six
 * event queries that pass 5000 catch exceptions; they log them and return null, while the other
 * wrappers have no catch of their own.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Brarenix.Musketeer.Shared.ACCSInterface;
using Brarenix.Musketeer.Shared.ACEntities;
using System.Data;
using Brarenix.Musketeer.Shared.RILShared;
using Brarenix.Musketeer.Shared.Utilities;

#endregion

namespace Brarenix.Musketeer.Client
{
    public sealed partial class frmServerRequest : LocalizableForm
    {
        #region public static

        #region IProtocol Members

        #region Employees
        /// <summary>
        /// Returns the client-side Employee type, unlike the EmployeeInfo arrays from the wrappers
        /// below; the request and result go through a new form for each call.
        /// </summary>
        public static Employee[] Employee_GetClientEmployees()
        {
            // The using block disposes the form on leaving, so objResult must be read inside it,
            // as the return statement below does.
            using (frmServerRequest frmsr = new frmServerRequest())
            {
                // The request is stored on the form before ShowOwnedDialog is called, so it is in
                // place when the form is shown.
                frmsr.dlgRequest =
                    delegate()
                    {
                        // The delegate reads the pooled service instance when it runs, not when it
                        // is created.
                        return ServiceConsumptionObject.PoolingServiceHandling.Instance._service.GetClientEmployees();
                    };

                ShowOwnedDialog(frmsr);

                // For an array type the cast passes a null objResult through as null; an object of
                // another type throws InvalidCastException.
                return (Employee[])frmsr.objResult;
            }
        }
        #region IEmployees Members

        /// <summary>
        /// Same pattern as above, but returns EmployeeInfo records from GetEmployees.
        /// </summary>
        public static EmployeeInfo[] Employees_GetEmployees()
        {
            using (frmServerRequest frmsr = new frmServerRequest())
            {
                frmsr.dlgRequest =
                    delegate()
                    {
                        // Takes no arguments, so nothing is captured from the caller.
                        return ServiceConsumptionObject.PoolingServiceHandling.Instance._service.GetEmployees();
                    };

                frmServerRequest.ShowOwnedDialog(frmsr);

                // Callers should allow for a null array, because the cast does not reject null.
                return (EmployeeInfo[])frmsr.objResult;
            }
        }

        /// <summary>
        /// Shares its shape and result type with Employees_GetEmployees; only the service method
        /// called differs.
        /// </summary>
        public static EmployeeInfo[] Employees_GetEmployeesColor()
        {
            using (frmServerRequest frmsr = new frmServerRequest())
            {
                frmsr.dlgRequest =
                    delegate()
                    {
                        return ServiceConsumptionObject.PoolingServiceHandling.Instance._service.GetEmployeesColor();
                    };

                frmServerRequest.ShowOwnedDialog(frmsr);

                return (EmployeeInfo[])frmsr.objResult;
            }
        }

        /// <summary>
        /// Delete with no result; the caller learns of failure only through an exception, if one
        /// reaches it.
        /// </summary>
        public static void Employees_DeleteEmployee(int id)
        {
            using (frmServerRequest frmsr = new frmServerRequest())
            {
                frmsr.dlgRequest =
                    delegate()
                    {
                        // The id parameter is captured by the anonymous delegate, so the call uses
                        // the value held when the delegate runs.
                        ServiceConsumptionObject.PoolingServiceHandling.Instance._service.DeleteEmployee(id);
                        // The delegate must return a value, so a void service call returns null,
                        // and this wrapper never reads objResult.
                        return null;
                    };

                ShowOwnedDialog(frmsr);
            }
        }

        /// <summary>
        /// Returns the server's bool from ExportPhotos.
        /// </summary>
        public static bool Employees_ExportPhotos()
        {
            using (frmServerRequest frmsr = new frmServerRequest())
            {
                frmsr.dlgRequest =
                    delegate()
                    {
                        return ServiceConsumptionObject.PoolingServiceHandling.Instance._service.ExportPhotos();
                    };

                ShowOwnedDialog(frmsr);

                // Unboxing to bool throws NullReferenceException if objResult is null, not false.
                return (bool)frmsr.objResult;
            }
        }

        /// <summary>
        /// Looks up a single EmployeeInfo by the given pin string.
        /// </summary>
        public static EmployeeInfo Employees_GetEmployeeByPIN(string pin)
        {
            using (frmServerRequest frmsr = new frmServerRequest())
            {
                frmsr.dlgRequest =
                    delegate()
                    {
                        // pin is passed on unchanged; the wrapper does no check for null or empty
                        // input.
                        return ServiceConsumptionObject.PoolingServiceHandling.Instance._service.GetEmployeeByPIN(pin);
                    };

                ShowOwnedDialog(frmsr);

                // A null result casts to null, so an unmatched pin can reach the caller as null if
                // the server returns none.
                return (EmployeeInfo)frmsr.objResult;
            }
        }

        /// <summary>
        /// Fetches a picture as raw bytes for one employee id.
        /// </summary>
        public static byte[] Employees_GetEmployeePictureByID(int id)
        {
            using (frmServerRequest frmsr = new frmServerRequest())
            {
                frmsr.dlgRequest =
                    delegate()
                    {
                        return ServiceConsumptionObject.PoolingServiceHandling.Instance._service.GetEmployeePictureByID(id);
                    };

                ShowOwnedDialog(frmsr);

                // The byte array is returned as received; a null result stays null.
                return (byte[])frmsr.objResult;
            }
        }

        /// <summary>
        /// Sends the whole usIds array in one request and returns the server's bool.
        /// </summary>
        public static bool Employees_UsersWithPhotoValidation(int[] usIds)
        {
            using (frmServerRequest frmsr = new frmServerRequest())
            {
                frmsr.dlgRequest =
                    delegate()
                    {
                        // The array reference is captured, so changes made to it before the
                        // delegate runs would be sent.
                        return ServiceConsumptionObject.PoolingServiceHandling.Instance._service.UsersWithPhotoValidation(usIds);
                    };

                ShowOwnedDialog(frmsr);

                // Like the other bool wrappers, a null objResult throws on unboxing here.
                return (bool)frmsr.objResult;
            }
        }
        /// <summary>
        /// Returns the client Employee type for one department, calling the service's
        /// GetClientEmployeeByDep.
        /// </summary>
        public static Employee[] Employees_GetEmployeesClientByDep(int dep)
        {
            using (frmServerRequest frmsr = new frmServerRequest())
            {
                frmsr.dlgRequest =
                    delegate()
                    {
                        // The service method name is singular while the wrapper's is plural; both
                        // return an Employee array here.
                        return ServiceConsumptionObject.PoolingServiceHandling.Instance._service.GetClientEmployeeByDep(dep);
                    };

                ShowOwnedDialog(frmsr);

                return (Employee[])frmsr.objResult;
            }
        }
        /// <summary>
        /// Department query that returns EmployeeInfo rather than Employee, unlike
        /// Employees_GetEmployeesClientByDep.
        /// </summary>
        public static EmployeeInfo[] Employees_GetEmployeesByDep(int dep)
        {
            using (frmServerRequest frmsr = new frmServerRequest())
            {
                frmsr.dlgRequest =
                    delegate()
                    {
                        return ServiceConsumptionObject.PoolingServiceHandling.Instance._service.GetEmployeesByDep(dep);
                    };

                // Shown the same way as the other wrappers; the result is read only after
                // ShowOwnedDialog returns.
                ShowOwnedDialog(frmsr);

                return (EmployeeInfo[])frmsr.objResult;
            }
        }
        /// <summary>
        /// Returns a single int from the server for the group, not a list of employees.
        /// </summary>
        public static int Employees_GetEmployeesByAccessGroup(int grp)
        {
            using (frmServerRequest frmsr = new frmServerRequest())
            {
                frmsr.dlgRequest =
                    delegate()
                    {
                        return ServiceConsumptionObject.PoolingServiceHandling.Instance._service.GetEmployeesByAccessGroup(grp);
                    };

                ShowOwnedDialog(frmsr);

                // Unboxing requires objResult to hold a boxed int; a null or another numeric type
                // throws.
                return (int)frmsr.objResult;
            }
        }
        /// <summary>
        /// Same int-returning shape as the access-group query, for the car parking group.
        /// </summary>
        public static int Employees_GetEmployeesByCarParkingGroup(int grp)
        {
            using (frmServerRequest frmsr = new frmServerRequest())
            {
                frmsr.dlgRequest =
                    delegate()
                    {
                        return ServiceConsumptionObject.PoolingServiceHandling.Instance._service.GetEmployeesByCarParkingGroup(grp);
                    };

                ShowOwnedDialog(frmsr);

                return (int)frmsr.objResult;
            }
        }
        /// <summary>
        /// Same int-returning shape, for the card-and-card group.
        /// </summary>
        public static int Employees_GetEmployeesByCardAndCardGroup(int grp)
        {
            using (frmServerRequest frmsr = new frmServerRequest())
            {
                frmsr.dlgRequest =
                    delegate()
                    {
                        return ServiceConsumptionObject.PoolingServiceHandling.Instance._service.GetEmployeesByCardAndCardGroup(grp);
                    };

                ShowOwnedDialog(frmsr);
                // As with the other int wrappers, an empty objResult throws rather than giving 0.
                return (int)frmsr.objResult;
            }
        }

        /// <summary>
        /// Forwards all twelve filter values to GetEmployeesByFilter in the same order; the wrapper
        /// itself does no filtering or checks.
        /// </summary>
        public static EmployeeInfo[] Employees_GetEmployeesByFilter(string first, string last, int user, ulong card, string pin, int accgrp, int rdr, bool and, string iden, int cardandcard, int carpark, eUserFilter UserFilter)
        {
            using (frmServerRequest frmsr = new frmServerRequest())
            {
                frmsr.dlgRequest =
                    delegate()
                    {
                        // Every argument, including the ulong card and the eUserFilter value, is
                        // captured and sent as given.
                        return ServiceConsumptionObject.PoolingServiceHandling.Instance._service.GetEmployeesByFilter(first, last, user, card, pin, accgrp, rdr, and, iden, cardandcard, carpark, UserFilter);
                    };

                ShowOwnedDialog(frmsr);

                // The filtered EmployeeInfo array is returned as the server gave it.
                return (EmployeeInfo[])frmsr.objResult;
            }
        }



        /// <summary>
        /// Returns a DataSet for export; no rows are shaped or checked on the client here.
        /// </summary>
        public static DataSet Employees_GetEmployeesDSForExport()
        {
            using (frmServerRequest frmsr = new frmServerRequest())
            {
                frmsr.dlgRequest =
                    delegate()
                    {
                        return ServiceConsumptionObject.PoolingServiceHandling.Instance._service.GetEmployeesDSForExport();
                    };

                ShowOwnedDialog(frmsr);

                // DataSet is a reference type, so a null result passes through the cast.
                return (DataSet)frmsr.objResult;
            }

        }

        /// <summary>
        /// Returns an int from GetFreeEmpCompany; Employees_GetFreeEmpCompanySecond below calls a
        /// separate service method.
        /// </summary>
        public static int Employees_GetFreeEmpCompany()
        {
            using (frmServerRequest frmsr = new frmServerRequest())
            {
                frmsr.dlgRequest =
                    delegate()
                    {
                        return ServiceConsumptionObject.PoolingServiceHandling.Instance._service.GetFreeEmpCompany();
                    };

                ShowOwnedDialog(frmsr);

                return (int)frmsr.objResult;
            }
        }

        /// <summary>
        /// Same shape as Employees_GetFreeEmpCompany, calling GetFreeEmpCompanySecond.
        /// </summary>
        public static int Employees_GetFreeEmpCompanySecond()
        {
            using (frmServerRequest frmsr = new frmServerRequest())
            {
                frmsr.dlgRequest =
                    delegate()
                    {
                        return ServiceConsumptionObject.PoolingServiceHandling.Instance._service.GetFreeEmpCompanySecond();
                    };

                ShowOwnedDialog(frmsr);

                return (int)frmsr.objResult;
            }
        }

        /// <summary>
        /// One of several wrappers that share the service's GetFreeID and tell it apart by a
        /// LastInterfaces value.
        /// </summary>
        public static int Employees_GetFreeID()
        {
            using (frmServerRequest frmsr = new frmServerRequest())
            {
                frmsr.dlgRequest =
                    delegate()
                    {
                        // LastInterfaces.UsersInfo picks the user table; GlobalAp_GetFreeID and
                        // Holiday_GetFreeID pass GlobalAp and Holiday to the same call.
                        return ServiceConsumptionObject.PoolingServiceHandling.Instance._service.GetFreeID(LastInterfaces.UsersInfo);
                    };

                ShowOwnedDialog(frmsr);

                return (int)frmsr.objResult;
            }
        }

        /// <summary>
        /// Sends five lists in one import call; the lists go to the server as they are.
        /// </summary>
        public static bool Employees_ImportEmloyees(List<EmployeeInfo> lstEmployees, List<DepartmentInfo> lstDepartments, List<AccGrpInfo> lstAccessGroups, List<CardInfo> lstCardInfo, List<UserCardAndCardGroupInfo> lstCardCard)
        {
            using (frmServerRequest frmsr = new frmServerRequest())
            {
                frmsr.dlgRequest =
                    delegate()
                    {
                        // The server's import returns nothing; a failed import throws to the
                        // caller, so an ended call is a done import.
                        ServiceConsumptionObject.PoolingServiceHandling.Instance._service.ImportEmloyees(lstEmployees, lstDepartments, lstAccessGroups, lstCardInfo, lstCardCard);
                        // Returns a constant true, since the service call gives no result of its
                        // own.
                        return true;
                    };

                ShowOwnedDialog(frmsr);
                // The unboxing needs objResult to hold the delegate's true; a null here throws.
                return (bool)frmsr.objResult;
            }
        }

        /// <summary>
        /// Inserts one employee and returns the int that the server's InsertEmployee gives back.
        /// </summary>
        public static int Employees_InsertEmployee(EmployeeInfo info)
        {
            using (frmServerRequest frmsr = new frmServerRequest())
            {
                frmsr.dlgRequest =
                    delegate()
                    {
                        return ServiceConsumptionObject.PoolingServiceHandling.Instance._service.InsertEmployee(info);
                    };

                ShowOwnedDialog(frmsr);
                // Unboxes the server's int; a null result throws rather than yielding 0.
                return (int)frmsr.objResult;
            }
        }

        /// <summary>
        /// Update with no result; the delegate returns null and objResult is not read.
        /// </summary>
        public static void Employees_UpdateEmployee(EmployeeInfo info)
        {
            using (frmServerRequest frmsr = new frmServerRequest())
            {
                frmsr.dlgRequest =
                    delegate()
                    {
                        ServiceConsumptionObject.PoolingServiceHandling.Instance._service.UpdateEmployee(info);
                        return null;
                    };

                ShowOwnedDialog(frmsr);
            }
        }

        /// <summary>
        /// Sends the id and the picture bytes together; pic is passed as given, null included.
        /// </summary>
        public static void Employees_UpdateEmployeePictureById(int id, byte[] pic)
        {
            using (frmServerRequest frmsr = new frmServerRequest())
            {
                frmsr.dlgRequest =
                    delegate()
                    {
                        ServiceConsumptionObject.PoolingServiceHandling.Instance._service.UpdateEmployeePictureById(id,pic);
                        // Void call, so null is returned only to fit the delegate's return value.
                        return null;
                    };

                ShowOwnedDialog(frmsr);
            }
        }


        #endregion
        #endregion

        #region IEmployeeUserField Members
        /// <summary>
        /// Gets the user fields for one employee id as an EmployeeUserFieldInfo array.
        /// </summary>
        public static EmployeeUserFieldInfo[] EmployeeUserField_GetEmployeeUserFieldByUserId(int id)
        {
            using (frmServerRequest frmsr = new frmServerRequest())
            {
                frmsr.dlgRequest =
                    delegate()
                    {
                        return ServiceConsumptionObject.PoolingServiceHandling.Instance._service.GetEmployeeUserFieldByUserId(id);
                    };

                ShowOwnedDialog(frmsr);
                return (EmployeeUserFieldInfo[])frmsr.objResult;
            }
        }

        /// <summary>
        /// Inserts an array of user fields and returns the array the server sends back, which may
        /// differ from the input.
        /// </summary>
        public static EmployeeUserFieldInfo[] EmployeeUserField_InsertEmployeeUserFields(EmployeeUserFieldInfo[] infos)
        {
            using (frmServerRequest frmsr = new frmServerRequest())
            {
                frmsr.dlgRequest =
                    delegate()
                    {
                        // The infos array is captured by reference and sent in one call.
                        return ServiceConsumptionObject.PoolingServiceHandling.Instance._service.InsertEmployeeUserFields(infos);
                    };

                ShowOwnedDialog(frmsr);

                return (EmployeeUserFieldInfo[])frmsr.objResult;
            }


        }

        #endregion

        #region IEventFilter Members
        /// <summary>
        /// Event filters are fetched per PC name, which is passed through unchanged.
        /// </summary>
        public static EventFilterInfo[] EventFilter_GetEventFilters(string pcname)
        {
            using (frmServerRequest frmsr = new frmServerRequest())
            {
                frmsr.dlgRequest =
                    delegate()
                    {
                        return ServiceConsumptionObject.PoolingServiceHandling.Instance._service.GetEventFilters(pcname);
                    };

                ShowOwnedDialog(frmsr);
                return (EventFilterInfo[])frmsr.objResult;
            }
        }

        /// <summary>
        /// Inserts one event filter; no result comes back.
        /// </summary>
        public static void EventFilter_InsertEventFilter(EventFilterInfo info)
        {
            using (frmServerRequest frmsr = new frmServerRequest())
            {
                frmsr.dlgRequest =
                    delegate()
                    {
                        ServiceConsumptionObject.PoolingServiceHandling.Instance._service.InsertEventFilter(info);
                        return null;
                    };

                ShowOwnedDialog(frmsr);
            }

        }


        /// <summary>
        /// Deletion is keyed by both idpnl and pcname, passed in that order.
        /// </summary>
        public static void EventFilter_DeleteEventFilter(int idpnl, string pcname)
        {
            using (frmServerRequest frmsr = new frmServerRequest())
            {
                frmsr.dlgRequest =
                    delegate()
                    {
                        ServiceConsumptionObject.PoolingServiceHandling.Instance._service.DeleteEventFilter(idpnl, pcname);
                        return null;
                    };

                ShowOwnedDialog(frmsr);
            }
        }
        #endregion

        #region IEvent Members

        /// <summary>
        /// This method is used when a user click on set\clear visiot time
        /// or when we want to delete event back to normal.
        /// </summary>
        public static void Events_UpdateEventAlarm(EventPanelInfo eventPanel)
        {
            // Void wrapper; no catch here, unlike the event queries below.
            using (frmServerRequest frmsr = new frmServerRequest())
            {
                frmsr.dlgRequest =
                    delegate()
                    {
                        ServiceConsumptionObject.PoolingServiceHandling.Instance._service.UpdateEventAlarm(eventPanel);
                        return null;
                    };

                ShowOwnedDialog(frmsr);
            }
        }

        /// <summary>
        /// All Events, Gets all events Between
        /// </summary>
        public static EventPanelInfo[] Events_GetEventsAll(DateTime dfrom, DateTime dto)
        {
            // The try covers the whole using block, so failures from the form, the dialog or the
            // cast all end in the catch.
            try
            {
                using (frmServerRequest frmsr = new frmServerRequest())
                {
                    frmsr.dlgRequest =
                        delegate()
                        {
                            // The same constant 5000 is passed as the third argument in each
                            // date-range event query in this file.
                            return ServiceConsumptionObject.PoolingServiceHandling.Instance._service.GetEventsAll(dfrom, dto, 5000); ;
                        };

                    ShowOwnedDialog(frmsr);
                    // A result of the wrong type throws here and is caught below, so it also ends
                    // as null.
                    return (EventPanelInfo[])frmsr.objResult;
                }
            }
            catch (Exception ex)
            {
                // ErrorLog is called on the exception before returning, so the failure is logged
                // rather than rethrown.
                ex.ErrorLog();
                // Callers cannot tell a failure from a null result the server returned, since both
                // reach them as null.
                return null;
            }
            
        }

        /// <summary>
        /// Access Events, Gets all events Between
        /// </summary>
        public static EventPanelInfo[] Events_GetEventsAccess(DateTime dfrom, DateTime dto)
        {
            // Same try/catch shape as Events_GetEventsAll, calling GetEventsAccess.
            try
            {
                using (frmServerRequest frmsr = new frmServerRequest())
                {
                    frmsr.dlgRequest =
                        delegate()
                        {
                            // dfrom and dto are forwarded as given; the wrapper does not check
                            // that dfrom comes before dto.
                            return ServiceConsumptionObject.PoolingServiceHandling.Instance._service.GetEventsAccess(dfrom, dto, 5000); ;
                        };

                    ShowOwnedDialog(frmsr);
                    return (EventPanelInfo[])frmsr.objResult;
                }
            }
            catch (Exception ex)
            {
                // Logs and swallows, returning null like the other event queries.
                ex.ErrorLog();
                return null;
            }
        }

        /// <summary>
        /// Archive Events, Gets all events Between
        /// </summary>
        public static EventPanelInfo[] Events_GetEventsArchive(DateTime dfrom, DateTime dto)
        {
            // Same shape, calling GetEventsArchive.
            try
            {

                using (frmServerRequest frmsr = new frmServerRequest())
                {
                    frmsr.dlgRequest =
                        delegate()
                        {
                            return ServiceConsumptionObject.PoolingServiceHandling.Instance._service.GetEventsArchive(dfrom, dto, 5000); ;
                        };

                    ShowOwnedDialog(frmsr);
                    return (EventPanelInfo[])frmsr.objResult;
                }
            }
            catch (Exception ex)
            {
                // Failures are logged, and the caller gets null in place of an array.
                ex.ErrorLog();
                return null;
            }
        }

        /// <summary>
        /// Camera Events, Gets all events Between
        /// </summary>
        public static EventPanelInfo[] Events_GetEventsCameras(DateTime dfrom, DateTime dto)
        {
            // Same shape, calling GetEventsCameras with the same date range and 5000.
            try
            {
                using (frmServerRequest frmsr = new frmServerRequest())
                {
                    frmsr.dlgRequest =
                        delegate()
                        {
                            return ServiceConsumptionObject.PoolingServiceHandling.Instance._service.GetEventsCameras(dfrom, dto, 5000); ;
                        };

                    ShowOwnedDialog(frmsr);
                    return (EventPanelInfo[])frmsr.objResult;
                }
            }
            catch (Exception ex)
            {
                // Logged and turned into null, as above.
                ex.ErrorLog();
                return null;
            }
        }

        /// <summary>
        /// Alarm Events, Gets all events Between
        /// </summary>
        public static EventPanelInfo[] Events_GetEventsAlarms(DateTime dfrom, DateTime dto)
        {
            // Same shape, calling GetEventsAlarms.
            try
            {

                using (frmServerRequest frmsr = new frmServerRequest())
                {
                    frmsr.dlgRequest =
                        delegate()
                        {
                            return ServiceConsumptionObject.PoolingServiceHandling.Instance._service.GetEventsAlarms(dfrom, dto, 5000); ;
                        };

                    ShowOwnedDialog(frmsr);
                    return (EventPanelInfo[])frmsr.objResult;
                }
            }
            catch (Exception ex)
            {
                // As in the other event queries, the exception does not reach the caller.
                ex.ErrorLog();
                return null;
            }
        }

        /// <summary>
        /// Void update for one event panel; it has no catch, so exceptions are not turned into null
        /// here.
        /// </summary>
        public static void Events_UpdateEventAntipass(EventPanelInfo eventPanel)
        {
            using (frmServerRequest frmsr = new frmServerRequest())
            {
                frmsr.dlgRequest =
                    delegate()
                    {
                        ServiceConsumptionObject.PoolingServiceHandling.Instance._service.UpdateEventAntipass(eventPanel);
                        return null;
                    };

                ShowOwnedDialog(frmsr);
            }
        }

        /// <summary>
        /// Passes the deletedate flag and the dto date to DeleteEvent; what the flag selects is
        /// left to the server.
        /// </summary>
        public static void Events_DeleteEvent(bool deletedate, DateTime dto)
        {
            using (frmServerRequest frmsr = new frmServerRequest())
            {
                frmsr.dlgRequest =
                    delegate()
                    {
                        ServiceConsumptionObject.PoolingServiceHandling.Instance._service.DeleteEvent(deletedate, dto);
                        return null;
                    };

                ShowOwnedDialog(frmsr);
            }
        }


        #endregion
        #endregion

        #region IGlobalAp Members

        /// <summary>
        /// Shares GetFreeID with the user and holiday wrappers, passing LastInterfaces.GlobalAp.
        /// </summary>
        public static int GlobalAp_GetFreeID()
        {
            using (frmServerRequest frmsr = new frmServerRequest())
            {
                frmsr.dlgRequest =
                    delegate()
                    {
                        return ServiceConsumptionObject.PoolingServiceHandling.Instance._service.GetFreeID(LastInterfaces.GlobalAp);
                    };

                ShowOwnedDialog(frmsr);

                return (int)frmsr.objResult;
            }

        }

        /// <summary>
        /// The GlobalApInfo parameter is named dep; it is forwarded to UpdateGlobalAp unchanged.
        /// </summary>
        public static void GlobalAp_UpdateGlobalAp(GlobalApInfo dep)
        {
            using (frmServerRequest frmsr = new frmServerRequest())
            {
                frmsr.dlgRequest =
                    delegate()
                    {
                        ServiceConsumptionObject.PoolingServiceHandling.Instance._service.UpdateGlobalAp(dep);
                        return null;
                    };

                ShowOwnedDialog(frmsr);
            }

        }

        /// <summary>
        /// Returns the int that InsertGlobalAp gives back; a null result throws on unboxing.
        /// </summary>
        public static int GlobalAp_InsertGlobalAp(GlobalApInfo dep)
        {
            using (frmServerRequest frmsr = new frmServerRequest())
            {
                frmsr.dlgRequest =
                    delegate()
                    {
                        return ServiceConsumptionObject.PoolingServiceHandling.Instance._service.InsertGlobalAp(dep);
                    };


                ShowOwnedDialog(frmsr);

                return (int)frmsr.objResult;
            }

        }

        /// <summary>
        /// Deletes by id; the delegate returns null, as in the other void wrappers.
        /// </summary>
        public static void GlobalAp_DeleteGlobalAp(int id)
        {
            using (frmServerRequest frmsr = new frmServerRequest())
            {
                frmsr.dlgRequest =
                    delegate()
                    {
                        ServiceConsumptionObject.PoolingServiceHandling.Instance._service.DeleteGlobalAp(id);
                        return null;
                    };

                ShowOwnedDialog(frmsr);
            }
        }

        /// <summary>
        /// Returns AccAreaInfo records from GetAvailbleAccessArea, using the method name as it
        /// stands.
        /// </summary>
        public static AccAreaInfo[] GlobalAp_GetAvailbleAccessArea()
        {
            using (frmServerRequest frmsr = new frmServerRequest())
            {
                frmsr.dlgRequest =
                    delegate()
                    {
                        return ServiceConsumptionObject.PoolingServiceHandling.Instance._service.GetAvailbleAccessArea();
                    };

                ShowOwnedDialog(frmsr);

                return (AccAreaInfo[])frmsr.objResult;
            }
        }

        /// <summary>
        /// Returns every GlobalApInfo the server gives, with no filtering on the client.
        /// </summary>
        public static GlobalApInfo[] GlobalAp_GetGlobalAp()
        {
            using (frmServerRequest frmsr = new frmServerRequest())
            {
                frmsr.dlgRequest =
                    delegate()
                    {
                        return ServiceConsumptionObject.PoolingServiceHandling.Instance._service.GetGlobalAp();
                    };

                ShowOwnedDialog(frmsr);

                return (GlobalApInfo[])frmsr.objResult;
            }
        }

        /// <summary>
        /// Single-record lookup; a null result passes the reference cast through as null.
        /// </summary>
        public static GlobalApInfo GlobalAp_GetGlobalApByID(int id)
        {
            using (frmServerRequest frmsr = new frmServerRequest())
            {
                frmsr.dlgRequest =
                    delegate()
                    {
                        return ServiceConsumptionObject.PoolingServiceHandling.Instance._service.GetGlobalApByID(id);
                    };

                ShowOwnedDialog(frmsr);

                return (GlobalApInfo)frmsr.objResult;
            }
        }

        #endregion       

        #region IEventsNotification Members

        /// <summary>
        /// Returns one EventsNotificationInfo, not an array.
        /// </summary>
        public static EventsNotificationInfo EventsNotification_GetEventsNotifcation()
        {
            using (frmServerRequest frmsr = new frmServerRequest())
            {
                frmsr.dlgRequest =
                    delegate()
                    {
                        return ServiceConsumptionObject.PoolingServiceHandling.Instance._service.GetEventsNotifcation();
                    };

                ShowOwnedDialog(frmsr);
                return (EventsNotificationInfo)frmsr.objResult;
            }
        }

        /// <summary>
        /// Inserts the notification; no result is read.
        /// </summary>
        public static void EventsNotification_InsertEventsNotifcation(EventsNotificationInfo notification)
        {
            using (frmServerRequest frmsr = new frmServerRequest())
            {
                frmsr.dlgRequest =
                    delegate()
                    {
                        ServiceConsumptionObject.PoolingServiceHandling.Instance._service.InsertEventsNotifcation(notification);
                        return null;
                    };

                ShowOwnedDialog(frmsr);
            }
        }

        /// <summary>
        /// Takes no key, so it calls DeleteEventsNotifcation with no arguments.
        /// </summary>
        public static void EventsNotification_DeleteEventsNotifcation()
        {
            using (frmServerRequest frmsr = new frmServerRequest())
            {
                frmsr.dlgRequest =
                    delegate()
                    {
                        ServiceConsumptionObject.PoolingServiceHandling.Instance._service.DeleteEventsNotifcation();
                        return null;
                    };

                ShowOwnedDialog(frmsr);
            }
        }

        #endregion

        #region IEvent Members

        /// <summary>
        /// Per-user access events; like the date-range queries, it passes 5000 and catches, logs
        /// and returns null.
        /// </summary>
        public static EventPanelInfo[] Events_GetEventsAccessByUserID(int id)
        {
            try
            {
                using (frmServerRequest frmsr = new frmServerRequest())
                {
                    frmsr.dlgRequest =
                        delegate()
                        {
                            // The id is captured and sent with the constant 5000.
                            return ServiceConsumptionObject.PoolingServiceHandling.Instance._service.GetEventsAccessByUserID(id, 5000); ;
                        };

                    ShowOwnedDialog(frmsr);
                    return (EventPanelInfo[])frmsr.objResult;
                }
            }
            catch (Exception ex)
            {
                // The exception is logged, then null is returned in its place.
                ex.ErrorLog();
                return null;
            }
        }

        #endregion

        #region IHoliday Members

        /// <summary>
        /// Same GetFreeID call as above, with LastInterfaces.Holiday picking the holiday table.
        /// </summary>
        public static int Holiday_GetFreeID()
        {
            using (frmServerRequest frmsr = new frmServerRequest())
            {
                frmsr.dlgRequest =
                    delegate()
                    {
                        return ServiceConsumptionObject.PoolingServiceHandling.Instance._service.GetFreeID(LastInterfaces.Holiday);
                    };

                ShowOwnedDialog(frmsr);

                return (int)frmsr.objResult;
            }

        }

        /// <summary>
        /// Void update; the delegate returns null and objResult is not read.
        /// </summary>
        public static void Holiday_UpdateHoliday(HolidayInfo info)
        {
            using (frmServerRequest frmsr = new frmServerRequest())
            {
                frmsr.dlgRequest =
                    delegate()
                    {
                        ServiceConsumptionObject.PoolingServiceHandling.Instance._service.UpdateHoliday(info);
                        return null;
                    };

                ShowOwnedDialog(frmsr);
            }

        }

        /// <summary>
        /// This function is used to insert a holiday.
        /// </summary>
        public static int Holiday_InsertHoliday(HolidayInfo info)
        {
            // Returns the server's int from InsertHoliday; unboxing throws if objResult is null.
            using (frmServerRequest frmsr = new frmServerRequest())
            {
                frmsr.dlgRequest =
                    delegate()
                    {
                        return ServiceConsumptionObject.PoolingServiceHandling.Instance._service.InsertHoliday(info);
                    };


                ShowOwnedDialog(frmsr);

                return (int)frmsr.objResult;
            }

        }
        #endregion
        #endregion
    }
}
