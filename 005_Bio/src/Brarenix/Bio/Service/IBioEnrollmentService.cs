using Brarenix.Bio.Data;

namespace Brarenix.Bio.Service
{
    /// <summary>
    /// Takes a fingerprint or a face on a terminal.
    /// </summary>
    public interface IBioEnrollmentService
    {
        EnrollmentResult EnrollFace(EnrollmentArgs args);
        EnrollmentResult EnrollFingerprint(EnrollmentArgs args);
    }
}
