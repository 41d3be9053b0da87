/*
 * Supplies localized texts and Persian calendar dates for reports. It relies on shared string
 * resources and the FarsiLibrary converter.
 */
using System;

using Brarenix.Reporting.Data;
using Brarenix.Musketeer.Shared.SharedResources;
using FarsiLibrary.Utils;
using Brarenix.Musketeer.Shared.ACEntities;
using Resources = Brarenix.Musketeer.Shared.SharedResources.Resources;

namespace Brarenix.Musketeer.Server.ACDAL.Reporting
{
	public class ReportingLocalizationHelper : IReportingLocalizationHelper
	{
		#region IReportingLocalizationHelper implementation

		public string EmptyValueText
		{
			get
			{
				return Resources.Strings.strNone;
			}
		}

		public DateTime ToPersianDate(DateTime date)
		{
			return (DateTime)PersianDateConverter.ToPersianDate(date);
		}

		public string DepartmentDescription(string name)
		{
			// Only exact, case-sensitive "General" and "Visitors" are replaced with localized
			// strings. Other names pass through unchanged, and null becomes an empty string.
			return (name == "General" ? Resources.Strings.strGeneral :
					name == "Visitors" ? Resources.Strings.strVisitors : name) ?? string.Empty;
		}

		#endregion

		#region IDisposable implementation

		public void Dispose()
		{
		}

		#endregion
	}
}
