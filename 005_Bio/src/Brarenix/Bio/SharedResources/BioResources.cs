/*
 * Wraps one ResourceManager over the embedded BioResources strings. Each str property looks up its
 * own key in Culture, GetByName looks up any key in Culture, and GetEngByName looks up any key in
 * English.
 */
using System;
using System.Globalization;
using System.Resources;

namespace Brarenix.Bio.SharedResources
{
    /// <summary>
    /// Localized strings of the biometric parts (BioResources.resx), for journal entries.
    /// GetEngByName gives the English text for the journal's English columns.
    /// </summary>
    public static class BioResources
    {
        /// <summary>
        /// Created on the first read of ResourceManager and reused afterwards.
        /// </summary>
        private static ResourceManager resourceMan;
        /// <summary>
        /// LCID 9 is the neutral English culture; when no English resources exist, lookups fall
        /// back to the invariant resources.
        /// </summary>
        private static readonly CultureInfo engCulture = new CultureInfo(9);

        public static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("Brarenix.Bio.SharedResources.BioResources", typeof(BioResources).Assembly);
                }
                return resourceMan;
            }
        }

        /// <summary>
        /// Null, the default, makes ResourceManager use the current UI culture of the calling
        /// thread.
        /// </summary>
        public static CultureInfo Culture { get; set; }

        /// <summary>
        /// Returns null when the resources hold no string under that name.
        /// </summary>
        public static String GetByName(String name) => ResourceManager.GetString(name, Culture);

        public static String GetEngByName(String name) => ResourceManager.GetString(name, engCulture);

        /// <summary>
        /// Each property does a fresh lookup, so a change of Culture takes effect on the next read.
        /// </summary>
        public static String strCapacity => ResourceManager.GetString("strCapacity", Culture);

        public static String strCurrent => ResourceManager.GetString("strCurrent", Culture);

        public static String strFailed => ResourceManager.GetString("strFailed", Culture);

        public static String strFingerprint => ResourceManager.GetString("strFingerprint", Culture);

        public static String strKnown => ResourceManager.GetString("strKnown", Culture);

        public static String strLimitExceeded => ResourceManager.GetString("strLimitExceeded", Culture);

        public static String strReset => ResourceManager.GetString("strReset", Culture);

        public static String strSuccess => ResourceManager.GetString("strSuccess", Culture);

        public static String strTerminal => ResourceManager.GetString("strTerminal", Culture);

        public static String strUnknown => ResourceManager.GetString("strUnknown", Culture);
    }
}
