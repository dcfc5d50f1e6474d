/*
 * Gives callers one shared entry point to the online service's EOS operations. Each request method
 * calls ResetCancel, then passes the account and any request object to the matching OnlineService
 * method and returns its result unchanged. Cancel and ResetCancel pass straight through to
 * OnlineService, so the cancel state lives there and not in this class. Because every request
 * method resets that state first, a Cancel affects only the work already running when it is
 * called.
 */
using System;
using GarveRel.SEMObjects;
using GarveRel.PhoenixManagementObjects.AO.Online;
using GarveRel.PhoenixManagementObjects;
using GarveRel.PhoenixManagementObjects.AO.EOS;
using static GarveRel.PhoenixManagementObjects.PhoenixOnlineService;
using GarveRel.Shared;

namespace GarveRel.SEMObjectManagement.AO
{
    public class EosDataManager
    {
        #region Common
        /// <summary>
        /// Created lazily by Instance. The private constructor makes Instance the only way to
        /// obtain an object.
        /// </summary>
        private static EosDataManager _instance = null;
        private EosDataManager()
        {

        }

        public static EosDataManager Instance
        {
            get
            {
                // The outer check skips the lock once the instance exists. The repeated check
                // inside the lock stops two threads that both saw null from creating two
                // instances.
                if (_instance == null)
                {
                    lock (typeof(EosDataManager))
                    {
                        if (_instance == null)
                            _instance = new EosDataManager();
                    }
                }

                return _instance;
            }

        }
        #endregion
        #region OnlineService
        //百科开启任务
        public EosUserTypeResult GetUserType(SEMAccountBase account)
        {
            // Resetting first means whatever state an earlier Cancel left in OnlineService is
            // cleared before this request starts. Every request method below takes the same first
            // step.
            ResetCancel();
            return OnlineService.GetUserType(account);
        }
        //获取落地页词
        public EosLandPageWordsResult GetLandPageWords(SEMAccountBase account)
        {
            ResetCancel();
            return OnlineService.GetLandPageWords(account);
        }
        //获取相关行业训练数据
        public EosSecondTradeResult GetRecmTrade(SEMAccountBase account, EosRecmTradeRequest tradeReq)
        {
            ResetCancel();
            return OnlineService.GetRecmTrade(account, tradeReq);
        }
        //获取相关词训练数据
        public EosRecmWordResult GetRecmWord(SEMAccountBase account, EosRecmWordRequest wordsReq)
        {
            ResetCancel();
            return OnlineService.GetRecmWord(account, wordsReq);
        }
        //获取更多行业的相关词训练数据
        public EosRecmWordResult GetRecmMoreWord(SEMAccountBase account, EosRecmMoreWordRequest moreWordsReq)
        {
            ResetCancel();
            return OnlineService.GetRecmMoreWord(account, moreWordsReq);
        }
        //设置商户页自动生成
        public EosResult SubmitTaskForSchema(SEMAccountBase account, EosSchemaTaskRequest schemaReq)
        {
            ResetCancel();
            return OnlineService.SubmitTaskForSchema(account, schemaReq);
        }
        //获取任务状态
        public EosTaskStateResult GetTaskState(SEMAccountBase account)
        {
            ResetCancel();
            return OnlineService.GetTaskState(account);
        }
        //获取商户页结果
        public EosSchemaRes GetSchema(SEMAccountBase account)
        {
            ResetCancel();
            return OnlineService.GetSchema(account);
        }
        //获取商户页结果(带搜索词信息)
        public EosSchemaRes GetDetailSchema(SEMAccountBase account)
        {
            ResetCancel();
            return OnlineService.GetDetailSchema(account);
        }
        //结束作业
        public void FinishTask(SEMAccountBase account)
        {
            // Unlike the other request methods, errors here are logged by message and not
            // rethrown, including any from ResetCancel, so callers never see a failure from
            // finishing a task.
            try
            {
                ResetCancel();
                OnlineService.FinishTask(account);
            }
            catch (Exception ex)
            {
                LogUtil.Error(ex.Message);
            }
        }

        //百科生成验证码
        public EosValidationCodeResult GetValidationCode(SEMAccountBase account, EosValidateCodeRequest valCodeReq)
        {
            ResetCancel();
            return OnlineService.GetValidationCode(account, valCodeReq);
        }
        //退出采集百科结果
        public void Cancel()
        {
            // Does not call ResetCancel itself; the next request method does.
            OnlineService.Cancel();
        }
        //重置下载百科线程
        public void ResetCancel()
        {
            OnlineService.ResetCancel();
        }
        #endregion
    }

}
