using System.Xml;
using System.Xml.XPath;

namespace Brarenix.Musketeer.Shared.CommonHelpers
{
    /// <summary>
    /// XPath queries over one XML file (a window's manifest).
    /// </summary>
    public class XPathHelper
    {
        private readonly XPathNavigator navigator;

        public XPathHelper(string path)
        {
            navigator = new XPathDocument(path).CreateNavigator();
        }

        /// <summary>
        /// The text of the first node that xpath selects, or null when it selects none.
        /// </summary>
        public string SelectValue(string xpath)
        {
            XPathNavigator node = navigator.SelectSingleNode(xpath);
            return node == null ? null : node.Value;
        }
    }
}
