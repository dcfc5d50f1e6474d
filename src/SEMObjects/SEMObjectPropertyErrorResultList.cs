/*
 * Collects per-property validation messages and answers lookups by property name.
 * BuildErrorListFrom refills the list from validation results, one entry per message line, with a
 * running ErrorIndex. GetErrorResultIndices and GetErrorResults then filter the stored entries,
 * while Add, Clear and Errors give direct access. ErrorRows and SingleOrNot are plain values kept
 * for callers; no method here reads or updates them.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace GarveRel.SEMObjects
{
    public class SEMObjectPropertyErrorResultList
    {
        private List<SEMObjectPropertyErrorResult> errors;

        //实际错误行数
        private int errorRows;

        //判断是否为batchAdd或 batchModify, 默认为FALSE
        private bool singleOrNot;

        #region Constructors

        public SEMObjectPropertyErrorResultList()
        {
            errors = new List<SEMObjectPropertyErrorResult>();
            errorRows = 0;
            singleOrNot = false;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Clears first: a null result returns -1 and leaves the list empty, and an empty sequence
        /// returns 0. Each message is split on newlines with empty lines dropped, and every
        /// remaining line becomes an entry typed by the result's class. Results of other classes
        /// add nothing and use no index. Example: an error with a two-line message followed by a
        /// one-line warning gives indices 0 and 1 as errors and 2 as a warning.
        /// </summary>
        public int BuildErrorListFrom(IEnumerable<SEMObjectValidationResult> result)
        {
            Clear();
            if (result == null)
            {
                return -1;
            }
            // Count() walks the sequence once and the loop walks it again, so a lazily produced
            // sequence is evaluated twice.
            if (result.Count() == 0)
            {
                return 0;
            }

            int errorIndex = 0;

            foreach (var res in result)
            {
                var lines = res.Message.Split(new char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
                foreach (var line in lines)
                {
                    if (res is SEMObjectValidationError)
                    {
                        Add(new SEMObjectPropertyErrorResult(errorIndex++, res.PropertyName, line,
                                                                 ValidationResultType.ValidationError));
                    }
                    else if (res is SEMObjectValidationWarning)
                    {
                        Add(new SEMObjectPropertyErrorResult(errorIndex++, res.PropertyName, line,
                                                                 ValidationResultType.ValidationWarning));
                    }
                    else if (res is UploadError)
                    {
                        Add(new SEMObjectPropertyErrorResult(errorIndex++, res.PropertyName, line,
                                                                 ValidationResultType.UploadError));
                    }
                    else if (res is DownloadError)
                    {
                        Add(new SEMObjectPropertyErrorResult(errorIndex++, res.PropertyName, line,
                                                                 ValidationResultType.DownloadError));
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// 获取给定对象属性的校验结果中属性名称包含给定属性名的索引值
        /// 修改主体验证处理，为原属性名称包含一个属性名称，增加无须整体匹配一样
        /// </summary>
        /// <param name="propertyName">给定属性名称</param>
        public int[] GetErrorResultIndices(string propertyName)
        {
            // Returns null for an empty name, but an empty array when nothing matches.
            if (string.IsNullOrEmpty(propertyName))
            {
                return null;
            }

            var indices = new List<int>();
            foreach (var item in errors)
            {
                if (item != null && !string.IsNullOrEmpty(item.PropertyName))
                {
                    // A comma-separated name matches when any piece equals propertyName exactly;
                    // otherwise the whole name must be equal. Example: an entry for "Bid,Url" is
                    // returned for "Url".
                    if (item.PropertyName.Contains(","))
                    {
                        var propertyArray = item.PropertyName.Split(new char[] {','}, StringSplitOptions.RemoveEmptyEntries);
                        if (propertyArray != null && propertyArray.Length > 0)
                        {
                            if (propertyArray.Any(x => x.Equals(propertyName)))
                            {
                                indices.Add(item.ErrorIndex);
                            }
                        }
                    }
                    else if (propertyName.Equals(item.PropertyName))
                    {
                        indices.Add(item.ErrorIndex); 
                    }
                }
            }
            return indices.ToArray();
        }

        /// <summary>
        /// 获取给定对象属性验证结果
        /// </summary>
        public List<SEMObjectPropertyErrorResult> GetErrorResults(string propertyName)
        {
            if (string.IsNullOrEmpty(propertyName))
            {
                return null;
            }

            var indices = new List<SEMObjectPropertyErrorResult>();
            foreach (var item in errors)
            {
                // Unlike GetErrorResultIndices, only a whole-name match counts here, so an entry
                // for "Bid,Url" is not returned for "Url".
                if (item != null && !string.IsNullOrEmpty(item.PropertyName) && propertyName.Equals(item.PropertyName))
                {
                    indices.Add(item);
                }
            }
            return indices;
        }

        #endregion

        #region Accessors

        public int Count
        {
            get
            {
                return errors.Count;
            }
        }

        public int ErrorRows
        {
            get
            {
                return errorRows;
            }
            set
            {
                errorRows = value;
            }
        }

        public bool SingleOrNot
        {
            get
            {
                return singleOrNot;
            }
            set
            {
                singleOrNot = value;
            }
        }

        #endregion

        #region List Methods

        // 向错误列表中添加一条错误
        public int Add(SEMObjectPropertyErrorResult errorResult)
        {
            // Null entries are refused with -1. Any other entry is appended, duplicates included,
            // and 0 is returned.
            if (errorResult == null)
            {
                return -1;
            }
            errors.Add(errorResult);
            return 0;
        }

        // 清空错误列表
        public void Clear()
        {
            // Leaves ErrorRows and SingleOrNot as they were.
            errors.Clear();
        }

        #endregion

        #region List Accessors

        /// <summary>
        /// Returns the backing list itself, so changes made through it affect Count and every
        /// lookup.
        /// </summary>
        public List<SEMObjectPropertyErrorResult> Errors
        {
            get
            {
                return errors;
            }
        }

        #endregion
    }
}
