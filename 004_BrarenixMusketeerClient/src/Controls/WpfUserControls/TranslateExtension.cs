/*
 * Markup extension that lets XAML fetch a localized string from the shared Strings resources by
 * key, given as the constructor argument. An empty or whitespace key yields an empty string, while
 * a lookup that throws is logged and yields null.
 */
using System;
using System.Resources;
using System.Windows.Markup;
using Brarenix.Musketeer.Shared.RILShared;
using Brarenix.Musketeer.Shared.SharedResources.Resources;

namespace Brarenix.Musketeer.Client.Controls.WpfUserControls
{
    [ContentProperty("Text")]
    public class TranslateExtension : MarkupExtension
    {
        private static ResourceManager ResourceManager { get; } = Strings.ResourceManager;

      
        [ConstructorArgument("text")]
        public string Text { get; set; }

        public TranslateExtension(string text)
        {
            Text = text;
        }
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            if (string.IsNullOrWhiteSpace(Text))
                return string.Empty;

            try
            {
                // Without a culture argument, ResourceManager uses the current UI culture; a key
                // with no entry returns null.
                return ResourceManager.GetString(Text);
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }

            return null;
        }
    }
}
