/*
 * Requires one method with the standard sender-and-EventArgs handler signature.
 */
using System;

namespace Brarenix.Musketeer.Client
{
    public interface IHandlerable
    {
        void Handler(object sndr, EventArgs e);
    }
}
