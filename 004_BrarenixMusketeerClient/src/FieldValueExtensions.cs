namespace Brarenix.Musketeer.Client
{
    /// <summary>
    /// Reads a public property of any object by name (controls' Items, entities' fields).
    /// </summary>
    public static class FieldValueExtensions
    {
        public static object GetFieldValue(this object obj, string fieldName)
        {
            return MainHelper.GetFieldValue(obj, fieldName);
        }
    }
}
