using System.Globalization;
using System;
using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public class HlxZone40Info : HlxZoneInfo
    {
        /// <summary>
        /// Sets the swinger trips from grid text; anything but a whole number 0 to 15 throws and
        /// leaves the value as it was.
        /// </summary>
        public void SwingerTripsValid(string value)
        {
            ValidationNumericValue(value, 0, 15);
            wSwingerTrips = byte.Parse(value, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Sets the cross-zone time from grid text; anything but a whole number 0 to 255 throws
        /// and leaves the value as it was.
        /// </summary>
        public void CrossTimeValid(string value)
        {
            ValidationNumericValue(value, 0, 255);
            wCrossTime = byte.Parse(value, CultureInfo.InvariantCulture);
        }

        [DataMember]
        public eChimeType eChimeType { get; set; }
        [DataMember]
        public eZoneType eZoneType { get; set; }
        [DataMember]
        public byte wCrossTime { get; set; }
        [DataMember]
        public byte wCrossZone { get; set; }
        [DataMember]
        public byte wSwingerTrips { get; set; }
    }
}
