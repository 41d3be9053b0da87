using System;

namespace Brarenix.Bio.Data
{
    /// <summary>
    /// A stored fingerprint template of a user.
    /// </summary>
    [Serializable]
    public class FingerprintInfo
    {
        /// <summary>
        /// Credential type of the card made for a fingerprint (tblCards.CredentialType).
        /// </summary>
        public const Int32 CredentialTypeFingerprintCard = 1;

        public Int32 ID { get; set; }
        public Int32 UserId { get; set; }
        public String Description { get; set; }
        public Byte[] FingerprintTemplate { get; set; }
    }
}
