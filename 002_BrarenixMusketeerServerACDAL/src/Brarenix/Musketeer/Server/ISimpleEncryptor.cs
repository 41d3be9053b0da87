/*
 * Declares a one-method contract that turns a text into its encrypted string form.
 */
namespace Brarenix.Musketeer.Server
{
    public interface ISimpleEncryptor
    {
        string Encrypt(string text);
    }
}
