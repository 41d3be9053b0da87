using System;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Shared.ACCSInterface
{
    /// <summary>
    /// Contract of the server implemented by CompanyDetailsDB.
    /// </summary>
    public interface ICompanyDetails
    {
        CompanyDetailsInfo GetCompanyDetails();
        void UpdateCompanyDetails(CompanyDetailsInfo col);
    }
}
