/*
 * Wraps a command's outcome: either a sequence of T or a sequence of ints, plus a total count and
 * optional result count and paging figures, all fixed at construction. Result and IntResult replay
 * whichever sequence was supplied and yield nothing for the other. Cast re-types the T sequence
 * while carrying the counts and paging across, and Dispose releases a held data reader.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace GarveRel.SEMObjects
{
    public class SEMObjectCommandResult<T> : IDisposable where T : class
    {
        /// <summary>
        /// Only the int sequence is set here, so Result yields nothing and ResultCount stays 0.
        /// </summary>
        public SEMObjectCommandResult(int totalCount, IEnumerable<int> enumerable){
            this.enumerableIntResult = enumerable;
            this.totalCount = totalCount;
        }
        public SEMObjectCommandResult(int totalCount, IEnumerable<T> enumerable)
        {
            this.enumerableResult = enumerable;
            this.totalCount = totalCount;
        }

        public SEMObjectCommandResult(int totalCount, int resultCount, IEnumerable<T> enumerable)
        {
            this.enumerableResult = enumerable;
            this.totalCount = totalCount;
            this.resultCount = resultCount;
        }

        /// <summary>
        /// The paging values are stored as given; none is derived from or checked against the
        /// counts.
        /// </summary>
        public SEMObjectCommandResult(int totalCount, int resultCount, int currentPage, int totalPages, int itemsPerPage, IEnumerable<T> enumerable)
        {
            this.enumerableResult = enumerable;
            this.totalCount = totalCount;
            this.resultCount = resultCount;
            this.CurrentPage = currentPage;
            this.TotalPages = totalPages;
            this.ItemsPerPage = itemsPerPage;
        }

        // basic fields
        private IDataReader reader;
        private int totalCount;
        private int resultCount;
        public int CurrentPage { get; private set; }
        public int TotalPages { get; private set; }
        public int ItemsPerPage { get; private set; }
        DateTime lastUpdateTime = DateTime.MinValue;
        public DateTime LastUpdateTime { get { return lastUpdateTime; } }

        public int TotalCount { get { return totalCount; } }
        public int ResultCount { get { return resultCount; } }

        private IEnumerable<T> enumerableResult;
        private IEnumerable<int> enumerableIntResult;

        public IEnumerable<int> IntResult
        {
            get
            {
                // A null sequence gives an empty enumeration instead of throwing. The underlying
                // sequence is enumerated afresh on each pass, so a deferred source runs again
                // every time.
                if (this.enumerableIntResult != null)
                {
                    foreach (int item in this.enumerableIntResult)
                    {
                        yield return item;
                    }
                }
                yield break;
            }
        }

        public IEnumerable<T> Result
        {
            get
            {
                // Same null handling as IntResult: with only an int sequence supplied, this yields
                // nothing.
                if (this.enumerableResult != null)
                {
                    foreach (T item in this.enumerableResult)
                    {
                        yield return item;
                    }
                }
                yield break;
            }
        }

        public SEMObjectCommandResult<TResult> Cast<TResult>() where TResult : class
        {
            // Enumerable.Cast is lazy, so an element that is not a TResult throws
            // InvalidCastException only when the new Result is enumerated.
            return new SEMObjectCommandResult<TResult>(this.totalCount, this.resultCount, this.CurrentPage, this.TotalPages, this.ItemsPerPage, 
                this.enumerableResult.Cast<TResult>());
        }

        #region IDisposable Members

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Only the reader is released, and only on an explicit Dispose. Setting it to null
                // makes a second call do nothing.
                if (this.reader != null)
                {
                    this.reader.Dispose();
                    this.reader = null;
                }
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion
    }
}
