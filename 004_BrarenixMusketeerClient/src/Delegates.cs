/*
 * Declares the delegate types the client uses to pass callbacks, such as for device events, camera
 * popups and snapshots, HLX command responses, and lost panels or networks. The ones marked
 * internal can be used only inside this assembly, and several of those take a DockingManager from
 * the Crownwood.Magic.Docking library.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Crownwood.Magic.Docking;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.BrarenixSystemEventArgs;

namespace Brarenix.Musketeer.Client
{
    public delegate void BaseEntityInfoDelegate(BaseEntityInfo baseEntityInfo);
    public delegate void BoolDelegate(bool b);
    public delegate void CameraPopupDelegate(BaseEntityInfo eventInfo, BaseEntityInfo camera, TimeSpan ts, bool autoclose);
    public delegate void CameraSnapshotDelegate(EventPanelInfo eventPanelInfo, EmployeeInfo employeeInfo, Image snapshot, TimeSpan ts);
    public delegate void CameraSnapshotHLXDelegate(HlxEventInfo eventPanelInfo, HLXACLinkInfo hLXACLinkInfo, Image snapshot, TimeSpan ts);
    public delegate void ChangeStatusIconDelegate(int iconIndex, string text);
    public delegate void DateTimeDelegate(DateTime dt);
    public delegate void DeviceEventArgsDelegate(DeviceEventArgs deviceEventArgs);
    public delegate void EventArgsDelegate(EventArgs eventArgs);
    /// <summary>
    /// Has the same signature as System.EventHandler but is a distinct type, so a value of one
    /// cannot be assigned to the other without wrapping.
    /// </summary>
    public delegate void EventHandlerDelegate(object sender, EventArgs e);
    public delegate void FormDelegate(Form frm);
    /// <summary>
    /// The only delegate here with a return value; all the others return void.
    /// </summary>
    public delegate int FreeIdDelegate();
    public delegate void HLXDeviceEventArgsDelegate(HLXDeviceEventArgs hLXDeviceEventArgs);
    public delegate void IntDelegate(int i);
    internal delegate void NetworkLostDelegate(BaseNetworkInfo info, DockingManager dock);
    public delegate void ObjectDelegate(object obj);
    internal delegate void OutputGroupCloseDelegate(DockingManager dock, AlarmInfo ev);
    internal delegate void OutputGroupCloseEnableDelegate(bool bEn);
    internal delegate void PanelLostDelegate(BasePanelInfo pnl, DockingManager dock);
    /// <summary>
    /// Takes the same arguments as TimeReceivedDelegate plus a trailing bool check, so the two
    /// types are not interchangeable.
    /// </summary>
    internal delegate void ResponseReceivedDelegate(eHlxCommands command, bool success, HLXDeviceEventArgs hLXDeviceEventArgs, bool check);
    internal delegate void SocketDataDelegate(byte[] data);
    public delegate void SolidSnapshotDelegate(Image snapshot);
    public delegate void StringDelegate(string str);
    internal delegate void TimeReceivedDelegate(eHlxCommands command, bool success, HLXDeviceEventArgs hLXDeviceEventArgs);
    public delegate void VoidDelegate();
}
