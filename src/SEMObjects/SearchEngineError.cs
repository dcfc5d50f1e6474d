using System;

namespace GarveRel.SEMObjects
{
    [Serializable]
    public class SearchEngineError
    {
        /// <summary>
        /// 出错到错误提示
        /// </summary>
        public String Message { get; set; }

        /// <summary>
        /// 错误代码
        /// </summary>
        public int ErrorCode { get; set; }

        /// <summary>
        /// 错误堆栈
        /// </summary>
        public String ErrorContent { get; set; }

        /// <summary>
        /// 错误信息
        /// </summary>
        public override bool Equals(object obj)
        {
            // Only ErrorCode and Message are compared. Errors that differ only in ErrorContent
            // count as equal, for example when collected in a HashSet.
            SearchEngineError error = obj as SearchEngineError;
            if (error == null)
            {
                return false;
            }
            return error.ErrorCode == this.ErrorCode && error.Message == this.Message;
        }

        /// <summary>
        /// 错误信息
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            // Built from the same two fields as Equals, for example "Timeout@5". A null Message
            // concatenates as empty, giving "@5".
            return (Message + "@" + ErrorCode).GetHashCode();
        }
    }

    [Serializable]
    public class SearchEngineErrorObject
    {
        /// <summary>
        /// 类型
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// ID
        /// </summary>
        public long Id { get; set; }

        /// <summary>
        /// 类型
        /// </summary>
        public int DetailType { get; set; }

        /// <summary>
        /// 状态
        /// </summary>
        public int ObjectStatus { get; set; }

        /// <summary>
        /// 详情
        /// </summary>
        public string Detail { get; set; }
    }
}
