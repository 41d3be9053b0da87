/*
 * Connects the guard screen to the client. GuardScreenHelper.ShowGuardScreen registers a toolbar,
 * an events provider and a localization provider with GuardScreenServicesProvider, then shows the
 * guard screen window modally. The events provider subscribes to MessageHandler when it is
 * constructed. It turns the first EventPanelInfo of each access event into a user DTO filled from
 * employee, time zone and output group lookups, and turns each system event into a connected or
 * disconnected status DTO. Both DTOs go to the AccessEvent and ConnectionEvent callbacks; while a
 * callback is null, its events are dropped. The localization provider maps fixed keys to resource
 * strings, read on each call.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Windows;
using System.Windows.Forms.Integration;
using Brarenix.GuardScreen;
using Brarenix.GuardScreen.View;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.RILShared;
using Brarenix.Musketeer.Shared.BrarenixSystemEventArgs;
using Brarenix.Musketeer.Shared.SharedResources.Resources;
using Brarenix.VMS.Wpf.Common;

namespace Brarenix.Musketeer.Client.GuardScreen
{
    public class GuardScreenToolbarService : IGuardScreenToolbarService
    {
        public void OpenDoor()
        {
            ManualOpenDoors.OpenDoors();
        }
    }

    public class GuradScreenEventsProvider : IGuradScreenEventsProvider, IDisposable
    {

        public Action<GuradScreenUserEventDTO> AccessEvent { get; set; }

        public Action<SystemStatusEventDTO> ConnectionEvent { get; set; }

        /// <summary>
        /// Subscribes to the MessageHandler singleton, which then holds this instance; Dispose must
        /// be called to detach it, or its handlers keep running for every later event.
        /// </summary>
        public GuradScreenEventsProvider()
        {
            MessageHandler.Instance.AccessEventReceived += AccessEventReceived;
            MessageHandler.Instance.SystemEventReceived += SystemEventReceived;
        }

        /// <summary>
        /// Fills the event fields first; employee fields are set only when the employee number
        /// resolves, so an unknown employee still yields a DTO carrying just date and descriptions.
        /// </summary>
        private GuradScreenUserEventDTO CreateGuradScreenEvent(EventPanelInfo info)
        {
            var result = new GuradScreenUserEventDTO();

            result.EventDetails = new GuradScreenEventDTO
            {
                Date = info.dtEventReal,
                Description = info.tDesc,
                EventDescription = EventPanelInfo.SetEventDescription(info.iEventType, info.iEventSubType, info.iEventSource)
            };

            EmployeeInfo employee = frmServerRequest.Employees_GetEmployeeByNumber(info.IdEmpNum, true);

            if (employee != null)
            {
                result.UserNumber = employee.ID;
                result.FirstName = employee.tFirstName;
                result.LastName = employee.tLastName;
                result.Department = employee.UserDepartment.tDesc;
                result.AccessGroup = employee.UserAccGrp.tDesc;
                // AccessGranted and AccessDenied come from the employee record's flags, not from
                // the type of this event.
                result.AccessGranted = employee.bMasterUser;
                result.AccessDenied = employee.bAccessDenied;
                result.Handicapped = employee.bHandicap;
                result.Extended = employee.bExtended;
                // A null picture leaves Pic at its DTO default.
                if (employee.imgBytes != null)
                {
                    result.Pic = employee.imgBytes;
                }

                // A time zone that is not found leaves Antipassback unset.
                var antipassbackTimeZone = frmServerRequest.TimeZone_GetTimezoneById(employee.iAntipassbackImmunity);
                if (antipassbackTimeZone != null)
                {
                    result.Antipassback = antipassbackTimeZone.tDesc;
                }

                // An ID of zero or less means no output group, and the lookup is skipped.
                if (employee.IdOutputsGroup > 0)
                {
                    var outputGroup = frmServerRequest.OutputGroup_GetOutputGroupsByID(employee.IdOutputsGroup);
                    if (outputGroup != null)
                    {
                        result.OutputGroup = outputGroup.tDesc;
                    }
                }

                // Covers both a skipped or failed lookup and a group with a blank description, so
                // the field shows the localized None text instead of being empty.
                if (string.IsNullOrWhiteSpace(result.OutputGroup))
                {
                    result.OutputGroup = Strings.strNone;
                }
            }

            return result;

        }

        private void AccessEventReceived(object sender, DeviceEventArgs e)
        {
            try
            {
                if (e != null && e.EntityArr != null)
                {
                    // Copying the delegate to a local means a Dispose that nulls AccessEvent
                    // between the check and the call cannot lead to invoking null.
                    var todo = AccessEvent;
                    if (todo != null)
                    {
                        // Only the first entity is examined; if it is not an EventPanelInfo or its
                        // employee number is zero or less, nothing is forwarded.
                        var info = e.EntityArr.FirstOrDefault() as EventPanelInfo;
                        if (info != null && info.IdEmpNum > 0)
                        {
                            var guiEvent = CreateGuradScreenEvent(info);
                            if (guiEvent != null)
                            {
                                todo(guiEvent);    
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions from the lookups or the callback are logged here instead of
                // propagating into MessageHandler's event raising.
                RILCommonDebug.ErrorLog(ex, true);
            }
            

        }

        private void SystemEventReceived(object sender, SystemEventArgs e)
        {
            try
            {
                var todo = ConnectionEvent;
                if (todo != null)
                {
                    var statusModel = new SystemStatusEventDTO();

                    // Connected stays false when the args or message are missing, so such events
                    // report Disconnected.
                    if (e != null && e.Message != null)
                    {
                        // Only a wStatusManual of exactly 255 counts as connected; 254 or 0, for
                        // example, gives Disconnected.
                        statusModel.Connected = e.Message.wStatusManual == 255;
                    }

                    statusModel.Status = statusModel.Connected ? Strings.strConnected : Strings.strDisconnected;

                    todo(statusModel);
                }
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex, true);
            }
            
        }

        private void SafeInvoke<T>(Action<T> todo, T value)
        {
            if (todo != null)
            {
                todo(value);
            }
        }

        /// <summary>
        /// Detaches both handlers and drops the callbacks, so neither side keeps the other
        /// reachable.
        /// </summary>
        public void Dispose()
        {
            MessageHandler.Instance.AccessEventReceived -= AccessEventReceived;
            MessageHandler.Instance.SystemEventReceived -= SystemEventReceived;
            AccessEvent = null;
            ConnectionEvent = null;
        }
    }

    public class GuradScreenLocalizationProvider : IGuradScreenLocalizationProvider
    {

        /// <summary>
        /// Stores getters rather than strings, so Localize reads the resource value at call time.
        /// </summary>
        private ConcurrentDictionary<string, Func<string>> localizedResourses =
            new ConcurrentDictionary<string, Func<string>>();

        public GuradScreenLocalizationProvider()
        {
            RegisterDefaultResources();
        }

        /// <summary>
        /// The indexer overwrites existing keys, so calling this again resets the defaults without
        /// throwing on duplicates.
        /// </summary>
        public void RegisterDefaultResources()
        {

            localizedResourses["FirstName"] = () => { return Strings.strFirstName; };
            localizedResourses["LastName"] = () => { return Strings.strLastName; };
            localizedResourses["Department"] = () => { return Strings.strDepartment; };
            localizedResourses["UserNumber"] = () => { return Strings.strUserNum; };
            localizedResourses["AccessGroup"] = () => { return Strings.strAccessGroup; };
            localizedResourses["AccessGranted"] = () => { return EventStrings.strAccessGranted; };
            localizedResourses["AccessDenied"] = () => { return EventStrings.strAccessDenied; };
            localizedResourses["Handicapped"] = () => { return Strings.strHandicapped; };
            localizedResourses["Extended"] = () => { return Strings.strExtendedOpenTime; };
            localizedResourses["Antipassback"] = () => { return Strings.strAntipassImmun; };
            localizedResourses["OutputGroup"] = () => { return Strings.strOutputGroupSelectedByUser; };
            localizedResourses["None"] = () => { return Strings.strNone; };
            localizedResourses["Yes"] = () => { return Strings.strYes; };
            localizedResourses["No"] = () => { return Strings.strNo; };
            localizedResourses["Connected"] = () => { return Strings.strConnected; };
            localizedResourses["Disconnected"] = () => { return Strings.strDisconnected; };
            localizedResourses["Panels"] = () => { return Strings.strPanels; };
            localizedResourses["DoorManual"] = () => { return Strings.strDoor_manual_operation; };
        }

        public string Localize(string name)
        {
            // Null, blank and unregistered keys return null rather than throwing.
            if (!string.IsNullOrWhiteSpace(name) && localizedResourses.ContainsKey(name))
            {
                return localizedResourses[name]();
            }

            return null;
        }
    }

    public static class GuardScreenHelper
    {

        public static void ShowGuardScreen()
        {
            // Providers are registered only when the singleton exists; the window is shown either
            // way.
            var eventsProvider = GuardScreenServicesProvider.Instance;

            if (eventsProvider != null)
            {
                eventsProvider.RegisterGuardScreenToolbar(new GuardScreenToolbarService());
                eventsProvider.RegisterGuardScreenEventsProvider(new GuradScreenEventsProvider());
                eventsProvider.RegisterGuardScreenLocalizationProvider(new GuradScreenLocalizationProvider());
            }

            // Creates an Application only when none exists, so Application.Current is set for WPF
            // code; OnExplicitShutdown stops it from shutting down when this window, its only
            // window, closes.
            if (Application.Current == null)
            {
                new Application {ShutdownMode = ShutdownMode.OnExplicitShutdown};
            }

            var guardScreenWindow = new GuardScreenWindow();

            // Routes keyboard input from the WinForms message loop to this WPF window.
            ElementHost.EnableModelessKeyboardInterop(guardScreenWindow);
            guardScreenWindow.Title = StringsNG.strGuardScreen;
            // Pushes the current status once before ShowDialog blocks; nothing is sent if
            // ConnectionEvent is still null at this point.
            InitSystemStatus();
            guardScreenWindow.ShowDialog();
        }
    
        /// <summary>
        /// Takes the initial status from the main form's status label instead of waiting for a
        /// system event; only text equal to the localized Connected string counts as connected.
        /// </summary>
        private static void InitSystemStatus()
        {
            try
            {
                var eventsProvider = GuardScreenServicesProvider.Instance.EventsProvider;

                if (eventsProvider != null)
                {
                    var todo = eventsProvider.ConnectionEvent;
                    if (todo != null)
                    {
                        var statusModel = new SystemStatusEventDTO();

                        if (Program.frmMainObj != null &&
                            Program.frmMainObj.lblStatus != null)
                        {
                            statusModel.Connected = Program.frmMainObj.lblStatus.Text == Strings.strConnected;
                        }

                        statusModel.Status = statusModel.Connected ? Strings.strConnected : Strings.strDisconnected;

                        todo(statusModel);
                    }
                }
            }
            catch (Exception ex)
            {
               RILCommonDebug.ErrorLog(ex, true);
            }
        }
    }
}
