/*
 * Checks that CardFlt.Clone gives the copy its own IdEmpNum list, so adding to the clone leaves
 * the original's list unchanged.
 */
using Brarenix.Musketeer.Shared.ACEntities;
using Xunit;

namespace Brarenix.Tests.Shared
{
    public class ReportFilterTests
    {
        [Fact]
        public void ClonedCardFilterKeepsItsOwnEmployeeList()
        {
            CardFlt filter = new CardFlt();
            filter.IdEmpNum.Add(7);

            CardFlt clone = (CardFlt)filter.Clone();
            clone.IdEmpNum.Add(8);

            Assert.Equal(new[] { 7 }, filter.IdEmpNum);
            Assert.Equal(new[] { 7, 8 }, clone.IdEmpNum);
        }
    }
}
