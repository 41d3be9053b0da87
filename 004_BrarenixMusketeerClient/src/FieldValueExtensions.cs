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

        /// <summary>The first object whose field fieldName reads as value, or null.</summary>
        public static object FindObjectByField(this object[] objects, string fieldName, string value)
        {
            foreach (var obj in objects)
            {
                if (System.Convert.ToString(obj.GetFieldValue(fieldName), System.Globalization.CultureInfo.InvariantCulture) == value)
                    return obj;
            }
            return null;
        }
    }
}
