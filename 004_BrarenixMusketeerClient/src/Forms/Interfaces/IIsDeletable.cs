/*
 * Requires implementing classes to expose a readable and writable IsDeletableRow flag.
 */
namespace Brarenix.Musketeer.Client.Forms.Interfaces
{
    internal interface IIsDeletable
    {
        bool IsDeletableRow { get; set; }
    }
}
