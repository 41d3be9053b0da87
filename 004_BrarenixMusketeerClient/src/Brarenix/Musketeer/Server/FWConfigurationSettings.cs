/*
 * Holds the bootloader and firmware version strings for each controller family and checks
 * candidate names against them. Bootloaders are checked by name prefix, by a numeric range for the
 * 825 family, or, for the old 215, by exact byte-sequence match. Firmware names are checked by
 * prefix and then by the two-digit minor at the end of the name, which must be at least a
 * configured minimum. FirmwaresFileValidation maps a controller type to the prefix its firmware
 * file should carry. The UI arrays are built once from the same constants the checks use, so
 * editing a shared constant changes both.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Brarenix.Musketeer.Shared.RILShared;

namespace Brarenix.Musketeer.Server
{
    public static class FWConfigurationSettings
    {
        /// <summary>
        /// Bootloader identifiers; the 825 entry is only a prefix, and the minor that follows it
        /// must lie between the two "NN_NN" bounds below.
        /// </summary>
        const string btlAC215IP = "btl_ac215IPv3_00";
        const string btlAC215 = "04";
        const string btlAC225 = "btl_ac225v_01_02";
        const string btlAC425 = "btl_ac425v_02_01";
        const string btlACxx5B = "btl_Rev.B v04_01";
        const string btlAC825 = "btl_ac825v_";
        /// <summary>
        /// Compared as numbers once the underscore is removed: "01_04" becomes 104 and "02_05"
        /// becomes 205, giving an inclusive range.
        /// </summary>
        const string btlAC825Minor_min = "01_04";
        const string btlAC825Minor_max = "02_05";


        /// <summary>
        /// Firmware file-name prefixes, each ending just before a two-digit minor; the matching
        /// ...Minor constant is the lowest minor accepted for that prefix.
        /// </summary>
        const string fwAC825 = "ac825v02_07_";
        const string fwAC805 = "03_";
        const string fwAC215 = "ac215v04_08_";
        const string fwAC215B = "ac215Bv05_00_";
        const string fwAC225 = "ac225v05_00_";
        const string fwAC425 = "ac425v05_00_";
        /// <summary>
        /// Minimum minors are parsed with Convert.ToByte, so each must stay a decimal number from 0
        /// to 255.
        /// </summary>
        const string fwAC825Minor = "40";
        const string fwAC215Minor = "03";
        const string fwAC215BMinor = "14";
        const string fwAC225Minor = "14";
        const string fwAC425Minor = "21";

        /// <summary>
        /// Exact byte sequences accepted for the old 215 bootloader; a candidate must equal one row
        /// in both length and content.
        /// </summary>
        private static readonly byte[][] btlAC215arr = 
        { 
            new byte[]{ 228, 245, 11, 116, 153, 37, 11, 245, 130, 228, 52, 0, 245, 131, 116, 255 },
            new byte[]{ 0, 0, 0, 0, 0, 0, 48, 52 },
            new byte[]{ 67, 50, 49, 53, 49, 51, 48, 52 },
            new byte[]{ 67, 50, 50, 53, 49, 51, 48, 52 },
            new byte[]{ 67, 50, 49, 53, 49, 53, 48, 52 }
        };

        /// <summary>
        /// Display text; the last entry shows the 825 range as "btl_ac825v_01_04..._02_05" and
        /// would not itself pass BootloadersValidationAC825, since its tail does not parse as a
        /// number.
        /// </summary>
        private static string[] bootloadersForUI = new string[]
        { 
            btlAC215IP,
            btlAC225,
            btlAC425,
            btlACxx5B,
            btlAC825 + btlAC825Minor_min+ "..._" + btlAC825Minor_max
        };
        /// <summary>
        /// Each entry joins a prefix to its minimum minor, e.g. "ac225v05_00_" + "14" gives
        /// "ac225v05_00_14", the oldest version the checks accept.
        /// </summary>
        private static string[] firmwaresForUI = new string[]
        { 
            fwAC215 + fwAC215Minor,
            fwAC215B + fwAC215BMinor,
            fwAC225 + fwAC225Minor,
            fwAC425 + fwAC425Minor,
            fwAC825 + fwAC825Minor,
        };

        /// <summary>
        /// Returns the field's own array rather than a copy, so a caller that writes into it
        /// changes what every later caller sees; FirmwaresForUI behaves the same.
        /// </summary>
        public static string[] BootloadersForUI
        {
            get
            {
                return bootloadersForUI;
            }
        }

        public static string[] FirmwaresForUI
        {
            get
            {
                return firmwaresForUI;
            }
        }

        public static string BootloaderAC215OLD
        {
            get
            {
                return btlAC215;
            }
        }

        /// <summary>
        /// Takes the text after "btl_ac825v_", drops underscores and parses it: "btl_ac825v_01_07"
        /// gives 107, which lies in 104..205, so true. Any other prefix returns false, and a
        /// non-numeric tail throws inside the try, is logged and returns false.
        /// </summary>
        public static bool BootloadersValidationAC825(string boot)
        {
            try
            {
                if (boot.StartsWith(btlAC825, StringComparison.InvariantCultureIgnoreCase))
                {
                    int i = int.Parse(boot.Substring(btlAC825.Length).Replace("_", ""));
                    return i <= int.Parse(btlAC825Minor_max.Replace("_", "")) && i >= int.Parse(btlAC825Minor_min.Replace("_", ""));
                }
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }  

            return false;
        }

        /// <summary>
        /// The name must start with one of four prefixes, ignoring case. The 225 and 425 prefixes
        /// lose their last character, so "btl_ac225v_01_0" matches any final digit, e.g.
        /// "btl_ac225v_01_05".
        /// </summary>
        public static bool BootloadersValidationACLegacy(string boot)
        {
            string[] arr = new string[]{btlAC225.Substring(0,btlAC225.Length-1), btlAC425.Substring(0,btlAC425.Length-1), btlAC215IP, btlACxx5B};
            return arr.Any(b => boot.StartsWith(b, StringComparison.InvariantCultureIgnoreCase));
        }

        /// <summary>
        /// Passes when tmp equals any row of btlAC215arr element by element.
        /// </summary>
        public static bool BootloaderValidationAC215OLD(byte[] tmp)
        {
            return btlAC215arr.Any(boot => CompareArrays(tmp, boot));
        }

        /// <summary>
        /// Maps a controller type to its expected firmware file-name prefix; a type not named in
        /// the switch leaves the result null, so callers must handle null.
        /// </summary>
        public static string FirmwaresFileValidation(eACType actype)
        {
            string firmware = null;
            try
            {
                switch (actype)
                {
                    case eACType.ACLegacySC100:
                    case eACType.ACLegacyDX100:
                        {
                            firmware = fwAC215;
                            break;
                        }
                    case eACType.ACLegacySC200:
                    case eACType.ACLegacyDX200:
                    case eACType.ACLegacyArc200:
                    case eACType.ACLegacyAVA200:
                    case eACType.ACLegacyMx210:
                    case eACType.ACLegacyIO410:
                        {
                            firmware = fwAC225;
                            break;
                        }
                    case eACType.ACLegacySC400:
                    case eACType.ACLegacyDX400:
                    case eACType.ACLegacyArc400:
                    case eACType.ACLegacyMx420:
                    case eACType.ACLegacyIO840:
                    case eACType.ACLegacyAVA400:
                        {
                            firmware = fwAC425;
                            break;
                        }
                    case eACType.AC215bDX100:
                    case eACType.AC215bSC100:
                        {
                            firmware = fwAC215B;
                            break;
                        }
                    case eACType.ACM825:
                    case eACType.AC825:
                    case eACType.AC825SIO:
                    case eACType.AC825IO:
                    case eACType.AC825IONE:
                        {
                            firmware = fwAC825;
                            break;
                        }
                    case eACType.AC805:
                    case eACType.AC805SIO:
                    case eACType.AC805IO:
                    case eACType.AC805ARCTIC:
                        {
                            // The 805 family has no full prefix constant; its prefix is built here
                            // as "x805v" + "03_" = "x805v03_".
                            firmware = "x805v" + fwAC805;
                            break;
                        }
                }
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
            return firmware;
        }

        /// <summary>
        /// arr and minors are parallel, so index i pairs a prefix with its minimum minor and both
        /// arrays must change together. The first matching prefix decides; no match, or an
        /// exception such as from a null name, gives false. "ac215Bv05_00_" and "ac215v04_08_"
        /// differ at the sixth character, so their order here does not matter.
        /// </summary>
        public static bool FirmwaresValidationACLegacy(string firm)
        {
            try
            {
                string[] arr = new string[]{fwAC215,fwAC225, fwAC425, fwAC215B};
                string[] minors = new string[]{fwAC215Minor, fwAC225Minor, fwAC425Minor, fwAC215BMinor};
                for (int i = 0; i < arr.Length; i++)
			    {
                    if(firm.StartsWith(arr[i], StringComparison.InvariantCultureIgnoreCase))
                    {
                        return CompareMinorFirmware(firm, minors[i]);
                    }
                }
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
            return false;
        }

        /// <summary>
        /// Same prefix-then-minor check as the legacy method, for the single 825 prefix with a
        /// minimum minor of 40.
        /// </summary>
        public static bool FirmwaresValidationAC825(string firm)
        {
            try
            {
                if (firm.StartsWith(fwAC825, StringComparison.InvariantCultureIgnoreCase))
                {
                    return CompareMinorFirmware(firm, fwAC825Minor);
                }
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
            return false;
        }

        /// <summary>
        /// Only checks that "03_" appears somewhere in the name, with case-sensitive Contains and
        /// no minor comparison.
        /// </summary>
        public static bool FirmwaresValidationAC805(string firm)
        {
            return firm.Contains(fwAC805);
        }

        #region Helpers

        /// <summary>
        /// SequenceEqual is true only when both sequences have the same length and equal bytes in
        /// the same order.
        /// </summary>
        static bool CompareArrays(ICollection<byte> arr1, IList<byte> arr2)
        {
            return arr1.SequenceEqual(arr2);
        }

        /// <summary>
        /// Cuts the name at the first ".hex" (any case), reads the last two characters as a byte
        /// and compares them with the minimum: "ac225v05_00_16.hex" becomes "ac225v05_00_16", "16"
        /// parses to 16, and 14 &lt;= 16 gives true. A name shorter than two characters, or a tail
        /// that is not digits, throws, is logged and gives false.
        /// </summary>
        static bool CompareMinorFirmware(string realFirmware, string validMinor)
        {
            try
            {
                int index = realFirmware.IndexOf(".hex", StringComparison.InvariantCultureIgnoreCase);
                if (index > -1)
                {
                    realFirmware = realFirmware.Remove(index);
                }
                return Convert.ToByte(validMinor) <= Convert.ToByte(realFirmware.Substring(realFirmware.Length - 2));
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
            return false;
        }
        #endregion Helpers


    }


}
