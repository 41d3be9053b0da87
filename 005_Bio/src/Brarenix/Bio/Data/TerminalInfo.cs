/*
 * Settings record of one biometric terminal, built from a database row or a discovery answer;
 * Terminal8000Controller reads it and writes Status back to the database on change.
 */
using System;

namespace Brarenix.Bio.Data
{
    /// <summary>
    /// A biometric terminal: one row of tblBioTerminal, or one terminal found by discovery.
    /// </summary>
    [Serializable]
    public class TerminalInfo
    {
        public Int32 ID { get; set; }
        public String Description { get; set; }
        /// <summary>
        /// Picks the controller: SIGMA, also named BIO8000, is the 8000 series, and SIGMA_9K is the
        /// 9000 series.
        /// </summary>
        public TerminalFamily Type { get; set; }
        public TerminalStatus Status { get; set; }
        public WiegandType WiegandType { get; set; }
        public String MACAddress { get; set; }
        public String FirmwareVersion { get; set; }
        public ModelType TerminalModel { get; set; }
        public Boolean IsEnabled { get; set; }
        /// <summary>
        /// Together with the IP address and port in NetInfo, it locates an 8000 series terminal. A
        /// change to any of them makes Terminal8000Controller wipe the old terminal.
        /// </summary>
        public UInt32 MachineID { get; set; }
        public Boolean Snapshot { get; set; }
        public CardFormat CardFormat { get; set; }
        public FingerprintPrecision Precision { get; set; }
        public LfdMode LFDLevel { get; set; }
        public BioNetworkInfo NetInfo { get; set; }
        public ACReaderInfo ACReaderInfo { get; set; }
    }
}
