using System;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Shared.ACCSInterface
{
    /// <summary>
    /// Contract of the server implemented by ColorDB.
    /// </summary>
    public interface IColor
    {
        ColorInfo GetColor();
        void UpdateColor(ColorInfo col);
    }
}
