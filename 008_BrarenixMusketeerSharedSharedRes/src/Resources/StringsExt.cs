/*
 * Wraps a resource manager so that every string lookup passes through one customization hook. Also
 * offers a shortcut that reads a named string from StringsNG's resource manager in one fixed
 * culture.
 */
using System.Text.RegularExpressions;

namespace Brarenix.Musketeer.Shared.SharedResources.Resources
{
    public class CustomResourceManager
    {
        private System.Resources.ResourceManager rsmManager;
        static System.Text.RegularExpressions.Regex regAxtrax;

        public CustomResourceManager(System.Resources.ResourceManager resourceManager)
        {
            rsmManager = resourceManager;
        }

        static CustomResourceManager()
        {
            regAxtrax = new Regex("Axtrax(NG)?", RegexOptions.IgnoreCase);
        }

        public string GetString(string name, System.Globalization.CultureInfo culture)
        {
            string text = rsmManager.GetString(name, culture);
            return CustomizeString(text);
        }

        public string GetString(string name)
        {
            string text = rsmManager.GetString(name);
            return CustomizeString(text);
        }

        /// <summary>
        /// Returns its input unchanged, null included, so both GetString overloads yield exactly
        /// what the wrapped manager returned.
        /// </summary>
        public static string CustomizeString(string str)
        {
            return str;
        }
    }

    public static class StringsNGExt
    {
        /// <summary>
        /// Created once during type initialization and reused for every GetEngByName lookup.
        /// </summary>
        private readonly static System.Globalization.CultureInfo _engCulture = new System.Globalization.CultureInfo(9);

        public static string GetEngByName(string name)
        {
            return StringsNG.ResourceManager.GetString(name, _engCulture);
        }
    }
}
