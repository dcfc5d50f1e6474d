/*
 * One page of query results: the total count, the count in this chunk, an untyped sequence exposed
 * as T, and an optional disposable that Dispose releases.
 */
using System;
using System.Collections.Generic;

namespace GarveRel.SEMObjects
{
    public sealed class SEMObjectResultChunk<T> : IDisposable
    {
        int totalCount;
        int resultCount;
        System.Collections.IEnumerable result;
        IDisposable disposableResult;

        public SEMObjectResultChunk(int totalCount, int resultCount, System.Collections.IEnumerable result, IDisposable disposableResult)
        {
            this.totalCount = totalCount;
            this.resultCount = resultCount;
            this.result = result;
            this.disposableResult = disposableResult;
        }

        public int TotalCount
        {
            get { return this.totalCount; }
        }

        public int ResultCount
        {
            get { return this.resultCount; }
        }

        /// <summary>
        /// An iterator: each item is cast only during enumeration, so a wrong element type throws
        /// then, and every enumeration walks the underlying sequence again.
        /// </summary>
        public IEnumerable<T> Result
        {
            get
            {
                foreach (object item in result)
                {
                    yield return (T)item;
                }
            }
        }

        #region IDisposable 成员

        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Setting the field to null makes repeated Dispose calls do nothing.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (disposing && this.disposableResult != null)
            {
                this.disposableResult.Dispose();
                this.disposableResult = null;
            }
        }
        #endregion
    }
}
