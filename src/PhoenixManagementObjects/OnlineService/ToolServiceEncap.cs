/*
 * Wraps the tool web service to look up PV and POS values for a list of words. GetAttributeByWord
 * calls the service, checks the response header in one of two modes, and converts each returned
 * WordAttribute into a KT.KeywordAttr. In account mode, header errors go to ErrorUtil. In local
 * mode, failure messages are collected, and the method throws only for a password failure, a
 * "_sys" failure, or when no usable result came back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using GarveRel.SEMObjects;

namespace GarveRel.PhoenixManagementObjects.OnlineService
{
    public class ToolServiceEncap
    {
        #region Members

        private int _timeout;
        private PhoenixUser _user;
        private PhoenixAccount _account;

        private com.phoenix.v2.ToolService toolService;

        #endregion

        #region Constructors

        public ToolServiceEncap(int timeOut, PhoenixUser user, PhoenixAccount account)
        {
            _timeout = timeOut;
            _user = user;
            _account = account;

            toolService = GetToolService();
        }

        #endregion

        #region Methods

        /// <summary>
        /// A null user throws ArgumentException, which also stops the constructor.
        /// </summary>
        private com.phoenix.v2.ToolService GetToolService()
        {
            if (_user == null)
            {
                throw new ArgumentException();
            }

            // 创建媒体服务
            com.phoenix.v2.ToolService service = new com.phoenix.v2.ToolService()
            {
                AuthHeaderValue = CommonUtil.GetAuthHeader(_user, _account),
                Timeout = _timeout
            };

            return service;
        }

        #endregion

        #region 关键词推荐获取PV/POS值的接口

        public KT.KeywordAttr[] GetAttributeByWord(string[] words, int attrType, bool isHandleExceptionByAccount)
        {
            com.phoenix.v2.WordAttribute[] wordAttrList = CommonUtil.DoFunctionCall<com.phoenix.v2.WordAttribute[]>(() =>
                {
                    return toolService.getAttributeByWord(words, attrType);
                });

            string errorMsg = string.Empty;
            // The header is checked before conversion, so an account-mode error throws even when
            // attributes were returned.
            if (isHandleExceptionByAccount)
            {
                ErrorUtil.CheckResHeaderAndThrow(_account, toolService.ResHeaderValue);
            }
            else
            {
                errorMsg = CheckResHeaderAndThrow(toolService.ResHeaderValue);
            }

            List<KT.KeywordAttr> keywordAttrList = new List<KT.KeywordAttr>();
            if (wordAttrList != null && wordAttrList.Length > 0)
            {
                for (int idx = 0; idx < wordAttrList.Length; idx++)
                {
                    KT.KeywordAttr item = ConvertToKeywordAttribute(wordAttrList[idx], attrType);
                    // An item is dropped only when both PV and POS are -1.
                    if (item != null && (item.POS != -1 || item.PV != -1))
                    {
                        keywordAttrList.Add(item);
                    }
                }
            }

            // In local mode an error that is not a system error is tolerated as long as at least
            // one item is kept; with none kept, the collected message is thrown.
            if (!isHandleExceptionByAccount && keywordAttrList.Count == 0 && !string.IsNullOrEmpty(errorMsg))
            {
                throw new SEMObjectOnlineServiceException(errorMsg);
            }

            return keywordAttrList.ToArray();
        }

        private KT.KeywordAttr ConvertToKeywordAttribute(com.phoenix.v2.WordAttribute attr, int attrType)
        {
            if (attr == null)
            {
                return null;
            }

            KT.KeywordAttr keywordAttr = new KT.KeywordAttr();
            keywordAttr.Word = attr.searchWord;

            // A field is set only when its text parses; otherwise it keeps whatever KeywordAttr
            // starts with.
            int parsedValue = -1;
            // attrType sets the layout of attributes: 1 is PV at index 0, 2 is POS at index 0, and
            // 3 is PV then POS, so ["1200", "35"] gives PV 1200 and POS 35; any other value sets
            // only Word.
            if (attrType == 1)
            {
                if (int.TryParse(attr.attributes[0], out parsedValue))
                {
                    keywordAttr.PV = parsedValue;
                }
            }
            else if (attrType == 2)
            {
                if (int.TryParse(attr.attributes[0], out parsedValue))
                {
                    keywordAttr.POS = parsedValue;
                }
            }
            else if (attrType == 3)
            {
                if (int.TryParse(attr.attributes[0], out parsedValue))
                {
                    keywordAttr.PV = parsedValue;
                }
                if (int.TryParse(attr.attributes[1], out parsedValue))
                {
                    keywordAttr.POS = parsedValue;
                }
            }

            return keywordAttr;
        }

        #endregion


        #region 异常信息处理

        private string CheckResHeaderAndThrow(com.phoenix.v2.ResHeader resHeader)
        {
            StringBuilder sb = new StringBuilder(1024);
            if (ErrorUtil.HasResponseError(resHeader))
            {
                // Messages are joined one per line, each built by OutputFailure.
                sb.Append(string.Join(Environment.NewLine, resHeader.failures.Select(item => OutputFailure(item)).ToArray()));
                //密码错误
                if (ErrorUtil.IsPasswordInvalid(_user, resHeader.failures))
                {
                    // This is tested before the "_sys" check below, so a password failure takes
                    // priority.
                    throw new SEMObjectOnlineServiceErroPSDException(sb.ToString());
                }
            }

            //当有异常消息时统一抛出异常，否则直接回传
            if (sb.Length > 0)
            {
                foreach (var failure in resHeader.failures)
                {
                    // Any failure whose position contains "_sys" makes the whole message throw;
                    // other failures are only returned as text.
                    if (failure.position.Contains("_sys"))
                    {
                        throw new SEMObjectOnlineServiceException(sb.ToString());
                    }
                }

                return sb.ToString();
            }

            return string.Empty;
        }

        private string OutputFailure(com.phoenix.v2.Failure fl)
        {
            // Falls back to the service's own text when the code has no mapped message.
            string errMsg = ErrorUtil.GetErrorMessage(fl.code, string.Empty);
            if (string.IsNullOrEmpty(errMsg))
            {
                return fl.message;
            }

            return errMsg;
        }

        #endregion
    }
}
