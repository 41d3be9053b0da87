using System.Linq;
using Brarenix.Musketeer.Client;
using Brarenix.Musketeer.Server.ACDAL;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Tests.SqlServer;
using Xunit;

namespace Brarenix.Tests.ServerDAL
{
    /// <summary>
    /// The reader formats a new database starts with, as the main window loads them for the cards
    /// grid and the UHF window.
    /// </summary>
    [Collection("SqlServer")]
    public class ReaderFormatTests
    {
        public ReaderFormatTests(SqlServerFixture db)
        {
            BaseDB.MyConnectionString = db.ConnectionString;
        }

        [Fact]
        public void TheUhfFormats_AndOneDefault_AreThereFromTheStart()
        {
            ReaderFormatInfo[] formats = BaseDB<ReaderFormatDB>.Instance.GetReaderFormats();

            Assert.Equal(35, formats.Single(f => f.ID == (int)FormatInfoEnum.Weigand35Bit).wNumberOfBytes);
            Assert.Equal(34, formats.Single(f => f.ID == (int)FormatInfoEnum.Internal34Bit).wNumberOfBytes);
            Assert.Equal(1, formats.Single(f => f.bDefault).ID);
        }
    }
}
