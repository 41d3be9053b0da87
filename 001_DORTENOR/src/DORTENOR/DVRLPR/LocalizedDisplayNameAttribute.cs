/*
 * Supplies a PropertyGrid display name looked up in the project resources under "DisplayName" plus
 * the given key, returning an empty string when no such resource exists.
 */
using System.ComponentModel;


namespace DORTENOR.DVRLPR {
	/// <summary>
	/// Allows to localize property name in PropertyGrid
	/// </summary>
	class LocalizedDisplayNameAttribute:DisplayNameAttribute {

		private readonly string _resourceName;

		public LocalizedDisplayNameAttribute(string resourceName) {
			_resourceName = resourceName;
		}

		public override string DisplayName {
			get {
				string result = Properties.Resources.ResourceManager.GetString(
						"DisplayName" + _resourceName);
				return (result == null) ? "" : result;
			}
		}

	}
}
