using Brarenix.Musketeer.Server.ACDAL;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Tests.SqlServer;
using Xunit;

namespace Brarenix.Tests.ServerDAL
{
    /// <summary>
    /// The company details that the options window reads and saves (name, address, the
    /// immediate reports' hour limit): a new database holds their one row.
    /// </summary>
    [Collection("SqlServer")]
    public class CompanyDetailsTests
    {
        public CompanyDetailsTests(SqlServerFixture db)
        {
            BaseDB.MyConnectionString = db.ConnectionString;
        }

        [Fact]
        public void ANewDatabase_KeepsTheCompanyDetailsTheOptionsWindowSaves()
        {
            CompanyDetailsDB db = BaseDB<CompanyDetailsDB>.Instance;
            CompanyDetailsInfo details = db.GetCompanyDetails();
            details.tDesc = "Acme Ltd";
            details.tAddress = "12 Harbour Road";
            details.iImmediateReportsHoursLimit = 12;
            db.UpdateCompanyDetails(details);

            CompanyDetailsInfo read = db.GetCompanyDetails();
            Assert.Equal("Acme Ltd", read.tDesc);
            Assert.Equal("12 Harbour Road", read.tAddress);
            Assert.Equal(12, read.iImmediateReportsHoursLimit);
        }
    }
}
