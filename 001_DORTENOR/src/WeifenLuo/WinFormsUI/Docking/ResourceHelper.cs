/*
 * Provides a control that cannot be selected and lazy access to the docking library's embedded
 * string resources. The ResourceManager for the "WeifenLuo.WinFormsUI.Docking.Strings" resources
 * in this assembly is created on first lookup and reused after that.
 */
using System.Text;
using System.Windows.Forms;

namespace WeifenLuo.WinFormsUI.Docking
{
    internal class DummyControl : Control
    {
        public DummyControl()
        {
            // Turning off Selectable keeps the control from taking focus when clicked.
            SetStyle(ControlStyles.Selectable, false);
        }
    }

    internal static class ResourceHelper
    {
        private static System.Resources.ResourceManager _resourceManager = null;

        private static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (_resourceManager == null)
                    _resourceManager = new System.Resources.ResourceManager("WeifenLuo.WinFormsUI.Docking.Strings",
                        typeof(ResourceHelper).Assembly);

                return _resourceManager;
            }
        }

        public static string GetString(string name)
        {
            // Looks the name up for the current UI culture.
            return ResourceManager.GetString(name);
        }
    }
}
