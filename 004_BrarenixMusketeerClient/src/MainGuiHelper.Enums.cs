using Brarenix.Musketeer.Shared.SharedResources;

namespace Brarenix.Musketeer.Client
{
    public static partial class MainGuiHelper
    {
        /// <summary>
        /// The text of an XML enumeration's value (xmleName) for that enum number.
        /// </summary>
        public static string xmlEnumGetValueStringByIndex(string enumName, int index)
        {
            return new XmlEnumerator(enumName).ValueByEnum(index);
        }
    }
}
