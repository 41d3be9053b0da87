using System;
using System.Xml;
using System.Xml.Serialization;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking.Win32;

namespace WeifenLuo.WinFormsUI.Docking
{
	/// <summary>
	/// The delegate to specify how a DockContent is persisted to, or restored from, a string.
	/// </summary>
	/// <remarks>
	/// The string here probably cannot contain vertical bar, carriage return or line feed.
	/// </remarks>
	/// <param name="persistString">The string indicating how to persist or restore the DockContent</param>
	/// <returns> DockContent instance being restored</returns>
	/// <example>
	/// The example below showes how the customer creates a MyDockContent, which can persistent itself 
	/// between an Xml document and dock panel.
	/// <code>
	/// class MyDockContent : DockContent
	/// {
	///		public Font _font;
	///		public MyDockContent()
	///		{
	///			_font = Control.DefaultFont;
	///		}
	///
	///		public void SetText()
	///		{
	///			Text = _font.FontFamily.Name + ", " + _font.SizeInPoints;
	///		}
	/// 
	///		protected string GetPersistString()
	///		{
	///			return _font.FontFamily.Name + "," + _font.SizeInPoints + "," + ((int)_font.Style);
	///		}
	/// 
	///		public delegate IDockContent DeserializeDockContent(string persistString);
	///		public static DeserializeDockContent GetDeserializeDockContent()
	///		{
	///			return new DeserializeDockContent(DeserializeDockContentProc);
	///		}
	///		
	///		private static IDockContent DeserializeDockContentProc(string persistString)
	///		{
	///			string[] s = persistString.Split(',');
	///
	///			if (s.Length != 3)
	///				return null;
	///
	///			MyDockContent content = new MyDockContent();
	///			content._font = new Font(s[0], float.Parse(s[1]), (FontStyle)int.Parse(s[2]));
	///			content.SetText();
	///			
	///			return content;
	///		}
	///	}
	/// </code>
	/// 
	/// For saving to a file, just call (after the dockpanel has been created)
	///		<code>dockPanel.SaveAsXml(fileName);</code>
	/// For restoring from a file, call (before the loading of <see cref="DockContent"/> to avoid creating duplicated rendering docks)
	///		<code>dockPanel.LoadFromXml(fileName, new DeserializeDockContent(MyDockContent.GetDeserializeDockContent()));</code>
	/// </example>
  public delegate IDockContent DeserializeDockContent(string persistString);

  /// <summary>
  /// A delegate of GetPersistStringCallback
  /// </summary>
  /// <remarks>
  /// <see cref="DeserializeDockContent" />
  /// </remarks>
  public delegate string GetPersistStringCallback();
}
