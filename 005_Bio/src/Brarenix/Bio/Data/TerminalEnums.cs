using System;

namespace Brarenix.Bio.Data
{
    /// <summary>
    /// Series of a biometric terminal; it picks the controller that drives it.
    /// </summary>
    [Serializable]
    public enum TerminalFamily
    {
        NGT = 0,
        /// <summary>
        /// Network 8000 series, driven by Terminal8000Controller.
        /// </summary>
        SIGMA = 1,
        /// <summary>
        /// 9000 series, driven by Terminal9000Controller.
        /// </summary>
        SIGMA_9K = 2,
        /// <summary>
        /// Name the 8000 series discovery gives its terminals; the same family as SIGMA.
        /// </summary>
        BIO8000 = SIGMA,
    }

    [Serializable]
    public enum TerminalStatus
    {
        Undefined = 0,
        Online = 1,
        Offline = 2,
        Error = 3,
        Stopped = 4,
        Initializing = 5,
    }

    /// <summary>
    /// Terminal models; stored as their integer value.
    /// </summary>
    [Serializable]
    public enum ModelType
    {
        Unknown = 0,
        Net1 = 1,
        B855 = 2,
        B860 = 3,
        Sigma_20 = 4,
        Sigma_22 = 5,
        Sigma_25 = 6,
    }

    /// <summary>
    /// Wiegand output of a terminal. Wiegand26 and Wiegand32 carry the card type codes of the
    /// panels (26 bits = 1, 32 bits = 5), as a fingerprint card is stored with them.
    /// </summary>
    [Serializable]
    public enum WiegandType
    {
        WiegandAndWiegandID = 0,
        Wiegand26 = 1,
        Wiegand32 = 5,
    }

    [Serializable]
    public enum CardFormat
    {
        Standard = 0,
        Reversed = 1,
    }

    [Serializable]
    public enum FingerprintPrecision
    {
        Low = 0,
        Normal = 1,
        High = 2,
    }

    /// <summary>
    /// Live finger detection level.
    /// </summary>
    [Serializable]
    public enum LfdMode
    {
        Off = 0,
        Low = 1,
        Medium = 2,
        High = 3,
    }
}
