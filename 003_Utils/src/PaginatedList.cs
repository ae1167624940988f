/*
 * Holds one page of a query. The constructor runs the page query once into a list, and enumeration
 * returns that list. TotalCount runs a separate count over the whole source only when first read,
 * then caches it. Pages are numbered from 1.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Utils
{
    public class PaginatedList<T> : IEnumerable<T>
    {
        private readonly IQueryable<T> _source;
        private readonly List<T> _list;
        private readonly IQueryable<T> _queryable;
        private int? _totalCount;

        public int PageIndex { get; private set; }
        public int PageSize { get; private set; }

        /// <summary>
        /// The total record count of all pages.
        /// Lazily computed on first access.
        /// </summary>
        public int TotalCount
        {
            get
            {
                if (!_totalCount.HasValue)
                    _totalCount = _source.Count();
                return _totalCount.Value;
            }
        }

        /// <summary>
        /// Rounds up by integer division: 25 items with size 10 gives 1 + 24/10 = 3, and zero items
        /// gives 1 + (-1)/10 = 1.
        /// </summary>
        public int TotalPages { get { return 1 + (TotalCount - 1) / PageSize; } }

        public PaginatedList(IQueryable<T> source, int pageIndex, int pageSize = 10)
        {
            PageIndex = pageIndex;
            PageSize = pageSize;
            _source = source;
            _queryable = source.Skip((PageIndex - 1) * PageSize).Take(PageSize);

            // Fetches one extra row so HasNextPage is known without a count query. For page 2 of
            // size 10 it skips 10 and takes 11, and if an 11th row arrives it is dropped and
            // HasNextPage is set.
            var list = source.Skip((PageIndex - 1) * PageSize).Take(PageSize + 1).ToList();
            _list = list;

            if (list.Count > PageSize)
            {
                list.RemoveAt(PageSize);
                HasNextPage = true;
            }
        }

        public bool HasPreviousPage { get { return PageIndex > 1; } }
        public bool HasNextPage { get; private set; }

        public IEnumerator<T> GetEnumerator()
        {
            return _list.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return _list.GetEnumerator();
        }

        /// <summary>
        /// Unlike enumeration, this is the unexecuted page query, so reading it queries the source
        /// again.
        /// </summary>
        public IQueryable<T> Query { get { return _queryable; } }
    }
}
