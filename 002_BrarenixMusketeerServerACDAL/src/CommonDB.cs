/*
 * A BaseDB subclass serving IGenOperation, whose constructor only assigns names a new BaseNames.
 */
using Brarenix.Musketeer.Shared.ACCSInterface;

namespace Brarenix.Musketeer.Server.ACDAL
{
    public sealed class CommonDB : BaseDB<CommonDB>, IGenOperation
    {
        public CommonDB()
        {
            names = new BaseNames(string.Empty, string.Empty);
        }
    }
}
