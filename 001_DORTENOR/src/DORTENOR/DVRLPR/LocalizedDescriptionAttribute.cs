using System.ComponentModel;

namespace DORTENOR.DVRLPR
{
	/// <summary>
	/// Allows to localize property description in PropertyGrid
	/// </summary>
	class LocalizedDescriptionAttribute : DescriptionAttribute
	{
		private readonly string _resourceName;

		public LocalizedDescriptionAttribute(string resourceName)
		{
			_resourceName = resourceName;
		}

		public override string Description
		{
			get
			{
				// The key is "Description" plus the given name; a missing entry shows as empty.
				string result = Properties.Resources.ResourceManager.GetString("Description" + _resourceName);
				return result ?? "";
			}
		}
	}
}
