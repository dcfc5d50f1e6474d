using System;
using System.Collections.Generic;
using System.Collections;

namespace GarveRel.SEMObjects
{
    /// <summary>
    /// 类型集合转换工具类
    /// </summary>
    /// <typeparam name="From">原类型</typeparam>
    /// <typeparam name="To">目标类型</typeparam>
    public sealed class EnumerableUpConverter<From, To> : IEnumerable<To>, IEnumerator<To>
        where From : class, To
        where To : class
    {
        /// <summary>
        /// Wraps a single enumerator taken at construction, so the sequence can be walked only
        /// once; Reset is passed straight to the underlying enumerator.
        /// </summary>
        private IEnumerator<From> from;

        /// <summary>
        /// 构造作用用于转换数据类型的构造器
        /// </summary>
        public EnumerableUpConverter(IEnumerable<From> from)
        {
            // The source is enumerated here, not lazily, so later changes to the source collection
            // affect this already-started enumerator.
            this.from = from.GetEnumerator();
        }

        #region IEnumerable<To> 成员

        IEnumerator<To> IEnumerable<To>.GetEnumerator()
        {
            // Returns itself, so every GetEnumerator call shares the same position and disposing
            // one ends all of them.
            return this;
        }

        #endregion

        #region IEnumerable 成员

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            // Non-generic enumeration hands out the inner enumerator directly, so it advances the
            // same position as the typed view.
            return from;
        }

        #endregion

        #region IEnumerator<To> 成员

        To IEnumerator<To>.Current
        {
            // The cast goes through object because a generic From cannot be cast straight to To;
            // every From is a To, so the cast always succeeds.
            get { return (To)(object)from.Current; }
        }
        #endregion


        #region IDisposable 成员

        void IDisposable.Dispose()
        {
            from.Dispose();
        }

        #endregion

        #region IEnumerator 成员

        object System.Collections.IEnumerator.Current
        {
            get { return from.Current; }
        }

        bool System.Collections.IEnumerator.MoveNext()
        {
            return from.MoveNext();
        }

        void System.Collections.IEnumerator.Reset()
        {
            from.Reset();
        }

        #endregion
    }
}
