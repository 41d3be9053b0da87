/*
 * Serializable vehicle record with plate, maker, model, colour, year, access group, type and
 * owner, plus two static checks for plate text and manufacture year.
 */
using System;
using System.Runtime.Serialization;
using System.Text.RegularExpressions;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable, DataContract]
    public sealed class VehicleInfo : BaseEntityInfo
    {
        public VehicleInfo()
            : base()
        {
            VehiclePlateInfo = string.Empty;
            VehicleMakerInfo = string.Empty;
            VehicleModelInfo = string.Empty;
            VehicleColorInfo = string.Empty;
            // New vehicles start in access group 1 with year 2000, and the type and user ids start
            // at 0.
            Year = 2000;
            AccessGroup = 1;
            VehicleTypeId = 0;
            UserId = 0;
            tUserFullName = string.Empty;
        }

        [DataMember]
        public string VehiclePlateInfo { get; set; }

        [DataMember]
        public string VehicleMakerInfo { get; set; }

        [DataMember]
        public string VehicleModelInfo { get; set; }

        [DataMember]
        public string VehicleColorInfo { get; set; }

        [DataMember]
        public int AccessGroup { get; set; }

        [DataMember]
        public int Year { get; set; }

        [DataMember]
        public int VehicleTypeId { get; set; }

        [DataMember]
        public int UserId { get; set; }

        [DataMember]
        public string tUserFullName { get; set; }

        /// <summary>
        /// Description of the access group
        /// </summary>
        [DataMember]
        public string tAcceesGroupDescription { get; set; }

        /// <summary>
        /// Regex.IsMatch finds the pattern anywhere in plate unless the pattern anchors itself, so
        /// plate AB123 passes the pattern \d+; a null plate or pattern throws
        /// ArgumentNullException.
        /// </summary>
        public static bool ValidatePlate(string plate, string pattern)
        {
            return Regex.IsMatch(plate, pattern);
        }

        /// <summary>
        /// Accepts whole-number text from 1941 up to the current year: 1940 and next year fail,
        /// non-numeric or null text makes TryParse return false, and 1941 passes.
        /// </summary>
        public static bool ValidateManufactorYear(string yearText)
        {
            int validYear;
            var isNumber = int.TryParse(yearText, out validYear);
            return (isNumber && (validYear > 1940 && validYear <= DateTime.Now.Year));
        }
    }
}
