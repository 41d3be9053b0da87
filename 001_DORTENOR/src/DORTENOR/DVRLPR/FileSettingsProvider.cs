/*
 * Persists .NET application settings as one XML file whose root element is named after
 * ApplicationName and carries a Version attribute, with one child element per setting. FilePath
 * and Version must each be set once before GetPropertyValues runs. On read, an older file is
 * brought forward by calling UpgradeToNextVersion once per version step and then saved back. Each
 * setting is then taken from its matching child element, or from its default when there is none.
 * SetPropertyValues rebuilds the whole document from the given values and overwrites the file.
 */
using System;
using System.Collections.Specialized;
using System.Configuration;
using System.IO;
using System.Security;
using System.Xml;

namespace DORTENOR.DVRLPR {
	/// <summary>
	/// SettingsProvider that stores settings in a specified file using XML.
	/// </summary>
	/// <remarks>
	/// Although it doesn't cause a problem, 
	/// this provider supports roaming user settings,
	/// which don't make sense for this version of the provider.
	/// </remarks>
	internal class FileSettingsProvider : SettingsProvider, IApplicationSettingsProvider {
		private string _filePath;
		private int _version;
		/// <summary>
		/// Receives the file's current version and the loaded document; whatever the document holds
		/// afterwards is what gets saved and read.
		/// </summary>
		public UpgradeFileSettingsToNextVersion UpgradeToNextVersion;

		/// <summary>
		/// A second assignment throws. The parent folder is created here, so later saves need not
		/// create it.
		/// </summary>
		public string FilePath {
			set {
				if (_filePath != null) throw new ApplicationException();
				_filePath = value;
				string dir = Path.GetDirectoryName(_filePath);
				if (!string.IsNullOrEmpty(dir))
					Directory.CreateDirectory(dir);
			}
		}
		/// <summary>
		/// Must be at least 1 and can be set only once. Zero is the unconfigured marker that
		/// GetPropertyValues checks, and this value is written into saved files.
		/// </summary>
		public int Version {
			set {
				if (_version > 0) throw new ApplicationException();
				if (value < 1) throw new ArgumentOutOfRangeException();
				_version = value;
			}
		}

		public override string Name {
			get { return "FileSettingsProvider"; }
		}

		private string applicationName;

		public override string ApplicationName { get => applicationName;
			set => applicationName = value; }

		public override void Initialize(string name, NameValueCollection config) {
			base.Initialize(Name, config);
		}

		public override SettingsPropertyValueCollection
				GetPropertyValues(SettingsContext context, SettingsPropertyCollection collection) {
			if (_filePath == null) throw new ApplicationException("FilePath not configured");
			if (_version == 0) throw new ApplicationException("Version not configured");

			XmlDocument doc = new XmlDocument();
			// With no file yet, the empty document makes every setting fall back to its default.
			if (File.Exists(_filePath)) {
				doc.Load(_filePath);
				if (doc.DocumentElement == null)
					throw new ApplicationException("Settings file is empty");
				int version;
				if (!int.TryParse(doc.DocumentElement.GetAttribute("Version"), out version))
					throw new ApplicationException("Bad settings version");
				if (version > _version)
					throw new ApplicationException("Version of settings is newer then supported");
				// Example: file Version 1, configured 3: the delegate runs for 1 and then 2, the
				// attribute becomes 3, and the file is rewritten before any value is read.
				if (version < _version) {
					// We need to upgrade settings in file
					if (UpgradeToNextVersion == null)
						throw new ApplicationException("UpgradeToNextVersion missing");
					while (version < _version) {
						UpgradeToNextVersion(version, doc);
						version++;
					}
					doc.DocumentElement.SetAttribute("Version", version.ToString());
					doc.Save(_filePath);
				}
			}
			return GetPropertyValuesInternal(doc, collection);
		}
		
		private SettingsPropertyValueCollection
				GetPropertyValuesInternal(XmlDocument doc, SettingsPropertyCollection collection) {
			SettingsPropertyValueCollection result = new SettingsPropertyValueCollection();

			foreach (SettingsProperty setting in collection) {
				XmlElement node = null;
				// The XPath is absolute, so the root element must be named exactly ApplicationName
				// for a stored value to be found.
				if (doc.DocumentElement != null)
					node = (XmlElement)doc.DocumentElement.SelectSingleNode(
							"/" + ApplicationName + "/" + setting.Name);
				SettingsPropertyValue value;
				if (node != null) {
					// XmlDocument-typed settings are stored as raw child markup, so their inner
					// XML is passed through without unescaping.
					if (setting.PropertyType == typeof(XmlDocument)) {
						value = new SettingsPropertyValue(setting) {
								IsDirty = false,
								SerializedValue = node.InnerXml
						};
					} else {
						value = new SettingsPropertyValue(setting);
						value.IsDirty = false;
						value.SerializedValue = Unescape(node.InnerXml);
					}
				} else {
					value = new SettingsPropertyValue(setting);
					value.IsDirty = false;
					value.SerializedValue = setting.DefaultValue;
				}
				result.Add(value);
			}
			return result;
		}
		/// <summary>
		/// Reads the text back through SecurityElement, whose Text getter reverses the
		/// SecurityElement.Escape applied in SetPropertyValues.
		/// </summary>
		private static string Unescape(string s) {
			SecurityElement elem = new SecurityElement("dummy", s);
			return elem.Text;
		}

		public override void SetPropertyValues(SettingsContext context, SettingsPropertyValueCollection collection) {
			XmlDocument doc = new XmlDocument();

			XmlElement root = doc.CreateElement(ApplicationName);
			doc.AppendChild(root);
			root.SetAttribute("Version", _version.ToString());

			foreach (SettingsPropertyValue value in collection) {
				// Settings without a value are left out of the file, so the next read returns
				// their default.
				if (value.PropertyValue == null) {
					continue;
				}
				if (value.SerializedValue == null) throw new ApplicationException("SerializedValue is null");

				XmlElement property = doc.CreateElement(value.Name);
				if (value.Property.PropertyType == typeof(XmlDocument)) {
					property.InnerXml = ((XmlDocument)value.PropertyValue).InnerXml;
				} else {
					property.InnerXml = SecurityElement.Escape((string)value.SerializedValue);
				}
				root.AppendChild(property);
			}

			doc.Save(_filePath);
		}


		public SettingsPropertyValue GetPreviousVersion(SettingsContext context, SettingsProperty property) {
			throw new NotSupportedException();
		}

		public void Reset(SettingsContext context) {
			throw new NotSupportedException();
		}

		public void Upgrade(SettingsContext context, SettingsPropertyCollection properties) {
			throw new NotSupportedException();
		}
	}
}
