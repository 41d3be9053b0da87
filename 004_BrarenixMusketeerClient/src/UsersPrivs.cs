namespace Brarenix.Musketeer.Client
{
    /// <summary>
    /// The operator actions that the operator log (MessageInfo) records, as the number it keeps in
    /// its panel field; manual operations keep 0 like the other manual entries.
    /// </summary>
    public enum UsersPrivs
    {
        Manual_Operation = 0,
    }
}
