/*
 * Checks PaginatedList paging over an IQueryable, where page numbers start at 1, including totals
 * and neighbour flags at the middle, the end and an empty source.
 */
using System.Linq;
using Utils;
using Xunit;

namespace Tests.Utils
{
    public class PaginatedListTests
    {
        [Fact]
        public void MiddlePageKnowsItsNeighboursAndTotals()
        {
            // Page 2 with size 10 over 1..25 skips 10 and takes 10, which gives 11..20; 25 items
            // make ceil(25/10) = 3 pages.
            var page = new PaginatedList<int>(Enumerable.Range(1, 25).AsQueryable(), 2, 10);

            Assert.Equal(Enumerable.Range(11, 10), page);
            Assert.True(page.HasPreviousPage);
            Assert.True(page.HasNextPage);
            Assert.Equal(25, page.TotalCount);
            Assert.Equal(3, page.TotalPages);
        }

        [Fact]
        public void LastPageHasNoNextAndEmptySourceHasOnePage()
        {
            // 20 items fill exactly two pages, so page 2 is full and is the last one.
            var last = new PaginatedList<int>(Enumerable.Range(1, 20).AsQueryable(), 2, 10);
            Assert.False(last.HasNextPage);
            Assert.Equal(10, last.Count());

            // An empty source still reports one page, not zero.
            var empty = new PaginatedList<int>(Enumerable.Empty<int>().AsQueryable(), 1, 10);
            Assert.Empty(empty);
            Assert.Equal(1, empty.TotalPages);
        }
    }
}
