/*
 * Serializable user record derived from BaseEmployeeInfo, holding access, card, PIN, visitor,
 * email, counter and photo settings for DataContract serializers. The constructor fills the card
 * list, reader time-zone array, department and group, so a newly constructed record has none of
 * them null. Clone builds on base.Clone and then swaps those four members for copies, so the clone
 * shares no list or array with its source. UserNotVisitor resets every visitor field to its empty
 * value.
 */
using System.Linq;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public class EmployeeInfo : BaseEmployeeInfo
    {
        /// <summary>
        /// Readers a panel can hold per user; IdTZReader keeps one time zone index (time zone id
        /// minus one) per reader number minus one.
        /// </summary>
        public const int MAX_READERS = 16;

        /// <summary>
        /// DataContractSerializer does not run constructors, so a deserialized record whose data
        /// lacks these members keeps them null.
        /// </summary>
        public EmployeeInfo()
        {
            UserCards = new List<CardInfo>();
            // All bytes start at zero. For example, reader 3 uses index 2, and a stored 4 there
            // stands for time zone id 5.
            IdTZReader = new byte[MAX_READERS];
            UserDepartment = new DepartmentInfo();
            UserAccGrp = new AccGrpInfo();
        }

        /// <summary>
        /// Drops every visitor setting, for a user whose department is not a visitors' one.
        /// </summary>
        public void UserNotVisitor()
        {
            iVisitorUser = 0;
            tVisitorUser = string.Empty;
            iVisitorDepartment = 0;
            iVisitorEnableArea = 0;
            tVisitorSpecialID = string.Empty;
            bVisitDate = false;
            // default(eVisitorDisable) is the enum's zero value, whichever member that is.
            eVisitorDisable = default(eVisitorDisable);
        }

        /// <summary>
        /// Cards, department and group are copied, so editing the clone leaves the original as it
        /// was.
        /// </summary>
        public override object Clone()
        {
            // The cast requires base.Clone to return an EmployeeInfo. The following lines replace
            // only the card list, reader array, department and group. AutoOpen,
            // UserCardAndCardGroup, imgBytes and EmployeeUserFields stay as base.Clone left them.
            var obj = (EmployeeInfo)base.Clone();
            // Builds a new list of cloned cards: three cards give three new CardInfo objects. Null
            // entries stay null, and a null list stays null.
            obj.UserCards = UserCards?.Select(c => c == null ? null : (CardInfo)c.Clone()).ToList();
            // Array.Clone copies the bytes into a new array; since bytes are values, the two
            // arrays are fully independent.
            obj.IdTZReader = (byte[])IdTZReader?.Clone();
            // The ?. operator keeps a null department or group null instead of throwing.
            obj.UserDepartment = (DepartmentInfo)UserDepartment?.Clone();
            obj.UserAccGrp = (AccGrpInfo)UserAccGrp?.Clone();
            return obj;
        }

        /// <summary>
        /// The constructor does not create AutoOpen, so a new record holds null here.
        /// </summary>
        [DataMember]
        public AutoOpenInfo AutoOpen { get; set; }
        [DataMember]
        public byte DualAuthenticationForceTimezone { get; set; }
        [DataMember]
        public byte DualAuthenticationImmunityTimezone { get; set; }
        [DataMember]
        public bool DualAuthenticationTimezoneIsEnabled { get; set; }
        [DataMember]
        public int EmpNumCompany { get; set; }
        [DataMember]
        public int IdOutputsGroup { get; set; }
        /// <summary>
        /// Only the constructor gives this array MAX_READERS bytes. The setter and deserialization
        /// accept an array of any length.
        /// </summary>
        [DataMember]
        public byte[] IdTZReader { get; set; }
        [DataMember]
        public int IdTimeGroup { get; set; }
        /// <summary>
        /// True when first, middle and last name are all empty or blank.
        /// </summary>
        public bool IsNameEmpty
        {
            // Not a DataMember, so the value is computed on each read and never serialized. For
            // example, a first name of "  ", a null middle name and an empty last name give true.
            get { return string.IsNullOrWhiteSpace(tFirstName) && string.IsNullOrWhiteSpace(tMiddleName) && string.IsNullOrWhiteSpace(tLastName); }
        }
        [DataMember]
        public AccGrpInfo UserAccGrp { get; set; }
        /// <summary>
        /// The constructor does not create this member, so it is null on a new record.
        /// </summary>
        [DataMember]
        public UserCardAndCardGroupInfo UserCardAndCardGroup { get; set; }
        [DataMember]
        public List<CardInfo> UserCards { get; set; }
        [DataMember]
        public DepartmentInfo UserDepartment { get; set; }
        [DataMember]
        public bool bAccessDenied { get; set; }
        [DataMember]
        public bool bEmailNotifications { get; set; }
        [DataMember]
        public bool bEnabledCount { get; set; }
        [DataMember]
        public bool bExtended { get; set; }
        [DataMember]
        public bool bHLXArm { get; set; }
        [DataMember]
        public bool bHandicap { get; set; }
        [DataMember]
        public bool bInterlockGroupImmunity { get; set; }
        [DataMember]
        public bool bMasterUser { get; set; }
        [DataMember]
        public bool bNewCounter { get; set; }
        [DataMember]
        public bool bValidDate { get; set; }
        [DataMember]
        public bool bVisitDate { get; set; }
        [DataMember]
        public Color cColor { get; set; }
        [DataMember]
        public DateTime dtStartDate { get; set; }
        [DataMember]
        public DateTime dtStopDate { get; set; }
        [DataMember]
        public DateTime dtVisitDateTime { get; set; }
        [DataMember]
        public eVisitorDisable eVisitorDisable { get; set; }
        [DataMember]
        public int iAntipassbackImmunity { get; set; }
        [DataMember]
        public int iCounter { get; set; }
        [DataMember]
        public int iEmpSlot { get; set; }
        [DataMember]
        public int iVisitorDepartment { get; set; }
        [DataMember]
        public int iVisitorEnableArea { get; set; }
        [DataMember]
        public int iVisitorUser { get; set; }
        [DataMember]
        public byte[] imgBytes { get; set; }
        [DataMember]
        public string tCodePIN { get; set; }
        [DataMember]
        public string tCodePINDuress { get; set; }
        [DataMember]
        public string tEmailAddress { get; set; }
        [DataMember]
        public string tEmailMsg { get; set; }
        [DataMember]
        public string tEmailSubject { get; set; }
        [DataMember]
        public string tEmailTo { get; set; }
        [DataMember]
        public string tPhotoFile { get; set; }
        [DataMember]
        public string tVisitorSpecialID { get; set; }
        [DataMember]
        public string tVisitorUser { get; set; }
        [DataMember]
        public byte wCardAndCardGroup { get; set; }
        [DataMember]
        public byte wParkingSubGroup { get; set; }

        /// <summary>
        /// Null on a new record; the constructor does not create it.
        /// </summary>
        [DataMember]
        public EmployeeUserFieldInfo[] EmployeeUserFields { get; set; }
    }
}
