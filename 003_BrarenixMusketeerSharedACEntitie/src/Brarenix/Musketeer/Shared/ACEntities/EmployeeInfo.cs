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
        [DataMember]
        public byte[] IdTZReader { get; set; }
        [DataMember]
        public int IdTimeGroup { get; set; }
        [DataMember]
        public bool IsNameEmpty { get; set; }
        [DataMember]
        public AccGrpInfo UserAccGrp { get; set; }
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
        public DateTime dtEmpDate { get; set; }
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
        public string tAddress { get; set; }
        [DataMember]
        public string tCar { get; set; }
        [DataMember]
        public string tCodePIN { get; set; }
        [DataMember]
        public string tCodePINDuress { get; set; }
        [DataMember]
        public string tEmail { get; set; }
        [DataMember]
        public string tEmailAddress { get; set; }
        [DataMember]
        public string tEmailMsg { get; set; }
        [DataMember]
        public string tEmailSubject { get; set; }
        [DataMember]
        public string tEmailTo { get; set; }
        [DataMember]
        public string tFax { get; set; }
        [DataMember]
        public string tFirstName { get; set; }
        [DataMember]
        public string tHomeTel { get; set; }
        [DataMember]
        public string tIdentification { get; set; }
        [DataMember]
        public string tLastName { get; set; }
        [DataMember]
        public string tMiddleName { get; set; }
        [DataMember]
        public string tMobile { get; set; }
        [DataMember]
        public string tNotes { get; set; }
        [DataMember]
        public string tPhotoFile { get; set; }
        [DataMember]
        public string tPosition { get; set; }
        [DataMember]
        public string tTel { get; set; }
        [DataMember]
        public string tVisitorSpecialID { get; set; }
        [DataMember]
        public string tVisitorUser { get; set; }
        [DataMember]
        public byte wCardAndCardGroup { get; set; }
        [DataMember]
        public byte wParkingSubGroup { get; set; }
    }
}
