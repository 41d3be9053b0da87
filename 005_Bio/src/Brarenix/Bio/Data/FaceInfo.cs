using System;

namespace Brarenix.Bio.Data
{
    /// <summary>
    /// A stored face template of a user; TemplateCount templates of TemplateLength bytes each.
    /// </summary>
    [Serializable]
    public class FaceInfo
    {
        public Int32 ID { get; set; }
        public Int32 UserId { get; set; }
        public String Description { get; set; }
        public Byte[] FaceTemplate { get; set; }
        public Int32 TemplateCount { get; set; }
        public Int32 TemplateLength { get; set; }
    }
}
