/*
 * Common base for the shared entity classes, and it can be serialized both by the binary formatter
 * and as a data contract. It holds an ID, a description, an enabled flag and a status byte, and
 * raises change notifications only when the flag or the status really changes. It also gives
 * subclasses reflection-based tools. GetDifferences walks every public property, recursing through
 * arrays and nested entities, and returns the paths of the values that differ. SetValue splits
 * such a path back into tokens and writes one leaf value. GetFieldValue and SetFieldValue read and
 * write one top-level property by name, and two static helpers check numeric text and decode BCD
 * bytes.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;

using Brarenix.Musketeer.Shared.SharedResources.Resources;
using System.Reflection.Emit;


namespace Brarenix.Musketeer.Shared.ACEntities
{
    // The data contract serializer accepts a runtime type in place of a declared BaseEntityInfo
    // only if that type is listed here. Any new subclass that travels where BaseEntityInfo is the
    // declared type must be added to this list.
    [KnownType(typeof(AccAreaInfo))]
    [KnownType(typeof(AccAreaReaderInfo))]
    [KnownType(typeof(AccGrpInfo))]
    [KnownType(typeof(AccReaderTZInfo))]
    [KnownType(typeof(AutoOpenInfo))]
    [KnownType(typeof(AxTraxHolidayDate))]
    [KnownType(typeof(AxTraxHoliday))]
    [KnownType(typeof(BackupInfo))]
    [KnownType(typeof(CardAutomationInfo))]
    [KnownType(typeof(CardInfo))]
    [KnownType(typeof(CardShownInfo))]
    [KnownType(typeof(ColorInfo))]
    [KnownType(typeof(CompanyDetailsInfo))]	
    [KnownType(typeof(CompositeInfo))]
    [KnownType(typeof(DepartmentInfo))]
    [KnownType(typeof(DownloadInfo))]
    [KnownType(typeof(EmployeeInfo))]
    [KnownType(typeof(EmployeeUserFieldInfo))]
    [KnownType(typeof(EventFilterInfo))]
    [KnownType(typeof(ExtraActionInfo))]
    [KnownType(typeof(GlobalApInfo))]
    [KnownType(typeof(GlobalAntipReaderInfo))]
    [KnownType(typeof(GlobalAntipUserSlotInfo))]
    [KnownType(typeof(HolidayInfo))]
    [KnownType(typeof(LogonServerInfo))]
    [KnownType(typeof(MessageInfo))]
    [KnownType(typeof(OperatorInfo))]
    [KnownType(typeof(ReaderAccessInfo))]
    [KnownType(typeof(ReportAutoInfo))]
    [KnownType(typeof(ReportDetailsInfo))]
    [KnownType(typeof(ReportInfo))]
    [KnownType(typeof(ReportObject))]
    [KnownType(typeof(Rule))]
    [KnownType(typeof(RunInfo))]
    [KnownType(typeof(SiteCodeInfo))]
    [KnownType(typeof(SlotInfo))]
    [KnownType(typeof(StatusMapInfo))]	
    [KnownType(typeof(StatusMapItemInfo))]
    [KnownType(typeof(TZPeriodInfo))]
    [KnownType(typeof(TimezoneInfo))]
    [KnownType(typeof(UserCardAndCardGroupInfo))]	
    [KnownType(typeof(UserFieldInfo))]	
    [KnownType(typeof(UserFieldListInfo))]
    [KnownType(typeof(UserGroupCarParkingInfo))]
    [KnownType(typeof(UserStatusInfo))]

    [KnownType(typeof(CardClubDesignInfo))]
    [KnownType(typeof(CardDesignFieldInfo))]
    [KnownType(typeof(CompanySolutionInfo))]

    [KnownType(typeof(BasePanelInfo))]
    
    [KnownType(typeof(HLXACLinkInfo))]
    [KnownType(typeof(HLXACLinkVideoPopupInfo))]
    [KnownType(typeof(HlxAutoArmingInfo))]
    [KnownType(typeof(HlxAutomationSettingsInfo))]
    [KnownType(typeof(HlxCSDetailsInfo))]
    [KnownType(typeof(HlxCentralStationInfo))]
    [KnownType(typeof(AbstractHlxCommunicationInfo))]
    [KnownType(typeof(HlxDebugInfo))]
    [KnownType(typeof(HlxDebugItemInfo))]
    [KnownType(typeof(HlxDelaysInfo))]
    [KnownType(typeof(HlxDelays20Info))]
    [KnownType(typeof(HLXDoorRemoteActivationInfo))]
    [KnownType(typeof(HlxDownloadBlockInfo))]
    [KnownType(typeof(Enrollment40Info))]
    [KnownType(typeof(HlxEventInfo))]
    [KnownType(typeof(HlxExtendedOptionInfo))]
    [KnownType(typeof(HlxGeneralSecurityInfo))]
    [KnownType(typeof(HlxGeneralSecurity20Info))]
    [KnownType(typeof(HlxGprsInfo))]
    [KnownType(typeof(HlxKeepAliveStatusInfo))]
    [KnownType(typeof(HlxMessageInfo))]
    [KnownType(typeof(HlxMiscellaneousInfo))]
    [KnownType(typeof(HlxMiscellaneous40Info))]
    [KnownType(typeof(AbstractHlxPanelInfo))]
    [KnownType(typeof(HLX20PanelInfo))]
    [KnownType(typeof(HLX40PanelInfo))]
    [KnownType(typeof(HlxPGMInfo))]
    [KnownType(typeof(HlxPrivateReportingInfo))]
    [KnownType(typeof(HLXReaderRemoteActivationInfo))]
    [KnownType(typeof(HlxRFIDInfo))]
    [KnownType(typeof(HlxCommunicationInfo))]
    [KnownType(typeof(DetectorInfo))]
    [KnownType(typeof(RemoteControlInfo))]
    [KnownType(typeof(HlxRSSIInfo))]
    [KnownType(typeof(AbstractHlxSecurityInfo))]
    [KnownType(typeof(HlxSecurity20Info))]
    [KnownType(typeof(HlxEnrollmentInfo))]
    [KnownType(typeof(HlxSecurity40Info))]
    [KnownType(typeof(HlxSirensInfo))]
    [KnownType(typeof(HlxZoneStatusInfo))]
    [KnownType(typeof(HlxDeviceStatusInfo))]
    [KnownType(typeof(Hlx20SystemStatusInfo))]
    [KnownType(typeof(Hlx40SystemStatusInfo))]
    [KnownType(typeof(HlxSystemStatusInfo))]
    [KnownType(typeof(HlxZoneInfo))]
    [KnownType(typeof(HlxZone20Info))]
    [KnownType(typeof(HlxZone40Info))]
    [KnownType(typeof(HlxDelays40Info))]

    [KnownType(typeof(Ac825NetworkInfo))]
    [KnownType(typeof(Ac825PanelInfo))]
    [KnownType(typeof(ACHLXLinkInfo))]
    [KnownType(typeof(AlarmInfo))]
    [KnownType(typeof(AlarmRemarkInfo))]
    [KnownType(typeof(BaseNetworkInfo))]
    [KnownType(typeof(DoorInfo))]
    [KnownType(typeof(DoorWarningInfo))]
    [KnownType(typeof(EventPanelInfo))]
    [KnownType(typeof(GroupInfo))]
    [KnownType(typeof(IntellilockInfo))]
    [KnownType(typeof(InOutInfo))]
    [KnownType(typeof(InOutPanelInfo))]
    [KnownType(typeof(LinkAlarmPCInfo))]
    [KnownType(typeof(LinksPanelInfo))]
    [KnownType(typeof(ManualOperaionInfo))]
    [KnownType(typeof(NetworkInfo))]
    [KnownType(typeof(NetworksDaylightInfo))]
    [KnownType(typeof(PanelFilterInfo))]
    [KnownType(typeof(PanelInfo))]
    [KnownType(typeof(ReaderFormatInfo))]
    [KnownType(typeof(ReaderFormatRuleInfo))]
    [KnownType(typeof(ReaderInfo))]
    [KnownType(typeof(ReaderRuleDataInfo))]
    [KnownType(typeof(SiteInfo))]
    [KnownType(typeof(StatusInfo))]
    [KnownType(typeof(TimeReaderInfo))]
    [KnownType(typeof(TimeSchedInfo))]
    [KnownType(typeof(TKCardInfo))]
    [KnownType(typeof(TKEventInfo))]
    [KnownType(typeof(TKReaderInfo))]
    [KnownType(typeof(TKUserInfo))]

    [KnownType(typeof(TABreakInfo))]
    [KnownType(typeof(TADaysInfo))]
    [KnownType(typeof(TADetailsInfo))]
    [KnownType(typeof(TAEventInfo))]
    [KnownType(typeof(TAPaymentInfo))]
    [KnownType(typeof(TAPreviewInfo))]
    [KnownType(typeof(TAReadersInfo))]
    [KnownType(typeof(TAReportFilterInfo))]
    [KnownType(typeof(TAReportInfo))]
    [KnownType(typeof(TAScheduleInfo))]
    [KnownType(typeof(TATimegroupInfo))]
    [KnownType(typeof(TATotalInfo))]

    [KnownType(typeof(BaseCameraInfo))]
    [KnownType(typeof(CameraOptionsInfo))]
    [KnownType(typeof(CameraSnapshotsInfo))]
    [KnownType(typeof(CameraVallaFenInfo))]
    [KnownType(typeof(DahuaCameraInfo))]
    [KnownType(typeof(DahuaServerInfo))]
    [KnownType(typeof(HikVisionCameraInfo))]
    [KnownType(typeof(HikVisionServerInfo))]
    [KnownType(typeof(InOutLprInfo))]
    [KnownType(typeof(InputLprInfo))]
    [KnownType(typeof(LPRCameraInfo))]
    [KnownType(typeof(LPROutputInfo))]
    [KnownType(typeof(LPRServerInfo))]
    [KnownType(typeof(PlateCodeInfo))]
    [KnownType(typeof(VehicleAccessGroupInfo))]
    [KnownType(typeof(VehicleAccessGrpCameraTZInfo))]
    [KnownType(typeof(VehicleInfo))]
    [KnownType(typeof(VehicleManufactorInfo))]
    [KnownType(typeof(VehicleTypeInfo))]
    [KnownType(typeof(VallaFenServerInfo))]

    [KnownType(typeof(PowerInfo))]
    [KnownType(typeof(SqlRightsInfo))]

    [KnownType(typeof(AcPanelSourceInfo))]
    [KnownType(typeof(HikVisionDestinationInfo))]
    [KnownType(typeof(HikVisionSourceInfo))]
    [KnownType(typeof(AcPanelDestinationInfo))]
    [KnownType(typeof(HlxDestinationInfo))]
    [KnownType(typeof(HlxSourceInfo))]
    [KnownType(typeof(InterlinkDestinationInfo))]
    [KnownType(typeof(InterlinkInfo))]
    [KnownType(typeof(InterlinkSourceInfo))]
    [KnownType(typeof(VallafenDestinationInfo))]
    [KnownType(typeof(VallafenSourceInfo))]
    [KnownType(typeof(PanelExt825Info))]

    [KnownType(typeof(DTGlobalsInfo))]
    [KnownType(typeof(DTOperatorInfo))]
    [KnownType(typeof(DTPatrolDataInfo))]
    [KnownType(typeof(DTPatrollingPlanInfo))]
    [KnownType(typeof(DTUserInfo))]
    [KnownType(typeof(DTReaderInfo))]
    [KnownType(typeof(DTRouteInfo))]
    [KnownType(typeof(DTTagInfo))]
    [KnownType(typeof(DTWalletInfo))]
    [KnownType(typeof(DTEventCombinationsInfo))]
    [KnownType(typeof(DTEventHistoryInfo))]
    [KnownType(typeof(DTTrackInfo))]
    [KnownType(typeof(DTTrackTagInfo))]
    [KnownType(typeof(DTHistoryOperatorActionsInfo))]
    [KnownType(typeof(DTPatrolInfo))]
    [KnownType(typeof(DTNetworksInfo))]
    [KnownType(typeof(Employee))]
    [KnownType(typeof(InterlockGroupInfo))]
    [KnownType(typeof(InterlockGroupDoorInfo))]

    [KnownType(typeof(CredentialTypeInfo))]

    [Serializable]
    [DataContract]
    public class BaseEntityInfo : ICloneable
    {
        #region Attributes

        // Public constants are compiled into the callers that use them, so changing one of these
        // values requires rebuilding those callers.
        public const string GENERAL_DEP="General";
        public const string VISITOR_DEP="Visitors";

        protected const string GLOBAL_AREA = "Global";
        protected const string MASTER_GROUP = "Master";
        protected const string LPR_Master = "LPR Master";
        protected const string Car = "Car";
        protected const string UNAUTHORIZED_GROUP = "Unauthorized";
        #endregion


        #region Data Members

        // Backing fields for bEnabled, wStatus and ID. Each setter compares against its field so
        // that events and OnIDChanged fire only on real changes.
        private bool _bEnabled;
        
        private byte _wStatus;
        private int _id;

        // The handler lists are excluded from binary serialization and are not data members, so a
        // deserialized entity starts with no subscribers.
        [NonSerialized] private EventHandler<EventArgs> _EnabledChanged;
        [NonSerialized] private EventHandler<EntityStatusChangedEventArgs> _StatusChanged;
        #endregion 

        #region Localization

        // Only subclasses can set this value, and it is serialized with the entity.
        [DataMember]
        public EntityType eetEntityType { get; protected set; }
        #endregion

        #region Events

        // The custom accessors remove the handler before adding it. Subscribing the same handler
        // twice therefore leaves one registration and one call per change.
        public event EventHandler<EventArgs> EnabledChanged
        {
            add
            {
                this._EnabledChanged -= value;
                this._EnabledChanged += value;
            }
            remove
            {
                this._EnabledChanged -= value;
            }
        }
        
        public event EventHandler<EntityStatusChangedEventArgs> StatusChanged
        {
            add
            {
                this._StatusChanged -= value;
                this._StatusChanged += value;
            }
            remove
            {
                this._StatusChanged -= value;
            }
        }

        #endregion

        #region Ctor
        // tDesc starts as an empty string rather than null.
        public BaseEntityInfo()
        {
            this.tDesc = string.Empty;
        }
        #endregion

        #region Properties
        // Assigning the current ID again does nothing. A new value is stored before OnIDChanged
        // runs, so overrides already see the new ID.
        [DataMember] public int ID
        {
            get { return this._id; }
            set
            {
                if (this._id == value)
                    return;
                this._id = value;
                this.OnIDChanged();
            }
        }
        
        [DataMember]
        public virtual string tDesc { get; set; }

        // EnabledChanged is raised only when the value actually flips, and only after the new
        // value has been stored.
        [DataMember(Order=0)] public bool bEnabled
        {
            get { return this._bEnabled; }
            set
            {
                if (this._bEnabled == value)
                    return;
                this._bEnabled = value;

                if (this._EnabledChanged!= null)
                    this._EnabledChanged(this, new EventArgs());
            }
        }

        [DataMember]
        public byte wStatusManual { get; set; }

        // Only a real change raises StatusChanged, and the event args carry the old value. Going
        // from 2 to 5 raises once with PrevStatus 2, and setting 5 again raises nothing.
        // wStatusManual has no such notification.
        [DataMember(Order = 1)]
        public byte wStatus
        {
            get 
            {
                return this._wStatus;
            }
            set
            {
                if (this._wStatus == value)
                    return;
                byte prevval = this._wStatus;
                this._wStatus = value;
                if (this._StatusChanged != null)
                    this._StatusChanged(this, new EntityStatusChangedEventArgs(prevval));
            }
        }
        #endregion

        #region Methods

        // MemberwiseClone makes a shallow copy, so reference members such as arrays and nested
        // entities are shared with the original. The handler fields are cleared so that the copy
        // never notifies the original's subscribers. The method is virtual so subclasses can copy
        // more deeply.
        public virtual object Clone()
        {
            var entity = (BaseEntityInfo)MemberwiseClone();
            entity._EnabledChanged = null;
            entity._StatusChanged = null;
            return entity;
        }

        // Hook called by the ID setter after the ID changes; it is empty here.
        protected virtual void OnIDChanged()
        {
        }

        // By default tDesc is returned unchanged. LocalizeDescription overwrites tDesc with
        // whatever an override returns.
        protected virtual string GetLocalizedDescription()
        {
            return tDesc;
        }
        
        public void LocalizeDescription()
        {
            tDesc = GetLocalizedDescription();
        }

        /// <summary>
        /// Get differencet from current object
        /// </summary>
        /// <param name="obj">object for comparing. if :[obj] !="this", then return all String.Empty</param>
        /// <returns>The Property name who have a diffrent value or string.Empty if there is not diffrended proprerty</returns>
        public string[] GetDifferences(BaseEntityInfo obj)
        {

            // A null argument, or one of another runtime type, yields a single empty string rather
            // than a list of names. When this happens for a nested entity, the caller turns that
            // empty entry into the bare property name.
            if ((obj == null) || GetType().FullName != obj.GetType().FullName)
            {
                return new[] {string.Empty};
            }

            var list = new List<string>();
            // Every public property is compared, inherited ones such as ID, bEnabled, wStatus and
            // tDesc included.
            PropertyInfo[] info = GetType().GetProperties();
            foreach (PropertyInfo prop in info)
            {
                object thisval = prop.GetValue(this, null); ;
                object objval = prop.GetValue(obj, null);
                string name = prop.Name;
                list.AddRange(GetFieldDifferences(thisval,objval, name,prop.PropertyType));
            }
            return list.ToArray();
        }

        // Enums and primitives are value types too, so in effect this accepts any struct, such as
        // DateTime or TimeSpan, or a string. These leaf values are compared with Equals.
        private static bool IsBaseTypeValid(Type type)
        {
            return (type.IsEnum||type.IsPrimitive||type.IsValueType || type == typeof(string));
        }


        // Returns nothing when the values match. It returns name itself for a differing leaf or a
        // wholesale mismatch, and prefixed paths such as name[2] or name.bEnabled for differences
        // inside arrays and nested entities. A null thisval counts as different only when objval
        // is not null.
        internal static IEnumerable<string> GetFieldDifferences(object thisval, object objval, string name, Type type)
        {
            //Empty 
            if (thisval == null)
            {
                return objval != null ? new[] { name } : Enumerable.Empty<string>();
            }
            if (name == "iRFID") //bit mask! ignore
            {
                return Enumerable.Empty<string>();
            }

            if (IsBaseTypeValid(type))
            {
                // For example, 08:30 on one day and 08:30 on another day count as equal.
                if (Type.GetTypeCode(type) == TypeCode.DateTime && name.StartsWith("dtArmTime")) //check only hours/minutes in date
                {
                    return (((DateTime)thisval).Minute != ((DateTime)objval).Minute || ((DateTime)thisval).Hour != ((DateTime)objval).Hour) ? new[] { name } : Enumerable.Empty<string>();
                }

                // An empty string and "0" count as the same empty value, so "" against "0" reports
                // nothing. Any other pair falls through to Equals.
                if (name == "tRFID")
                {
                    var isThisFieldEmpty = false;
                    var isObjFieldEmpty = false;
                    if (objval == null || objval.ToString() == "" || objval.ToString() == "0")
                    {
                        isObjFieldEmpty = true;
                    }

                    if (thisval.ToString() == "" || thisval.ToString() == "0")
                    {
                        isThisFieldEmpty = true;
                    }

                    if (isThisFieldEmpty && isObjFieldEmpty)
                    {
                        return Enumerable.Empty<string>();
                    }
                }

                // A null objval reaches here as a difference, because Equals on a non-null value
                // returns false for null.
                if (!thisval.Equals(objval))
                {
                    return new[] { name };
                }
                return Enumerable.Empty<string>();
            }

            if (name.StartsWith("dtLineTest"))
            {
                DateTime thisdt = DEFAULT_DATE + ((TimeSpan)thisval);
                DateTime objdt = DEFAULT_DATE + ((TimeSpan)objval);

                return (thisdt.Minute != objdt.Minute || thisdt.Hour != objdt.Hour) ? new[] { name } : Enumerable.Empty<string>();
            }
            // Arrays of equal length are compared element by element, with each element's index
            // appended to name, for example Cards[1].bEnabled. A different length, or an objval
            // that is not an array, reports name alone.
            if (type.IsArray)
            {
                var thisroot = thisval as Array;
                var objroot = objval as Array;

                if (thisroot != null && objroot != null && (thisroot.Length == objroot.Length)) //compare array's length
                {
                    var difflist = new List<string>();
                    for (int i = 0; i < thisroot.Length; i++)
                    {
                        // The element's runtime type is used when the element exists, so subclass
                        // elements are compared by their own properties. A null element falls back
                        // to the array's declared element type.
                        var elem=thisroot.GetValue(i);
                        
                        //array element - base class
                        difflist.AddRange(GetFieldDifferences(elem, objroot.GetValue(i), "[" + i + "]", elem != null ? elem.GetType() : type.GetElementType()).Select(val => name + val));
                    }
                    return difflist;
                }
                //else -- return one string with field name
                return (thisroot != null || objroot != null) ? new[] { name } : Enumerable.Empty<string>();
            }

            // A nested entity compares itself recursively, and name plus a dot is placed in front
            // of each returned path. An empty entry, produced when the counterpart is null or of
            // another type, collapses to name alone.
            if (type.IsSubclassOf(typeof(BaseEntityInfo))) //if object is F.E. card
            {
                var dif = ((BaseEntityInfo)(thisval)).GetDifferences(objval as BaseEntityInfo); //compare the current sub-object with provided
                if (dif != null)
                { //add the prfix to sub-object property names
                    return dif.Select(dif2 => name + (string.IsNullOrEmpty(dif2) ? "" : "." + dif2));
                }
            }
            else if (type.IsSubclassOf(typeof(AbstractValidatedArray)))
            {
                // No dot is inserted for validated arrays, which gives paths such as name[3].
                var val = ((AbstractValidatedArray)(thisval)).GetDifferences(objval as AbstractValidatedArray); //compare the current sub-object with provided
                if (val != null)
                { //add the prfix to sub-object property names
                    return val.Select(val2 => name + (string.IsNullOrEmpty(val2) ? "" : val2)); //val2 is of format "[n]", not "[n].something"
                }
            }

            // Any other reference type, such as a list or a class outside these two hierarchies,
            // is not compared and reports no difference.
            return Enumerable.Empty<string>();
        }

        // The path is split into tokens at dots and brackets, so "oElevator.iOutputNum[0]" becomes
        // oElevator, iOutputNum and 0. This is the form that GetDifferences produces.
        public bool SetValue(string fldname, object val)
        {
            var fields = fldname.Split(new[] { '.', '[', ']' }, StringSplitOptions.RemoveEmptyEntries);
            return this.SetValue(fields, val);
        }

        /// <summary>
        /// Sets member or submember (of F.E. member array) of the current instance of the object to the specified value.
        /// </summary>
        /// <param name="fldnames">Full path to member object, including property names and array indexes e.g. {"iOpenLong","bEnabled"} or {"oElevator","iOutputNum[0]"}</param>
        /// <param name="val">The new value of the field.</param>
        /// <returns>Returns True if operation was successful or false otherwise</returns>
        public bool SetValue(string[] fldnames, object val)
        {
            try
            {
                // start counts the tokens this level consumes: one for a plain property, two when
                // an array index follows it.
                int start = 1;
                if (fldnames == null || fldnames.Length == 0)
                {
                    return false;
                }
                //find the property info by the name
                var info = GetType().GetProperties().FirstOrDefault(p => p.Name == fldnames[0]);
                if (info == null)
                {
                    return false;
                }
                var infoval = info.GetValue(this, null);
                Array arr = null;
                int ind = 0;

                //if property is array
                if (info.PropertyType.IsArray)
                {
                    arr = infoval as Array;
                    // The token after an array property must parse as an index below the array's
                    // length. Otherwise nothing is written.
                    if (arr == null || fldnames.Length < 2 || !Int32.TryParse(fldnames[1], out ind) || arr.Length <= ind)
                    {
                        return false;
                    }

                    infoval = arr.GetValue(ind);
                    start = 2;
                }
                // A null property value or array element cannot be descended into or typed, so it
                // cannot be set this way, even as a leaf.
                if (infoval == null)
                {
                    return false;
                }

                Type t = infoval.GetType();
                if (t.IsSubclassOf(typeof(BaseEntityInfo)))
                {
                    // The remaining tokens are handed to the nested entity. If none remain, its
                    // own empty-path check returns false.
                    return ((BaseEntityInfo)(infoval)).SetValue(fldnames.Skip(start).ToArray(), val);
                }
                else if (t.IsSubclassOf(typeof(AbstractValidatedArray)))
                {
                    return ((AbstractValidatedArray)(infoval)).SetValue(fldnames.Skip(start).ToArray(), val);
                }
                else if (IsBaseTypeValid(t))
                {
                    // For a leaf, any further tokens are ignored. Writing through arr changes the
                    // array instance held by the property itself.
                    if (arr != null)
                    {
                        arr.SetValue(val, ind);
                    }
                    else
                    {
                        // No conversion happens here, unlike in SetFieldValue. A val of the wrong
                        // type makes the reflection call throw, and the catch turns that into
                        // false.
                        info.SetValue(this, val, null);
                    }
                    return true;
                }

            }
            catch (Exception ex)
            {
                // Every failure, reflection errors included, is written to the trace and reported
                // as false.
                Trace.WriteLine(ex);
            }
            return false;

        }

        /// <summary>
        /// The value of the public property named fldname, or null when there is none.
        /// </summary>
        public object GetFieldValue(string fldname)
        {
            // The name must match a property exactly, and dots and brackets are not understood
            // here, unlike in SetValue.
            PropertyInfo info = GetType().GetProperty(fldname);
            return info == null ? null : info.GetValue(this, null);
        }

        /// <summary>
        /// Sets the public property named fldname, converting val to the property's type (enums
        /// from their name or number). An unknown name is ignored; a value that does not convert
        /// throws.
        /// </summary>
        public void SetFieldValue(string fldname, object val)
        {
            PropertyInfo info = GetType().GetProperty(fldname);
            if (info == null || !info.CanWrite)
                return;
            // A nullable property converts to its underlying type, so "3" for an int? property
            // becomes 3.
            Type type = Nullable.GetUnderlyingType(info.PropertyType) ?? info.PropertyType;
            // Null, and values already of the target type, skip conversion. Enums take either a
            // name through Enum.Parse, for example "Landscape", or a number through Enum.ToObject.
            // Other types go through Convert.ChangeType with the invariant culture, so "1.5"
            // parses with a dot whatever the machine's locale.
            if (val != null && !type.IsInstanceOfType(val))
            {
                if (type.IsEnum)
                    val = val is string ? Enum.Parse(type, (string)val) : Enum.ToObject(type, val);
                else
                    val = Convert.ChangeType(val, type, CultureInfo.InvariantCulture);
            }
            info.SetValue(this, val, null);
        }

        // These defaults return empty text, and subclasses override them to describe a field or
        // its category.
        public virtual string FieldDescription(string field, int ind)
        {
            return "";
        }

        public virtual string CategoryDescription(string field)
        {
            return "";
        }

        #endregion

        #region Validation

        // Throws FormatException for null or for text that is not hexadecimal digits. Throws
        // ArgumentException when int.Parse of the text lies outside min..max inclusive. For
        // example, "12" with range 1 to 10 passes the format check and then fails the range check.
        public static void ValidationNumericValue(string value, int min, int max)
        {
            if (value == null)
            {
                throw new FormatException(Strings.strInvalid_value + " - " + ErrorMessagesStrings.errNotNumeric + ". \n" + string.Format(ErrorMessagesStrings.errBetween, min, max));
            }

            int temp;

            if (!int.TryParse(value, NumberStyles.HexNumber, null, out temp))
            {
                throw new FormatException(Strings.strInvalid_value + " " + value + " - " + ErrorMessagesStrings.errNotNumeric + ". \n" + string.Format(ErrorMessagesStrings.errBetween, min, max));
            }

            if (int.Parse(value) > max || int.Parse(value) < min)
            {
                throw new ArgumentException(Strings.strInvalid_value + " " + value + ". \n" + string.Format(ErrorMessagesStrings.errBetween, min, max));
            }
        }
        #endregion

        /// <param name="b">BCD encoded byte</param>
        /// <returns>regular int value</returns>
        /// <exception cref="InvalidCastException">If b can not be converted to int</exception>
        public static int FromBcd(byte b)
        {
            // Each nibble must be a decimal digit from 0 to 9. 0x3A fails on the low nibble and
            // 0xA1 fails on the high one.
            if ((b & 0XF0) > 0X90 || (b & 0XF) > 9)
            {
                throw new InvalidCastException("Invalid BCD format");
            }
            // The high nibble gives the tens and the low nibble the units, so 0x42 gives 4*10+2 =
            // 42 and results run from 0 to 99.
            return ((b & 0XF0) >> 4) * 10 + (b & 0XF);
        }

        // Default date values
        public static readonly DateTime DEFAULT_DATE = new DateTime(2000, 1, 1);
    }

    /// <summary>
    /// Class that represents the arguments when the overall entity status is changed.
    /// </summary>
    [DataContract]
    public class EntityStatusChangedEventArgs : EventArgs
    {
        /// <summary>
        /// The prevoius status
        /// </summary>
        [DataMember]
        public byte PrevStatus { get; private set; }

        /// <summary>
        /// Creates <see cref="EntityStatusChangedEventArgs"/> object based on given previous status.
        /// </summary>
        /// <param name="prev">Previous status</param>
        public EntityStatusChangedEventArgs(byte prev)
        {
            // PrevStatus is assigned only here, so it cannot change after the wStatus setter
            // raises the event.
            this.PrevStatus = prev;
        }
    }
}
