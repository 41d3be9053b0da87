/*
 * Defines serializable data objects: a link from a vehicle access group to a timezone and its
 * cameras, the timezone type with its day-of-year enum, a camera, a family of const-data classes
 * and SMTP mail settings. Every class but EmailSettings derives from ACDBObject, and each const
 * class extends ConstData, adding its own limits, bit arrays or timings. Every property is a plain
 * DataMember auto-property except HlxFlags, which reads as 0 and discards writes. No class here
 * checks ranges or one value against another.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    /// <summary>
    /// Ties one vehicle access group, held only as its integer id, to a full timezone object and a
    /// list of camera objects.
    /// </summary>
    [DataContract, Serializable]
    public class AccessGrpCameraTZ : ACDBObject
    {
        #region [Public] fields

        [DataMember]
        public int VehicleAccessGroupId { get; set; }

        /// <summary>
        /// This is held as a whole AC_Timezone rather than an id, so serializing the link also
        /// serializes the timezone nested inside it.
        /// </summary>
        [DataMember]
        public AC_Timezone Timezone { get; set; }

        /// <summary>
        /// There is no initializer, so Cameras is null until assigned or deserialized; callers
        /// cannot assume an empty list.
        /// </summary>
        [DataMember]
        public List<Camera> Cameras { get; set; }

        #endregion
    }

    /// <summary>
    /// Adds only the nested YearDay enum and a fixed-zero HlxFlags to ACDBObject.
    /// </summary>
    [DataContract, Serializable]
    public class AC_Timezone : ACDBObject
    {
        #region [Enum] YearDay

        /// <summary>
        /// Numbers every day of a leap year implicitly, 366 members from January1 (0) to December31
        /// (365), with Leap in the slot of the 29th of February. In a leap year the value is
        /// DateTime.DayOfYear - 1. In other years it is DayOfYear - 1 before March and DayOfYear
        /// from March on, because Leap is skipped. Worked: March 1 has DayOfYear 61 in a leap year
        /// and 60 otherwise, and both give March1 (60). Adding or removing any member shifts every
        /// later day.
        /// </summary>
        [DataContract, Serializable]
        public enum YearDay
        {
            /// <summary>
            /// January takes 0 to 30, so JanuaryN is N - 1.
            /// </summary>
            [EnumMember]
            January1,
            [EnumMember]
            January2,
            [EnumMember]
            January3,
            [EnumMember]
            January4,
            [EnumMember]
            January5,
            [EnumMember]
            January6,
            [EnumMember]
            January7,
            [EnumMember]
            January8,
            [EnumMember]
            January9,
            [EnumMember]
            January10,
            [EnumMember]
            January11,
            [EnumMember]
            January12,
            [EnumMember]
            January13,
            [EnumMember]
            January14,
            [EnumMember]
            January15,
            [EnumMember]
            January16,
            [EnumMember]
            January17,
            [EnumMember]
            January18,
            [EnumMember]
            January19,
            [EnumMember]
            January20,
            [EnumMember]
            January21,
            [EnumMember]
            January22,
            [EnumMember]
            January23,
            [EnumMember]
            January24,
            [EnumMember]
            January25,
            [EnumMember]
            January26,
            [EnumMember]
            January27,
            [EnumMember]
            January28,
            [EnumMember]
            January29,
            [EnumMember]
            January30,
            [EnumMember]
            January31,

            /// <summary>
            /// February starts at 31, after January's 31 days, and February28 is 58.
            /// </summary>
            [EnumMember]
            February1,
            [EnumMember]
            February2,
            [EnumMember]
            February3,
            [EnumMember]
            February4,
            [EnumMember]
            February5,
            [EnumMember]
            February6,
            [EnumMember]
            February7,
            [EnumMember]
            February8,
            [EnumMember]
            February9,
            [EnumMember]
            February10,
            [EnumMember]
            February11,
            [EnumMember]
            February12,
            [EnumMember]
            February13,
            [EnumMember]
            February14,
            [EnumMember]
            February15,
            [EnumMember]
            February16,
            [EnumMember]
            February17,
            [EnumMember]
            February18,
            [EnumMember]
            February19,
            [EnumMember]
            February20,
            [EnumMember]
            February21,
            [EnumMember]
            February22,
            [EnumMember]
            February23,
            [EnumMember]
            February24,
            [EnumMember]
            February25,
            [EnumMember]
            February26,
            [EnumMember]
            February27,
            [EnumMember]
            February28,

            /// <summary>
            /// Leap is 59, the only slot between February28 (58) and March1 (60), and no other
            /// year's date maps to it.
            /// </summary>
            [EnumMember]
            Leap,

            /// <summary>
            /// March starts at 60 whatever the year, because Leap keeps its slot; March31 is 90.
            /// </summary>
            [EnumMember]
            March1,
            [EnumMember]
            March2,
            [EnumMember]
            March3,
            [EnumMember]
            March4,
            [EnumMember]
            March5,
            [EnumMember]
            March6,
            [EnumMember]
            March7,
            [EnumMember]
            March8,
            [EnumMember]
            March9,
            [EnumMember]
            March10,
            [EnumMember]
            March11,
            [EnumMember]
            March12,
            [EnumMember]
            March13,
            [EnumMember]
            March14,
            [EnumMember]
            March15,
            [EnumMember]
            March16,
            [EnumMember]
            March17,
            [EnumMember]
            March18,
            [EnumMember]
            March19,
            [EnumMember]
            March20,
            [EnumMember]
            March21,
            [EnumMember]
            March22,
            [EnumMember]
            March23,
            [EnumMember]
            March24,
            [EnumMember]
            March25,
            [EnumMember]
            March26,
            [EnumMember]
            March27,
            [EnumMember]
            March28,
            [EnumMember]
            March29,
            [EnumMember]
            March30,
            [EnumMember]
            March31,

            /// <summary>
            /// April starts at 91, which is 60 plus March's 31 days; April30 is 120.
            /// </summary>
            [EnumMember]
            April1,
            [EnumMember]
            April2,
            [EnumMember]
            April3,
            [EnumMember]
            April4,
            [EnumMember]
            April5,
            [EnumMember]
            April6,
            [EnumMember]
            April7,
            [EnumMember]
            April8,
            [EnumMember]
            April9,
            [EnumMember]
            April10,
            [EnumMember]
            April11,
            [EnumMember]
            April12,
            [EnumMember]
            April13,
            [EnumMember]
            April14,
            [EnumMember]
            April15,
            [EnumMember]
            April16,
            [EnumMember]
            April17,
            [EnumMember]
            April18,
            [EnumMember]
            April19,
            [EnumMember]
            April20,
            [EnumMember]
            April21,
            [EnumMember]
            April22,
            [EnumMember]
            April23,
            [EnumMember]
            April24,
            [EnumMember]
            April25,
            [EnumMember]
            April26,
            [EnumMember]
            April27,
            [EnumMember]
            April28,
            [EnumMember]
            April29,
            [EnumMember]
            April30,

            /// <summary>
            /// May starts at 121 (91 plus April's 30 days) and May31 is 151.
            /// </summary>
            [EnumMember]
            May1,
            [EnumMember]
            May2,
            [EnumMember]
            May3,
            [EnumMember]
            May4,
            [EnumMember]
            May5,
            [EnumMember]
            May6,
            [EnumMember]
            May7,
            [EnumMember]
            May8,
            [EnumMember]
            May9,
            [EnumMember]
            May10,
            [EnumMember]
            May11,
            [EnumMember]
            May12,
            [EnumMember]
            May13,
            [EnumMember]
            May14,
            [EnumMember]
            May15,
            [EnumMember]
            May16,
            [EnumMember]
            May17,
            [EnumMember]
            May18,
            [EnumMember]
            May19,
            [EnumMember]
            May20,
            [EnumMember]
            May21,
            [EnumMember]
            May22,
            [EnumMember]
            May23,
            [EnumMember]
            May24,
            [EnumMember]
            May25,
            [EnumMember]
            May26,
            [EnumMember]
            May27,
            [EnumMember]
            May28,
            [EnumMember]
            May29,
            [EnumMember]
            May30,
            [EnumMember]
            May31,

            /// <summary>
            /// June starts at 152 and June30 is 181.
            /// </summary>
            [EnumMember]
            June1,
            [EnumMember]
            June2,
            [EnumMember]
            June3,
            [EnumMember]
            June4,
            [EnumMember]
            June5,
            [EnumMember]
            June6,
            [EnumMember]
            June7,
            [EnumMember]
            June8,
            [EnumMember]
            June9,
            [EnumMember]
            June10,
            [EnumMember]
            June11,
            [EnumMember]
            June12,
            [EnumMember]
            June13,
            [EnumMember]
            June14,
            [EnumMember]
            June15,
            [EnumMember]
            June16,
            [EnumMember]
            June17,
            [EnumMember]
            June18,
            [EnumMember]
            June19,
            [EnumMember]
            June20,
            [EnumMember]
            June21,
            [EnumMember]
            June22,
            [EnumMember]
            June23,
            [EnumMember]
            June24,
            [EnumMember]
            June25,
            [EnumMember]
            June26,
            [EnumMember]
            June27,
            [EnumMember]
            June28,
            [EnumMember]
            June29,
            [EnumMember]
            June30,

            /// <summary>
            /// July starts at 182 (152 plus June's 30 days) and July31 is 212.
            /// </summary>
            [EnumMember]
            July1,
            [EnumMember]
            July2,
            [EnumMember]
            July3,
            [EnumMember]
            July4,
            [EnumMember]
            July5,
            [EnumMember]
            July6,
            [EnumMember]
            July7,
            [EnumMember]
            July8,
            [EnumMember]
            July9,
            [EnumMember]
            July10,
            [EnumMember]
            July11,
            [EnumMember]
            July12,
            [EnumMember]
            July13,
            [EnumMember]
            July14,
            [EnumMember]
            July15,
            [EnumMember]
            July16,
            [EnumMember]
            July17,
            [EnumMember]
            July18,
            [EnumMember]
            July19,
            [EnumMember]
            July20,
            [EnumMember]
            July21,
            [EnumMember]
            July22,
            [EnumMember]
            July23,
            [EnumMember]
            July24,
            [EnumMember]
            July25,
            [EnumMember]
            July26,
            [EnumMember]
            July27,
            [EnumMember]
            July28,
            [EnumMember]
            July29,
            [EnumMember]
            July30,
            [EnumMember]
            July31,

            /// <summary>
            /// August starts at 213 and August31 is 243.
            /// </summary>
            [EnumMember]
            August1,
            [EnumMember]
            August2,
            [EnumMember]
            August3,
            [EnumMember]
            August4,
            [EnumMember]
            August5,
            [EnumMember]
            August6,
            [EnumMember]
            August7,
            [EnumMember]
            August8,
            [EnumMember]
            August9,
            [EnumMember]
            August10,
            [EnumMember]
            August11,
            [EnumMember]
            August12,
            [EnumMember]
            August13,
            [EnumMember]
            August14,
            [EnumMember]
            August15,
            [EnumMember]
            August16,
            [EnumMember]
            August17,
            [EnumMember]
            August18,
            [EnumMember]
            August19,
            [EnumMember]
            August20,
            [EnumMember]
            August21,
            [EnumMember]
            August22,
            [EnumMember]
            August23,
            [EnumMember]
            August24,
            [EnumMember]
            August25,
            [EnumMember]
            August26,
            [EnumMember]
            August27,
            [EnumMember]
            August28,
            [EnumMember]
            August29,
            [EnumMember]
            August30,
            [EnumMember]
            August31,

            /// <summary>
            /// September starts at 244, after August's 31 days, and September30 is 273.
            /// </summary>
            [EnumMember]
            September1,
            [EnumMember]
            September2,
            [EnumMember]
            September3,
            [EnumMember]
            September4,
            [EnumMember]
            September5,
            [EnumMember]
            September6,
            [EnumMember]
            September7,
            [EnumMember]
            September8,
            [EnumMember]
            September9,
            [EnumMember]
            September10,
            [EnumMember]
            September11,
            [EnumMember]
            September12,
            [EnumMember]
            September13,
            [EnumMember]
            September14,
            [EnumMember]
            September15,
            [EnumMember]
            September16,
            [EnumMember]
            September17,
            [EnumMember]
            September18,
            [EnumMember]
            September19,
            [EnumMember]
            September20,
            [EnumMember]
            September21,
            [EnumMember]
            September22,
            [EnumMember]
            September23,
            [EnumMember]
            September24,
            [EnumMember]
            September25,
            [EnumMember]
            September26,
            [EnumMember]
            September27,
            [EnumMember]
            September28,
            [EnumMember]
            September29,
            [EnumMember]
            September30,

            /// <summary>
            /// October starts at 274 and October31 is 304.
            /// </summary>
            [EnumMember]
            October1,
            [EnumMember]
            October2,
            [EnumMember]
            October3,
            [EnumMember]
            October4,
            [EnumMember]
            October5,
            [EnumMember]
            October6,
            [EnumMember]
            October7,
            [EnumMember]
            October8,
            [EnumMember]
            October9,
            [EnumMember]
            October10,
            [EnumMember]
            October11,
            [EnumMember]
            October12,
            [EnumMember]
            October13,
            [EnumMember]
            October14,
            [EnumMember]
            October15,
            [EnumMember]
            October16,
            [EnumMember]
            October17,
            [EnumMember]
            October18,
            [EnumMember]
            October19,
            [EnumMember]
            October20,
            [EnumMember]
            October21,
            [EnumMember]
            October22,
            [EnumMember]
            October23,
            [EnumMember]
            October24,
            [EnumMember]
            October25,
            [EnumMember]
            October26,
            [EnumMember]
            October27,
            [EnumMember]
            October28,
            [EnumMember]
            October29,
            [EnumMember]
            October30,
            [EnumMember]
            October31,

            /// <summary>
            /// November starts at 305 and November30 is 334.
            /// </summary>
            [EnumMember]
            November1,
            [EnumMember]
            November2,
            [EnumMember]
            November3,
            [EnumMember]
            November4,
            [EnumMember]
            November5,
            [EnumMember]
            November6,
            [EnumMember]
            November7,
            [EnumMember]
            November8,
            [EnumMember]
            November9,
            [EnumMember]
            November10,
            [EnumMember]
            November11,
            [EnumMember]
            November12,
            [EnumMember]
            November13,
            [EnumMember]
            November14,
            [EnumMember]
            November15,
            [EnumMember]
            November16,
            [EnumMember]
            November17,
            [EnumMember]
            November18,
            [EnumMember]
            November19,
            [EnumMember]
            November20,
            [EnumMember]
            November21,
            [EnumMember]
            November22,
            [EnumMember]
            November23,
            [EnumMember]
            November24,
            [EnumMember]
            November25,
            [EnumMember]
            November26,
            [EnumMember]
            November27,
            [EnumMember]
            November28,
            [EnumMember]
            November29,
            [EnumMember]
            November30,

            /// <summary>
            /// December starts at 335 and ends with December31 at 365, the highest value of the
            /// enum.
            /// </summary>
            [EnumMember]
            December1,
            [EnumMember]
            December2,
            [EnumMember]
            December3,
            [EnumMember]
            December4,
            [EnumMember]
            December5,
            [EnumMember]
            December6,
            [EnumMember]
            December7,
            [EnumMember]
            December8,
            [EnumMember]
            December9,
            [EnumMember]
            December10,
            [EnumMember]
            December11,
            [EnumMember]
            December12,
            [EnumMember]
            December13,
            [EnumMember]
            December14,
            [EnumMember]
            December15,
            [EnumMember]
            December16,
            [EnumMember]
            December17,
            [EnumMember]
            December18,
            [EnumMember]
            December19,
            [EnumMember]
            December20,
            [EnumMember]
            December21,
            [EnumMember]
            December22,
            [EnumMember]
            December23,
            [EnumMember]
            December24,
            [EnumMember]
            December25,
            [EnumMember]
            December26,
            [EnumMember]
            December27,
            [EnumMember]
            December28,
            [EnumMember]
            December29,
            [EnumMember]
            December30,
            [EnumMember]
            December31,
        }

        #endregion

        #region [Public] fields

        /// <summary>
        /// The getter always returns 0 and the setter ignores its value. Serialization therefore
        /// always writes 0, any HlxFlags received is dropped on deserialization, and assigning it
        /// in code has no effect.
        /// </summary>
        [DataMember]
        public long HlxFlags { get { return 0; } set { } }   // for compatibility with HLX

        #endregion
    }

    /// <summary>
    /// Adds two properties to ACDBObject: a LinkedDevices object of a type from the DBServices
    /// namespace, and an integer link id that stays 0 until assigned.
    /// </summary>
    [DataContract, Serializable]
    public class Camera : ACDBObject
    {
        #region [Public] properties

        /// <summary>
        /// This is null until assigned, and it is serialized nested inside the camera rather than
        /// by reference.
        /// </summary>
        [DataMember]
        public DBServices.CameraLinkedDevices LinkedDevices { get; set; }

        [DataMember]
        public int VehicleAccessGrpCameraTZId { get; set; }       // used for [Patrol Camera List] - VehicleAccessGrpCameraTZ [TimeZone] calculation

        #endregion
    }



    /// <summary>
    /// The base of every Const* class below. ObjectMember and Value are both strings, so a number
    /// kept in Value has to be parsed by whoever reads it. Subclasses add typed fields beside these
    /// two.
    /// </summary>
    [DataContract, Serializable]
    public class ConstData : ACDBObject
    {
        #region [Public] fields

        [DataMember]
        public string ObjectMember { get; set; }

        [DataMember]
        public string Value { get; set; }

        #endregion
    }

    #region [Public] CONST classes

    /// <summary>
    /// MinTimeInterval and MaxTimeInterval are plain ints with no ordering check, so a minimum
    /// above the maximum is stored as given.
    /// </summary>
    [DataContract, Serializable]
    public class ConstAntipassback : ConstData
    {
        #region [Public] properties

        [DataMember]
        public int MinTimeInterval { get; set; }

        [DataMember]
        public int MaxTimeInterval { get; set; }

        /// <summary>
        /// This has the same fixed-zero behaviour as AC_Timezone.HlxFlags: reads return 0 and
        /// assignments are discarded.
        /// </summary>
        [DataMember]
        public long HlxFlags { get { return 0; } set { } }   // for compatibility with HLX

        #endregion
    }

    /// <summary>
    /// Holds an IntervalFrom..IntervalTo pair together with a byte array and a char array. The
    /// arrays are null until assigned and have no length rule in this class.
    /// </summary>
    [DataContract, Serializable]
    public class ConstAutoRelock : ConstData
    {
        #region [Public] properties

        [DataMember]
        public int IntervalFrom { get; set; }

        [DataMember]
        public int IntervalTo { get; set; }

        [DataMember]
        public byte[] BitArray { get; set; }

        [DataMember]
        public char[] NumericStr { get; set; }

        #endregion
    }

    /// <summary>
    /// Holds a MinTime/MaxTime pair and a fixed-zero HlxFlags. The pair is not checked against
    /// itself.
    /// </summary>
    [DataContract, Serializable]
    public class ConstBaudrate : ConstData
    {
        #region [Public] properties

        [DataMember]
        public int MinTime { get; set; }

        [DataMember]
        public int MaxTime { get; set; }

        /// <summary>
        /// This is fixed at 0 like the other HlxFlags, so a value set on a ConstBaudrate is never
        /// kept or serialized.
        /// </summary>
        [DataMember]
        public long HlxFlags { get { return 0; } set { } }   // for compatibility with HLX
        #endregion
    }

    /// <summary>
    /// It adds no members, so it carries only what ConstData does; only its type tells it apart
    /// from a plain ConstData.
    /// </summary>
    [DataContract, Serializable]
    public class ConstComplexStruct : ConstData
    {
        #region [Public] properties


        #endregion
    }

    /// <summary>
    /// MinTime, MaxTime and CurrentTime are independent ints. Nothing keeps CurrentTime inside
    /// MinTime..MaxTime, so 5 with a range of 10 to 20 is stored as is.
    /// </summary>
    [DataContract, Serializable]
    public class ConstCS : ConstData
    {
        #region [Public] properties

        [DataMember]
        public int MinTime { get; set; }

        [DataMember]
        public int MaxTime { get; set; }

        [DataMember]
        public int CurrentTime { get; set; }

        #endregion
    }

    /// <summary>
    /// Keeps the bit data twice, as strings in BitArray and as bytes in BitByteArray. They are
    /// separate properties, so updating one does not update the other.
    /// </summary>
    [DataContract, Serializable]
    public class ConstDes_ReaderFormat : ConstData
    {
        #region [Public] properties

        /// <summary>
        /// Unlike ConstDesFormat.BitArray and ConstAutoRelock.BitArray, which are byte[], this
        /// BitArray is a string[]; code moving data between these classes has to convert it.
        /// </summary>
        [DataMember]
        public string[] BitArray { get; set; }

        [DataMember]
        public byte[] BitByteArray { get; set; }

        [DataMember]
        public char[] NumericStr { get; set; }


        /// <summary>
        /// This reads as eAuxTypeReaderFormat.None (0) until it is set.
        /// </summary>
        [DataMember]
        public eAuxTypeReaderFormat AuxTypeReaderFormatValue { get; set; }

        #endregion
    }

    /// <summary>
    /// The byte-array form of the format data: BitArray is byte[] here, next to the same char[]
    /// NumericStr that ConstDes_ReaderFormat has.
    /// </summary>
    [DataContract, Serializable]
    public class ConstDesFormat : ConstData
    {
        #region [Public] properties

        [DataMember]
        public byte[] BitArray { get; set; }

        [DataMember]
        public char[] NumericStr { get; set; }

        #endregion
    }

    /// <summary>
    /// A marker subclass with no members of its own, like ConstComplexStruct.
    /// </summary>
    [DataContract, Serializable]
    public class ConstDoorMode : ConstData
    {
        #region [Public] properties
        

        #endregion
    }

    /// <summary>
    /// Carries a code both as text in DLCode and as a number in DLCodeVal. They are set
    /// independently, so nothing keeps them in agreement.
    /// </summary>
    [DataContract, Serializable]
    public class ConstDTOperatorPriveleges : ConstData
    {
        #region [Public] properties

        [DataMember]
        public string DLCode { get; set; }

        [DataMember]
        public int DLCodeVal { get; set; }

        #endregion
    }

    /// <summary>
    /// PG_Time sits beside a MinTime/MaxTime pair, and nothing here keeps PG_Time inside that
    /// range.
    /// </summary>
    [DataContract, Serializable]
    public class ConstOutputPlus : ConstData
    {
        #region [Public] properties

        [DataMember]
        public int PG_Time { get; set; }

        [DataMember]
        public int MinTime { get; set; }

        [DataMember]
        public int MaxTime { get; set; }

        #endregion
    }

    /// <summary>
    /// A single min/max pair for on and off times, with no current value of its own.
    /// </summary>
    [DataContract, Serializable]
    public class ConstOutputPlusHLX : ConstData
    {
        #region [Public] properties

        [DataMember]
        public int Min_On_Off_Time { get; set; }

        [DataMember]
        public int Max_On_Off_Time { get; set; }

        #endregion
    }

    /// <summary>
    /// Only a byte array, which is null until assigned.
    /// </summary>
    [DataContract, Serializable]
    public class ConstOutputSpecialBits : ConstData
    {
        #region [Public] properties

        [DataMember]
        public byte[] BitArraySpecial { get; set; }

        #endregion
    }

    /// <summary>
    /// TrackTime and VibrationDuration are ints. PT_Type and Reaction start as 0 of their enum
    /// types until they are set.
    /// </summary>
    [DataContract, Serializable]
    public class ConstPatrol : ConstData
    {
        #region [Public] properties

        [DataMember]
        public int TrackTime { get; set; }

        [DataMember]
        public int VibrationDuration { get; set; }

        [DataMember]
        public eACPatrol_Type PT_Type { get; set; }

        [DataMember]
        public eACPatrol_Reaction Reaction { get; set; }

        #endregion
    }

    /// <summary>
    /// Holds AccessCodeTime as a plain int alongside a fixed-zero HlxFlags.
    /// </summary>
    [DataContract, Serializable]
    public class ConstReaderMode : ConstData
    {
        #region [Public] properties

        [DataMember]
        public int AccessCodeTime { get; set; }

        /// <summary>
        /// As in the other const classes, HlxFlags always serializes as 0 and cannot hold a value.
        /// </summary>
        [DataMember]
        public long HlxFlags { get { return 0; } set { } }   // for compatibility with HLX

        #endregion
    }
    #endregion

    #region [Public] EmailSettings (nested object for UserSettings [Key = SmtpSettings]

    /// <summary>
    /// Stored as a nested object under the UserSettings key given by
    /// UserSettingsKnownKeys.Email.EmailSettings. Unlike the rest of this file it does not derive
    /// from ACDBObject.
    /// </summary>
    [DataContract, Serializable]
    public class EmailSettings
    {
        #region [Public] properties

        [DataMember]
        public string Host { get; set; }

        /// <summary>
        /// Port is a plain int that is 0 until set. The TCP range of 0 to 65535 is not enforced
        /// here.
        /// </summary>
        [DataMember]
        public int Port { get; set; }

        /// <summary>
        /// SslEnable and Authentication are separate switches that both default to false, and
        /// neither depends on the other in this class.
        /// </summary>
        [DataMember]
        public bool SslEnable { get; set; }

        [DataMember]
        public bool Authentication { get; set; }

        [DataMember]
        public string UserName { get; set; }

        [DataMember]
        public string Password { get; set; }

        [DataMember]
        public string From { get; set; }

        #endregion
    }

    #endregion
}
