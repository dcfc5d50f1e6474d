/*
 * Wraps a delegate so that every read of Text calls it again and returns a freshly produced string
 * instead of a stored value.
 */
using System;


namespace GarveRel.Search.AdManagement.DataAnalysis.TwoDimension
{
    /// <summary>
    /// 查询字符串
    /// </summary>
    internal class QueryString
    {
        private Func<string> OnQueryString;

        public QueryString(Func<string> func)
        {
            OnQueryString = func;
        }

        public string Text
        {
            get
            {
                return OnQueryString();
            }
        }
    }
}
