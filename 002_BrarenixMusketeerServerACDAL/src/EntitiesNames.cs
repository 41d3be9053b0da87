/*
 * Holds the database table and column names used for entity types, grouped into one singleton
 * class per table whose string constants stand in for those names when SQL is built. Most of these
 * classes derive from BaseNames. Their private constructors pass the table name and key column up
 * to the base and register the class under its entity Info type in one static map that every
 * BaseNames instance shares, so any instance can look up another type's names. That registration
 * runs during each class's static initialization, so a type can only be found after its names
 * class has been initialized. EntitiesNames gives short static access to six of the singletons,
 * while LPRInfoNames, LprServerNames, VehicleInfoNames, VehileManufactorNames and VeicleTypeNames
 * hold only constants and register nothing.
 */
using System;
using Brarenix.Musketeer.Shared.ACCSInterface;
using Brarenix.Musketeer.Shared.ACEntities;
using System.Collections.Generic;

namespace Brarenix.Musketeer.Server.ACDAL
{
    /// <summary>
    /// Static shortcuts to six singletons. Each getter returns the class's static instance, so the
    /// first read forces that class's static initialization. For InputLprNames, that initialization
    /// is what puts InputLprInfo into the shared BaseNames map.
    /// </summary>
    internal static class EntitiesNames
    {
        /// <summary>
        /// Returns an object with no instance members beyond what object provides. C# does not
        /// allow a const to be read through an instance, so callers still read the column names as
        /// LPRInfoNames.LPRTableName and similar.
        /// </summary>
        internal static LPRInfoNames LPRInfo
        {
            get { return LPRInfoNames.Instance; }
        }
        /// <summary>
        /// Same pattern as LPRInfo: LprServerNames has no base class, so the returned instance
        /// carries no table or key lookup.
        /// </summary>
        internal static LprServerNames LPRServer
        {
            get { return LprServerNames.Instance; }
        }
        /// <summary>
        /// VehicleInfoNames is constants only, so this getter does not register any vehicle entity
        /// type in the shared map.
        /// </summary>
        internal static VehicleInfoNames VehicleInfo
        {
            get { return VehicleInfoNames.Instance; }
        }
        /// <summary>
        /// The property and class names keep their spelling as they stand, so code searching for
        /// them must use these exact identifiers.
        /// </summary>
        internal static VehileManufactorNames VehicleManufator
        {
            get { return VehileManufactorNames.Instance; }
        }
        /// <summary>
        /// Returns the VeicleTypeNames singleton, which like the other vehicle holders does not
        /// derive from BaseNames.
        /// </summary>
        internal static VeicleTypeNames VeicleTypes
        {
            get { return VeicleTypeNames.Instance; }
        }
        /// <summary>
        /// The only getter here whose class derives from BaseNames. Reading it is one way to make
        /// sure InputLprInfo is registered before GetNameByType is asked for it.
        /// </summary>
        internal static InputLprNames InOutLpr
        {
            get { return InputLprNames.Instance; }
        }



    }

    /// <summary>
    /// Names for the camera table, covering only the table and its key column. The instance maps
    /// CameraVallaFenInfo to these two strings.
    /// </summary>
    internal sealed class CameraVallafenNames : BaseNames
    {
        /// <summary>
        /// This constant is also passed to the base constructor, so GetTableName and the constant
        /// always give the same string.
        /// </summary>
        public const string CameraVallafenTableName = "tblCameraVallaFen";


        /// <summary>
        /// Key column name, which the base keeps as idName and returns from GetIdName.
        /// </summary>
        public const string ID = "IdCamera";

        /// <summary>
        /// Singleton
        /// </summary>
        private static readonly CameraVallafenNames instance = new CameraVallafenNames();




        /// <summary>
        /// Private, so the static field holds the only instance. A second construction would throw
        /// in AddToDic, because the type key would already be in the dictionary.
        /// </summary>
        private CameraVallafenNames()
            : base(CameraVallafenTableName, ID)
        {
            // Registers the instance under the entity type. This happens while the static field is
            // being initialized, not when a constant of this class is read.
            AddToDic(typeof(CameraVallaFenInfo), this);
        }


        /// <summary>
        /// Singleton
        /// </summary>
        public static CameraVallafenNames Instance
        {
            // Reading Instance forces the static initialization and so the registration. Reading a
            // constant such as CameraVallafenNames.ID does not, because the compiler copies
            // constant values into the calling code.
            get
            {
                return CameraVallafenNames.instance;
            }
        }

    }

    /// <summary>
    /// Names for the LPR input table: its key column plus the camera, panel and output-slot
    /// columns.
    /// </summary>
    internal sealed class InputLprNames : BaseNames
    {
        public const string LPRPInputTableName = "tblLprInputs";


        /// <summary>
        /// Equals the literal given to the base constructor as the key column.
        /// </summary>
        public const string ID = "IdInput";
        public const string LPRCameraID = "LPRCameraId";
        public const string IDPANEL = "PanelId";
        /// <summary>
        /// Constant name and value match, including their spelling, so the value must stay exactly
        /// as the column is named.
        /// </summary>
        public const string wOtputSlot = "wOtputSlot";


        /// <summary>
        /// Singleton
        /// </summary>
        private static readonly InputLprNames instance = new InputLprNames();




        /// <summary>
        /// Passes literal strings equal to LPRPInputTableName and ID instead of the constants.
        /// Changing only a constant would leave GetTableName or GetIdName returning the old string.
        /// </summary>
        private InputLprNames()
            : base("tblLprInputs", "IdInput")
        {
             // Maps InputLprInfo to this instance in the shared dictionary.
             AddToDic(typeof(InputLprInfo), this);
        }


        /// <summary>
        /// Singleton
        /// </summary>
        public static InputLprNames Instance
        {
            // Returns the field initialized at type load. No lock is needed because static field
            // initialization runs once per type.
            get
            {
                return InputLprNames.instance;
            }
        }

    }

    /// <summary>
    /// Plain holder of LPR table column names. It does not derive from BaseNames, so no LPR entity
    /// type can be resolved through GetNameByType using this class.
    /// </summary>
    internal sealed class LPRInfoNames
    {
        /*
         * Info   
         */
        public const string LPRTableName = "tblLpr";

        /*
        * Property 
        */
        public const string LPRIdName = "IdLpr";
        /// <summary>
        /// The same column name is used by VehicleInfoNames.VehicleAccessGroupId, so both tables
        /// carry an access group column named IdAccGroup.
        /// </summary>
        public const string LPRAccessGroupId = "IdAccGroup";
        public const string lprRecognitionDate = "date";
        public const string lprRecognitionPlate = "Plate";
        /// <summary>
        /// Column for image data, listed alongside the recognition date and plate columns.
        /// </summary>
        public const string lprImageData = "img";
       



        /// <summary>
        /// Singleton
        /// </summary>
        private static readonly LPRInfoNames instance = new LPRInfoNames();




        /// <summary>
        /// Empty private constructor. It only stops other code from creating instances, and it
        /// registers nothing.
        /// </summary>
        private LPRInfoNames()
        {

        }


        /// <summary>
        /// Singleton
        /// </summary>
        public static LPRInfoNames Instance
        {
            // Returns the single instance, which is useful only as an object reference since the
            // constants are read through the type.
            get
            {
                return LPRInfoNames.instance;
            }
        }
    }

    /// <summary>
    /// Names for the LPR server table: its key plus two path columns.
    /// </summary>
    internal sealed class LprServerNames
    {
        public const string LPRServerTableName = "tblServerLpr";
        public const string LPRServerId = "IdServerLpr";
        /// <summary>
        /// Data path column; the monitor path below is a separate column in the same table.
        /// </summary>
        public const string LPRServerDataPathName = "dataPlatePath";
        public const string LPRServerMonitorPathName = "monitorPath";


        /// <summary>
        /// Singleton
        /// </summary>
        private static readonly LprServerNames instance = new LprServerNames();




        /// <summary>
        /// Private and empty, like the other constant-only holders.
        /// </summary>
        private LprServerNames()
        {

        }


        /// <summary>
        /// Singleton
        /// </summary>
        public static LprServerNames Instance
        {
            get
            {
                return LprServerNames.instance;
            }
        }
    }

    /// <summary>
    /// Column names for the vehicle table. Every column except the table name and vehicle key
    /// carries its own constant here.
    /// </summary>
    internal sealed class VehicleInfoNames
    {
        /*
         * Info   
         */
        public const string VehicleTableName = "tblVehicle";

        /*
        * Property 
        */
        public const string VehicleIdName = "IdVehicle";
        /// <summary>
        /// Plate column of the vehicle table, distinct from the Plate column named in LPRInfoNames.
        /// </summary>
        public const string VehiclePlate = "PlateVehicle";
        public const string VehicleType = "TypeVehicle";
        public const string VehicleMaker = "MakerVehicle";
        public const string VehicleModel = "ModelVehicle";
        public const string VehicleColor = "ColorVehicle";
        /// <summary>
        /// Same string as LPRInfoNames.LPRAccessGroupId; each constant names a column in its own
        /// table.
        /// </summary>
        public const string VehicleAccessGroupId = "IdAccGroup";
        public const string VehicleProductionYear = "vehicleYear";
        /// <summary>
        /// Not to be confused with VeicleTypeNames.VehicleTypeId: this is the column in the vehicle
        /// table, while that one is the key of the type table and spelled differently.
        /// </summary>
        public const string VehicleTypeId = "VehicleTypeId";
        /// <summary>
        /// Column holding a user identifier in the vehicle table.
        /// </summary>
        public const string UserId = "UserId";



        /// <summary>
        /// Singleton
        /// </summary>
        private static readonly VehicleInfoNames instance = new VehicleInfoNames();




        /// <summary>
        /// Private and empty; no base call, so there is no GetTableName or GetIdName for vehicles.
        /// </summary>
        private VehicleInfoNames()
        {

        }


        /// <summary>
        /// Singleton
        /// </summary>
        public static VehicleInfoNames Instance
        {
            get
            {
                return VehicleInfoNames.instance;
            }
        }
    }

    /// <summary>
    /// Names for the manufacturer table: key, manufacturer name and model name columns.
    /// </summary>
    internal sealed class VehileManufactorNames
    {
        /// <summary>
        /// Used as typed in SQL, so the table name must stay exactly as spelled here.
        /// </summary>
        public const string ManufactorTableName = "tblVehiclManufactor";

        public const string ManufactorVehicleId = "IdManufactor";
        public const string ManufactorVehicleName = "ManufactorName";
        public const string ManufactorVehicleModel = "ModelName";


        /// <summary>
        /// Singleton
        /// </summary>
        private static readonly VehileManufactorNames instance = new VehileManufactorNames();




        /// <summary>
        /// Private and empty, like the other holders without a base class.
        /// </summary>
        private VehileManufactorNames()
        {

        }


        /// <summary>
        /// Singleton
        /// </summary>
        public static VehileManufactorNames Instance
        {
            get
            {
                return VehileManufactorNames.instance;
            }
        }
    }

    /// <summary>
    /// Names for the vehicle type table: key and description columns.
    /// </summary>
    internal sealed class VeicleTypeNames
    {
        public const string VehicleTYpeTableName = "tblVehiclType";

        /// <summary>
        /// Key column of the type table, spelled with mixed case as it stands.
        /// </summary>
        public const string VehicleTypeId = "IdVehiclTYpe";
        public const string VehicleTypeDes = "tdesVehiclTYpe";

        /// <summary>
        /// Singleton
        /// </summary>
        private static readonly VeicleTypeNames instance = new VeicleTypeNames();




        /// <summary>
        /// Private empty constructor; nothing is registered for vehicle types.
        /// </summary>
        private VeicleTypeNames()
        {

        }


        /// <summary>
        /// Singleton
        /// </summary>
        public static VeicleTypeNames Instance
        {
            get
            {
                return VeicleTypeNames.instance;
            }
        }
    }

    /// <summary>
    /// PlateCodeNames is a facad class for the tblPlateCode table data base .
    /// </summary>
	internal sealed class PlateCodeNames : BaseNames
    {
        /// <summary>
        /// Singelton Instance
        /// </summary>
        private static readonly PlateCodeNames instace = new PlateCodeNames();

        /// <summary>
        /// Passes the plate code table and its plateCodeId key to the base. Construction happens
        /// only through the static instace field.
        /// </summary>
        private PlateCodeNames()
            : base("tblPlateCode", "plateCodeId")
        {
            // Registers PlateCodeInfo; a second registration of the same type would throw.
            AddToDic(typeof(PlateCodeInfo), this);
        }

        /// <summary>
        /// Returns the instace field, spelled as it stands, which was initialized along with the
        /// class.
        /// </summary>
        public static PlateCodeNames Instance
        {
            get { return instace; }
        }

        #region tblPlateCode facade

        /// <summary>
        /// The two columns besides the key, named here for use when building SQL.
        /// </summary>
        public const string PLATECODE = "plateCode";
        public const string REGULAREXPRESSION = "expression";

        #endregion
       
    }


#region ################# Dahua Cameras Tables Columns Facade ##################
    /// <summary>
    /// DahuaCameraNames is a facad class for the tblDahuaCameras table data base .
    /// </summary>
	internal sealed class DahuaCameraNames : BaseNames
    {
        /// <summary>
        /// Singelton Instance
        /// </summary>
        private static readonly DahuaCameraNames instace = new DahuaCameraNames();

        /// <summary>
        /// Passes the Dahua camera table and key column to the base and is called once, by the
        /// static field initializer.
        /// </summary>
        private DahuaCameraNames()
            : base("tblDahuaCameras", "dahuaCameraid")
        {
            // Maps DahuaCameraInfo to this instance in the shared type map.
            AddToDic(typeof(DahuaCameraInfo), this);
        }

        public static DahuaCameraNames Instance
        {
            get { return instace; }
        }

        #region tblDahuaCameras facade

        /// <summary>
        /// Column names of the camera table. Boolean-style columns are prefixed b and the time
        /// column dt.
        /// </summary>
        public const string channel = "iChannel";
        public const string cameraDescription = "tCameraDesc";
        public const string motionSnapShot = "bMotionSnapshot";
        public const string motionDetection = "bMotionDetector";
        public const string motionRecording = "bMotionRecording";
        public const string motionRecordTime = "dtRecordMotionTime";
        /// <summary>
        /// Same string as the key passed by DahuaServerNames, so a camera row's value in this
        /// column refers to a server row's key.
        /// </summary>
        public const string ServerId = "dahuaServerid";
        #endregion

    }
#endregion

#region ################# Dahua Sever Tables Columns Facade ##################
    /// <summary>
    /// DahuaServerNames is a facad class for the tblDahuaServer table data base .
    /// </summary>
	internal sealed class DahuaServerNames : BaseNames
    {


        /// <summary>
        /// Singelton Instance
        /// </summary>
        private static readonly DahuaServerNames instance = new DahuaServerNames();

        /// <summary>
        /// Passes the Dahua server table and its dahuaServerid key to the base.
        /// </summary>
        private DahuaServerNames()
            : base("tblDahuaServer", "dahuaServerid")
        {
            // Registers DahuaServerInfo under this instance.
            AddToDic(typeof(DahuaServerInfo), this);
        }

        public static DahuaServerNames Instance
        {
            get { return instance; }
        }

        #region tblDahuaServer facade

        /// <summary>
        /// Column names of the server table, including connection fields and a channel column.
        /// </summary>
        public const string port = "iTCPPort";
        public const string address = "tIPAddress";
        public const string description = "tDahuaServerDesc";
        public const string userName = "tUsername";
        public const string password = "tPassword";
        public const string dvrChannels = "eDVRChanels";
        public const string isIp = "isIP";
        #endregion
    }
#endregion

#region ################# Reader Group Tables Columns Facade ##################   
     /// <summary>
    /// ReaderGroupNames is a facad class for the tblReaderGroup table data base .
    /// </summary>
    internal sealed class ReaderGroupNames : BaseNames
    {
         /// <summary>
        /// Singelton Instance
        /// </summary>
        private static readonly ReaderGroupNames instance = new ReaderGroupNames();

        /// <summary>
        /// Passes the reader group table and key column to the base.
        /// </summary>
        private ReaderGroupNames()
            : base("tblReaderGroup", "IdReaderGroup")
        {
            // Registers ReaderGroupInfo under this instance.
            AddToDic(typeof(ReaderGroupInfo), this);
        }

        public static ReaderGroupNames Instance
        {
            get { return instance; }
        }

        #region tblReaderGroup facade

        public const string iReaderGroupSlot = "iReaderGroupSlot";
        public const string description = "tDescReaderGroup";
        /// <summary>
        /// Same string as the key column passed by DTNetworksNames.
        /// </summary>
        public const string IdNetwork = "IdNetwork";
        #endregion
    }
#endregion  

#region ################# Reader Panel Tables Columns Facade ##################   
     /// <summary>
    /// ReaderPanelNames is a facad class for the tblReaderPanel table data base .
    /// </summary>
    internal sealed class ReaderPanelNames : BaseNames
    {
         /// <summary>
        /// Singelton Instance
        /// </summary>
        private static readonly ReaderPanelNames instance = new ReaderPanelNames();

        /// <summary>
        /// The key column of this table is simply ID, which is what GetIdName returns for
        /// ReaderPanelInfo.
        /// </summary>
        private ReaderPanelNames()
            : base("tblReaderPanel", "ID")
        {
            // Registers ReaderPanelInfo under this instance.
            AddToDic(typeof(ReaderPanelInfo), this);
        }

        public static ReaderPanelNames Instance
        {
            get { return instance; }
        }

        #region tblReaderPanel facade

        /// <summary>
        /// Same string as the ReaderGroupNames key column; this table links groups, readers and
        /// panels by their ids.
        /// </summary>
        public const string IdReaderGroup = "IdReaderGroup";
        public const string IdReader = "IdReader";
        public const string IdPanel = "IdPanel";
        #endregion
    }
#endregion
#region ################# DTHoliday Tables Columns Facade ##################   
     /// <summary>
    /// DTHolidayNames is a facad class for the tblDTHoliday table data base .
    /// </summary>
    internal sealed class DTHolidayNames : BaseNames
    {
         /// <summary>
        /// Singelton Instance
        /// </summary>
        private static readonly DTHolidayNames instance = new DTHolidayNames();

        /// <summary>
        /// Passes the holiday table and IdDTHoliday key to the base.
        /// </summary>
        private DTHolidayNames()
            : base("tblDTHoliday", "IdDTHoliday")
        {
            // Registers DTHolidayInfo under this instance.
            AddToDic(typeof(DTHolidayInfo), this);
        }

        public static DTHolidayNames Instance
        {
            get { return instance; }
        }

        #region tblDTHoliday facade

        /// <summary>
        /// Date, description and bEvery columns of the holiday table.
        /// </summary>
        public const string dtDate = "dtDate";
        public const string tDescHoliday = "tDescHoliday";
        public const string bEvery = "bEvery";
        #endregion
    }
#endregion

#region ################# DTGlobals Tables Columns Facade ##################   
     /// <summary>
    /// DTGlobalsNames is a facad class for the tblDTGlobals table data base .
    /// </summary>
    internal sealed class DTGlobalsNames : BaseNames
    {
         /// <summary>
        /// Singelton Instance
        /// </summary>
        private static readonly DTGlobalsNames instance = new DTGlobalsNames();

        /// <summary>
        /// Passes the globals table and its key to the base. The table has a single named column
        /// besides the key.
        /// </summary>
        private DTGlobalsNames()
            : base("tblDTGlobals", "IdDTGlobals")
        {
            // Registers DTGlobalsInfo under this instance.
            AddToDic(typeof(DTGlobalsInfo), this);
        }

        public static DTGlobalsNames Instance
        {
            get { return instance; }
        }

        #region tblDTGlobals facade

        public const string iTolerance = "iTolerance";
        #endregion
    }
#endregion
#region ################# DTPatrolData Tables Columns Facade ##################   
     /// <summary>
    /// DTPatrolDataNames is a facad class for the tblDTPatrolData table data base .
    /// </summary>
    internal sealed class DTPatrolDataNames : BaseNames
    {
         /// <summary>
        /// Singelton Instance
        /// </summary>
        private static readonly DTPatrolDataNames instance = new DTPatrolDataNames();

        /// <summary>
        /// Passes the patrol data table and IdDTPatrol key to the base.
        /// </summary>
        private DTPatrolDataNames()
            : base("tblDTPatrolData", "IdDTPatrol")
        {
            // Registers DTPatrolDataInfo under this instance.
            AddToDic(typeof(DTPatrolDataInfo), this);
        }

        public static DTPatrolDataNames Instance
        {
            get { return instance; }
        }

        #region tblDTPatrolData facade

        /// <summary>
        /// These id columns use the same strings as the keys of DTTrackNames, DTReaderNames,
        /// DTTagNames and DTUserNames.
        /// </summary>
        public const string IdDTTrack = "IdDTTrack";
        public const string IdDTReader = "IdDTReader";
        public const string IdDTTag = "IdDTTag";
        public const string dtReadTimeStamp = "dtReadTimeStamp";
        public const string IdDTUser = "IdDTUser";
        public const string IdDTExpectedPatrol = "IdDTExpectedPatrol";
        #endregion
    }
#endregion
#region ################# DTPatrollingPlan Tables Columns Facade ##################   
     /// <summary>
    /// DTPatrollingPlanNames is a facad class for the tblDTPatrollingPlan table data base .
    /// </summary>
    internal sealed class DTPatrollingPlanNames : BaseNames
    {
         /// <summary>
        /// Singelton Instance
        /// </summary>
        private static readonly DTPatrollingPlanNames instance = new DTPatrollingPlanNames();

        /// <summary>
        /// The key string passed here is IdDtPatrol, with lowercase t, as it stands.
        /// </summary>
        private DTPatrollingPlanNames()
            : base("tblDTPatrollingPlan", "IdDtPatrol")
        {
            // Registers DTPatrollingPlanInfo under this instance.
            AddToDic(typeof(DTPatrollingPlanInfo), this);
        }

        public static DTPatrollingPlanNames Instance
        {
            get { return instance; }
        }

        #region tblDTPatrollingPlan facade

        public const string tDescPatrollingPlan = "tDescPatrollingPlan";
        public const string IdDTTrack = "IdDTTrack";
        public const string IdDTTag = "IdDTTag";
        /// <summary>
        /// Two timestamp columns: dtTimeStamp and dtRealTimeStamp.
        /// </summary>
        public const string dtTimeStamp = "dtTimeStamp";
        public const string dtRealTimeStamp = "dtRealTimeStamp";
        public const string IdDTUser = "IdDTUser";
        public const string IdDTReader = "IdDTReader";
        #endregion
    }
#endregion
#region ################# DTPatrol Tables Columns Facade ##################   
     /// <summary>
    /// DTPatrolNames is a facad class for the tblDTPatrol table data base .
    /// </summary>
    internal sealed class DTPatrolNames : BaseNames
    {
         /// <summary>
        /// Singelton Instance
        /// </summary>
        private static readonly DTPatrolNames instance = new DTPatrolNames();

        /// <summary>
        /// Passes the patrol table and IdDTPatrol key to the base. The same key string is also used
        /// by DTPatrolDataNames.
        /// </summary>
        private DTPatrolNames()
            : base("tblDTPatrol", "IdDTPatrol")
        {
            // Registers DTPatrolInfo under this instance.
            AddToDic(typeof(DTPatrolInfo), this);
        }

        public static DTPatrolNames Instance
        {
            get { return instance; }
        }

        #region tblDTPatrol facade

        public const string tDescPatrol = "tDescPatrol";
        public const string dtPatrolDate = "dtPatrolDate";
        public const string IdDTTrack = "IdDTTrack";
        public const string IdDTPatrolRoutine = "IdDTPatrolRoutine";
        /// <summary>
        /// Availability window columns, also present under the same names in DTTrackNames.
        /// </summary>
        public const string dtAvailableFrom = "dtAvailableFrom";
        public const string dtAvailableUntil = "dtAvailableUntil";
        public const string bIsActive = "bIsActive";
        #endregion
    }
#endregion
#region ################# DTReader Tables Columns Facade ##################   
     /// <summary>
    /// DTReaderNames is a facad class for the tblDTReader table data base .
    /// </summary>
    internal sealed class DTReaderNames : BaseNames
    {
         /// <summary>
        /// Singelton Instance
        /// </summary>
        private static readonly DTReaderNames instance = new DTReaderNames();

        /// <summary>
        /// Passes the reader table and IdDTReader key to the base.
        /// </summary>
        private DTReaderNames()
            : base("tblDTReader", "IdDTReader")
        {
            // Registers DTReaderInfo under this instance.
            AddToDic(typeof(DTReaderInfo), this);
        }

        public static DTReaderNames Instance
        {
            get { return instance; }
        }

        #region tblDTReader facade

        public const string tDTReaderDesc = "tDTReaderDesc";
        public const string tLocation = "tLocation";
        /// <summary>
        /// Boolean-prefixed settings columns of the reader table.
        /// </summary>
        public const string bBuzzer = "bBuzzer";
        public const string bLED = "bLED";
        public const string bVibration = "bVibration";
        public const string bDuration = "bDuration";
        public const string bIsActive = "bIsActive";
        #endregion
    }
#endregion
#region ################# DTNetworks Tables Columns Facade ##################   
     /// <summary>
    /// DTNetworksNames is a facad class for the tblDTNetworks table data base .
    /// </summary>
    internal sealed class DTNetworksNames : BaseNames
    {
         /// <summary>
        /// Singelton Instance
        /// </summary>
        private static readonly DTNetworksNames instance = new DTNetworksNames();

        /// <summary>
        /// Passes the networks table and IdNetwork key to the base.
        /// </summary>
        private DTNetworksNames()
            : base("tblDTNetworks", "IdNetwork")
        {
            // Registers DTNetworksInfo under this instance.
            AddToDic(typeof(DTNetworksInfo), this);
        }

        public static DTNetworksNames Instance
        {
            get { return instance; }
        }

        #region tblDTNetworks facade

        public const string tDescNetwork = "tDescNetwork";
        public const string wType = "wType";
        public const string iPort = "iPort";
        /// <summary>
        /// IP address parts are four separate columns, wIp1 to wIp4, each named by its own
        /// constant.
        /// </summary>
        public const string wIp1 = "wIp1";
        public const string wIp2 = "wIp2";
        public const string wIp3 = "wIp3";
        public const string wIp4 = "wIp4";
        public const string bEnabled = "bEnabled";
        public const string iSpeed = "iSpeed";
        public const string wStatus = "wStatus";
        /// <summary>
        /// MAC address parts are six separate columns, MACaddress1 to MACaddress6.
        /// </summary>
        public const string MACaddress1 = "MACaddress1";
        public const string MACaddress2 = "MACaddress2";
        public const string MACaddress3 = "MACaddress3";
        public const string MACaddress4 = "MACaddress4";
        public const string MACaddress5 = "MACaddress5";
        public const string MACaddress6 = "MACaddress6";
        #endregion
    }
#endregion
#region ################# DTWallet Tables Columns Facade ##################   
     /// <summary>
    /// DTWalletNames is a facad class for the tblDTWallet table data base .
    /// </summary>
    internal sealed class DTWalletNames : BaseNames
    {
         /// <summary>
        /// Singelton Instance
        /// </summary>
        private static readonly DTWalletNames instance = new DTWalletNames();

        /// <summary>
        /// Passes the wallet table and IdDTWallet key to the base.
        /// </summary>
        private DTWalletNames()
            : base("tblDTWallet", "IdDTWallet")
        {
            // Registers DTWalletInfo under this instance.
            AddToDic(typeof(DTWalletInfo), this);
        }

        public static DTWalletNames Instance
        {
            get { return instance; }
        }

        #region tblDTWallet facade

        public const string tDTName = "tDTName";
        public const string tDTDesc = "tDTDesc";
        public const string tDTWalletType = "tDTWalletType";
        public const string bIsActive = "bIsActive";
        #endregion
    }
#endregion
#region ################# DTEventCombinations Tables Columns Facade ##################   
     /// <summary>
    /// DTEventCombinationsNames is a facad class for the tblDTEventCombinations table data base .
    /// </summary>
    internal sealed class DTEventCombinationsNames : BaseNames
    {
         /// <summary>
        /// Singelton Instance
        /// </summary>
        private static readonly DTEventCombinationsNames instance = new DTEventCombinationsNames();

        /// <summary>
        /// Passes IdDTWallet as the key column, so GetIdName returns the same string for
        /// DTEventCombinationsInfo as for DTWalletInfo.
        /// </summary>
        private DTEventCombinationsNames()
            : base("tblDTEventCombinations", "IdDTWallet")
        {
            // Registers DTEventCombinationsInfo under this instance.
            AddToDic(typeof(DTEventCombinationsInfo), this);
        }

        public static DTEventCombinationsNames Instance
        {
            get { return instance; }
        }

        #region tblDTEventCombinations facade

        public const string tDTDesc = "tDTDesc";
        public const string eventName = "eventName";
        public const string tDTEventCombination = "tDTEventCombination";
        public const string bIsActive = "bIsActive";
        #endregion
    }
#endregion
#region ################# DTEventHistory Tables Columns Facade ##################   
     /// <summary>
    /// DTEventHistoryNames is a facad class for the tblDTEventHistory table data base .
    /// </summary>
    internal sealed class DTEventHistoryNames : BaseNames
    {
         /// <summary>
        /// Singelton Instance
        /// </summary>
        private static readonly DTEventHistoryNames instance = new DTEventHistoryNames();

        /// <summary>
        /// Passes the event history table and its key to the base.
        /// </summary>
        private DTEventHistoryNames()
            : base("tblDTEventHistory", "IdDTEventHistory")
        {
            // Registers DTEventHistoryInfo under this instance.
            AddToDic(typeof(DTEventHistoryInfo), this);
        }

        public static DTEventHistoryNames Instance
        {
            get { return instance; }
        }

        #region tblDTEventHistory facade

        /// <summary>
        /// Id columns that use the same strings as the wallet, tag and reader keys.
        /// </summary>
        public const string IdDTWallet = "IdDTWallet";
        public const string IdDTTag = "IdDTTag";
        public const string IdDTReader = "IdDTReader";
        public const string EventName = "EventName";
        public const string IdDTGuard = "IdDTGuard";
        public const string dtReadTimeStamp = "dtReadTimeStamp";
        #endregion
    }
#endregion
#region ################# DTHistoryOperatorActions Tables Columns Facade ##################   
     /// <summary>
    /// DTHistoryOperatorActionsNames is a facad class for the tblDTHistoryOperatorActions table data base .
    /// </summary>
    internal sealed class DTHistoryOperatorActionsNames : BaseNames
    {
         /// <summary>
        /// Singelton Instance
        /// </summary>
        private static readonly DTHistoryOperatorActionsNames instance = new DTHistoryOperatorActionsNames();

        /// <summary>
        /// Passes IdDTOperator as the key, which equals the IdDTOperator constant below and the
        /// DTOperatorNames key.
        /// </summary>
        private DTHistoryOperatorActionsNames()
            : base("tblDTHistoryOperatorActions", "IdDTOperator")
        {
            // Registers DTHistoryOperatorActionsInfo under this instance.
            AddToDic(typeof(DTHistoryOperatorActionsInfo), this);
        }

        public static DTHistoryOperatorActionsNames Instance
        {
            get { return instance; }
        }

        #region tblDTHistoryOperatorActions facade

        public const string dtOperatorActionTime = "dtOperatorActionTime";
        public const string IdDTOperator = "IdDTOperator";
        public const string IdDTOperatorAction = "IdDTOperatorAction";
        #endregion
    }
#endregion
#region ################# DTRoute Tables Columns Facade ##################   
     /// <summary>
    /// DTRouteNames is a facad class for the tblDTRoute table data base .
    /// </summary>
    internal sealed class DTRouteNames : BaseNames
    {
         /// <summary>
        /// Singelton Instance
        /// </summary>
        private static readonly DTRouteNames instance = new DTRouteNames();

        /// <summary>
        /// Passes the route table and IdDTRoute key to the base.
        /// </summary>
        private DTRouteNames()
            : base("tblDTRoute", "IdDTRoute")
        {
            // Registers DTRouteInfo under this instance.
            AddToDic(typeof(DTRouteInfo), this);
        }

        public static DTRouteNames Instance
        {
            get { return instance; }
        }

        #region tblDTRoute facade

        public const string tDTRouteDesc = "tDTRouteDesc";
        public const string dtPatrolDate = "dtPatrolDate";
        /// <summary>
        /// The track column here is DTTrackId, not the IdDTTrack spelling used by the other tables.
        /// </summary>
        public const string DTTrackId = "DTTrackId";
        #endregion
    }
#endregion
#region ################# DTOperator Tables Columns Facade ##################   
     /// <summary>
    /// DTOperatorNames is a facad class for the tblDTOperator table data base .
    /// </summary>
    internal sealed class DTOperatorNames : BaseNames
    {
         /// <summary>
        /// Singelton Instance
        /// </summary>
        private static readonly DTOperatorNames instance = new DTOperatorNames();

        /// <summary>
        /// Passes the operator table and IdDTOperator key to the base.
        /// </summary>
        private DTOperatorNames()
            : base("tblDTOperator", "IdDTOperator")
        {
            // Registers DTOperatorInfo under this instance.
            AddToDic(typeof(DTOperatorInfo), this);
        }

        public static DTOperatorNames Instance
        {
            get { return instance; }
        }

        #region tblDTOperator facade

        public const string tDescOperator = "tDescOperator";
        public const string bMaster = "bMaster";
        public const string tPassword = "tPassword";
        #endregion
    }
#endregion
#region ################# DTTag Tables Columns Facade ##################   
     /// <summary>
    /// DTTagNames is a facad class for the tblDTTag table data base .
    /// </summary>
    internal sealed class DTTagNames : BaseNames
    {
         /// <summary>
        /// Singelton Instance
        /// </summary>
        private static readonly DTTagNames instance = new DTTagNames();

        /// <summary>
        /// Passes the tag table and IdDTTag key to the base.
        /// </summary>
        private DTTagNames()
            : base("tblDTTag", "IdDTTag")
        {
            // Registers DTTagInfo under this instance.
            AddToDic(typeof(DTTagInfo), this);
        }

        public static DTTagNames Instance
        {
            get { return instance; }
        }

        #region tblDTTag facade

        public const string iColor = "iColor";
        public const string tDTTagDesc = "tDTTagDesc";
        public const string tLocation = "tLocation";
        /// <summary>
        /// Wallet column and position-in-wallet column of a tag row.
        /// </summary>
        public const string WalletID = "WalletID";
        public const string IndexInWallet = "IndexInWallet";
        public const string DigitalTagID = "DigitalTagID";
        public const string eventName = "eventName";
        public const string bIsActive = "bIsActive";
        /// <summary>
        /// Tag type column, named in addition to the tag key column.
        /// </summary>
        public const string IdDTTagType = "IdDTTagType";
        #endregion
    }
#endregion
#region ################# DTReport Tables Columns Facade ##################   
     /// <summary>
    /// DTReportNames is a facad class for the tblDTReports table data base .
    /// </summary>
    internal sealed class DTReportNames : BaseNames
    {
         /// <summary>
        /// Singelton Instance
        /// </summary>
        private static readonly DTReportNames instance = new DTReportNames();

        /// <summary>
        /// The table name passed here is plural, tblDTReports.
        /// </summary>
        private DTReportNames()
            : base("tblDTReports", "IdDTReport")
        {
            // Registers DTReportInfo under this instance.
            AddToDic(typeof(DTReportInfo), this);
        }

        public static DTReportNames Instance
        {
            get { return instance; }
        }

        #region tblDTReports facade

        public const string tDTReportDesc = "tDTReportDesc";
        #endregion
    }
#endregion
#region ################# DTTrack Tables Columns Facade ##################   
     /// <summary>
    /// DTTrackNames is a facad class for the tblDTTrack table data base .
    /// </summary>
    internal sealed class DTTrackNames : BaseNames
    {
         /// <summary>
        /// Singelton Instance
        /// </summary>
        private static readonly DTTrackNames instance = new DTTrackNames();

        /// <summary>
        /// Passes the track table and IdDTTrack key to the base.
        /// </summary>
        private DTTrackNames()
            : base("tblDTTrack", "IdDTTrack")
        {
            // Registers DTTrackInfo under this instance.
            AddToDic(typeof(DTTrackInfo), this);
        }

        public static DTTrackNames Instance
        {
            get { return instance; }
        }

        #region tblDTTrack facade

        public const string tDTTrackDesc = "tDTTrackDesc";
        public const string dtAvailableFrom = "dtAvailableFrom";
        public const string dtAvailableUntil = "dtAvailableUntil";
        /// <summary>
        /// Boolean column alongside the availability window columns.
        /// </summary>
        public const string bValidTime = "bValidTime";
        public const string bIsActive = "bIsActive";
        #endregion

    }
#endregion
#region ################# DTTrackTag Tables Columns Facade ##################   
     /// <summary>
    /// DTTrackTagNames is a facad class for the tblDTTrackTag table data base .
    /// </summary>
    internal sealed class DTTrackTagNames : BaseNames
    {
         /// <summary>
        /// Singelton Instance
        /// </summary>
        private static readonly DTTrackTagNames instance = new DTTrackTagNames();

        /// <summary>
        /// The key column passed is IdDTTrack, the same string as the DTTrackNames key, so
        /// GetIdName returns the track column for DTTrackTagInfo.
        /// </summary>
        private DTTrackTagNames()
            : base("tblDTTrackTag", "IdDTTrack")
        {
            // Registers DTTrackTagInfo under this instance.
            AddToDic(typeof(DTTrackTagInfo), this);
        }

        public static DTTrackTagNames Instance
        {
            get { return instance; }
        }

        #region tblDTTrackTag facade

        public const string IdDTTag = "IdDTTag";
        public const string tDTTagDesc = "tDTTagDesc";
        /// <summary>
        /// Interval and position-in-track columns of a track-tag row.
        /// </summary>
        public const string iInterval = "iInterval";
        public const string IndexInTrack = "IndexInTrack";
        #endregion
    }
#endregion
#region ################# DTUser Tables Columns Facade ##################   
     /// <summary>
    /// DTUserNames is a facad class for the tblDTUser table data base .
    /// </summary>
    internal sealed class DTUserNames : BaseNames
    {
         /// <summary>
        /// Singelton Instance
        /// </summary>
        private static readonly DTUserNames instance = new DTUserNames();

        /// <summary>
        /// Passes the user table and IdDTUser key to the base.
        /// </summary>
        private DTUserNames()
            : base("tblDTUser", "IdDTUser")
        {
            // Registers DTUserInfo under this instance.
            AddToDic(typeof(DTUserInfo), this);
        }

        public static DTUserNames Instance
        {
            get { return instance; }
        }

        #region tblDTUser facade

        public const string tLastName = "tLastName";
        public const string tFirstName = "tFirstName";
        public const string tAddress = "tAddress";
        public const string tEmail = "tEmail";
        public const string tTel = "tTel";
        public const string tNotes = "tNotes";
        public const string tFax = "tFax";
        public const string dtEmpDate = "dtEmpDate";
        public const string tMobile = "tMobile";
        public const string tPosition = "tPosition";
        public const string tCar = "tCar";
        public const string tHomeTel = "tHomeTel";
        public const string tMiddleName = "tMiddleName";
        /// <summary>
        /// Picture column of the user table.
        /// </summary>
        public const string imgPicture = "imgPicture";
        public const string tIdentification = "tIdentification";
        public const string tCity = "tCity";
        public const string tCountry = "tCountry";
        public const string tState = "tState";
        public const string tZIP = "tZIP";
        public const string bIsGuard = "bIsGuard";
        public const string bIsActive = "bIsActive";
        /// <summary>
        /// Same string as the DTTagNames key column.
        /// </summary>
        public const string IdDTTag = "IdDTTag";
        #endregion

    }
#endregion

    #region InterlockGroup Table Columns Facade ##################   

    /// <summary>
    /// Names for the interlock group table, with the table and key also held as constants.
    /// </summary>
    internal sealed class InterlockGroupNames : BaseNames
    {

        /// <summary>
        /// Equals the literal passed to the base constructor below.
        /// </summary>
        public const string InterlockGroupTableName = "tblInterlockGroup";


        public const string IdInterlockGroup = "IdInterlockGroup";
        public const string description = "tInterlockGroupDescription";
        public const string dtLockTime = "dtLockTime";
        /// <summary>
        /// Network and network group columns of an interlock group row.
        /// </summary>
        public const string NetworkID = "NetworkID";
        public const string NetworkGroupID = "NetworkGroupID";

        /// <summary>
        /// Singelton Instance
        /// </summary>
        private static readonly InterlockGroupNames instance = new InterlockGroupNames();

        /// <summary>
        /// Passes literals equal to InterlockGroupTableName and IdInterlockGroup, so both must be
        /// changed together.
        /// </summary>
        private InterlockGroupNames()
            : base("tblInterlockGroup", "IdInterlockGroup")
        {
            // Registers InterlockGroupInfo under this instance.
            AddToDic(typeof(InterlockGroupInfo), this);

        }

        /// <summary>
        /// Singelton Instance
        /// </summary>
        public static InterlockGroupNames Instance
        {
            get { return InterlockGroupNames.instance; }
        }

    }
    #endregion

    #region InterlockGroupDoor TableColumns Facade ##################   
    /// <summary>
    /// Names for the door membership table of interlock groups.
    /// </summary>
    internal sealed class InterlockGroupDoorNames : BaseNames
    {
        public const string InterlockGroupDoorTableName = "tblInterlockGroupDoor";


        public const string IdInterlockGroupDoor = "IdInterlockGroupDoor";
        /// <summary>
        /// Same string as the InterlockGroupNames key, linking each door row to its group.
        /// </summary>
        public const string IdInterlockGroup = "IdInterlockGroup";
        public const string DoorID = "DoorID";
        public const string IdOutput = "IdOutput";

        /// <summary>
        /// Singelton Instance
        /// </summary>
        private static readonly InterlockGroupDoorNames instance = new InterlockGroupDoorNames();


        /// <summary>
        /// Passes literals equal to the table and key constants above.
        /// </summary>
        private InterlockGroupDoorNames()
            : base("tblInterlockGroupDoor", "IdInterlockGroupDoor")
        {
            // Registers InterlockGroupDoorInfo under this instance.
            AddToDic(typeof(InterlockGroupDoorInfo), this);
        }

        /// <summary>
        /// Singelton Instance
        /// </summary>
        public static InterlockGroupDoorNames Instance
        {
            get { return InterlockGroupDoorNames.instance; }
        }

    }
    #endregion

    #region General
    
    /// <summary>
    /// Names for the credential type table. Only the non-key columns are held as constants.
    /// </summary>
    internal sealed class CredentialTypeNames : BaseNames
    {
        public const string mainType = "MainType";
        public const string subType = "SubType";
        public const string isReadOnly = "IsReadOnly";
        /// <summary>
        /// The constant and column casing differ here: IsDefault maps to isDefault, while
        /// isReadOnly maps to IsReadOnly.
        /// </summary>
        public const string IsDefault = "isDefault";

        /// <summary>
        /// Singelton Instance
        /// </summary>
        private static readonly CredentialTypeNames instace = new CredentialTypeNames();

        /// <summary>
        /// Passes the credential type table and IdCredentialType key to the base.
        /// </summary>
        private CredentialTypeNames()
            : base("tblCredentialType", "IdCredentialType")
        {
            // Registers CredentialTypeInfo under this instance.
            AddToDic(typeof(CredentialTypeInfo), this);
        }

        public static CredentialTypeNames Instance
        {
            get { return instace; }
        }
    }
    #endregion
    /// <summary>
    /// Represents Base Names. Will call when an entity name must be read 
    /// </summary>
    internal class BaseNames
    {
        /// <summary>
        /// Set once by the constructor and returned by GetTableName.
        /// </summary>
        protected string tableName = string.Empty;
        /// <summary>
        /// Set once by the constructor and returned by GetIdName.
        /// </summary>
        protected string idName = string.Empty;
        /// <summary>
        /// Static, so one map is shared by every subclass. Each names class adds itself here once,
        /// during its own static initialization.
        /// </summary>
        private static Dictionary<Type, BaseNames> NameDictionary = new Dictionary<Type, BaseNames>();
        /// <summary>
        /// Shared map from entity type to a data-access object, filled only through AddDal. Nothing
        /// in the names classes here adds to it.
        /// </summary>
        private static Dictionary<Type, IGenOperation> DbDictionary = new Dictionary<Type, IGenOperation>();

        /// <summary>
        /// Every subclass must supply a table name and key column through this constructor, since
        /// it is the only one.
        /// </summary>
        internal BaseNames(string pTableName, string pId)
        {
            tableName = pTableName;
            idName = pId;
        }

        /// <summary>
        /// Add New mapping {type- Entity}
        /// </summary>
        /// <param name="type">Entity Type </param>
        /// <param name="name">Entity name</param>
        protected void AddToDic(Type type, BaseNames name)
        {
            // Dictionary.Add throws ArgumentException if the type is already present and
            // ArgumentNullException if the type is null, so each entity type can be registered
            // once.
            NameDictionary.Add(type, name);
        }

        /// <summary>
        /// Add New mapping {type-MusketeerDal}
        /// </summary>
        /// <param name="type">Entity</param>
        /// <param name="dal">MusketeerDal</param>
        internal void AddDal(Type type, IGenOperation dal)
        {
            // Writes to the shared static map, so the instance it is called on does not matter.
            // Adding the same type twice throws ArgumentException.
            DbDictionary.Add(type, dal);
        }

        /// <summary>
        /// Get BaseNames By type
        /// </summary>
        /// <param name="type">Entity Type</param>
        /// <returns>Base Names</returns>
        internal BaseNames GetNameByType(Type type)
        {
            // Any instance can resolve any registered type, because the map is static. An
            // unregistered type, such as one whose names class has not been initialized yet, makes
            // the indexer throw KeyNotFoundException. For example, asking for typeof(DTUserInfo)
            // before DTUserNames has been touched may fail.
            return NameDictionary[type];
        }

        /// <summary>
        /// Get Dal By type
        /// </summary>
        /// <param name="type">Entity</param>
        /// <returns>MusketeerDal</returns>
        internal IGenOperation GetDalByType(Type type)
        {
            // Throws KeyNotFoundException unless AddDal has already been called for the type.
            return DbDictionary[type];
        }

        /// <summary>
        /// Get Table Name
        /// </summary>
        /// <returns>Table Name</returns>
        internal string GetTableName()
        {
            // Returns the table name given to the constructor, for example tblDTUser for the
            // DTUserNames instance.
            return tableName;
        }

        /// <summary>
        /// Get Id Name
        /// </summary>
        /// <returns>Id</returns>
        internal string GetIdName()
        {
            // Returns the key column given to the constructor, for example IdDTWallet for both the
            // wallet and event combination instances.
            return idName;
        }
    
    }

}
