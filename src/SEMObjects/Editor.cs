/*
 * Two disposable scopes around an ISEMObjectChangeService, meant to wrap work in a using block.
 * Construction opens one level on the service and disposal closes it: one scope suppresses change
 * notifications, the other marks a batch edit. A null service makes either scope do nothing.
 */
using System;
using System.ComponentModel.Design;

namespace GarveRel.SEMObjects
{
    /// <summary>
    /// 用于禁用当前线程激活的ChangeService，让用户的行为不产生Change通知 
    /// </summary>
    public sealed class ChangeNotificationDisabler : IDisposable
    {
        private ISEMObjectChangeService changeService;

        public ChangeNotificationDisabler(ISEMObjectChangeService changeService)
        {
            this.changeService = changeService;

            // 如果changeService不为空，则开始控制是否发送Change通知
            if (changeService != null)
            {
                changeService.BeginUpdate();
            }
        }

        #region IDisposable 成员

        /// <summary>
        /// Dispose is an explicit interface member, reachable only through IDisposable or using.
        /// With SEMObjectChangeServiceCore, it must run on the thread that built the scope, because
        /// levels are counted per thread.
        /// </summary>
        void IDisposable.Dispose()
        {
            if (changeService != null)
            {
                changeService.EndUpdate();
            }
        }

        #endregion
    }

    /// <summary>
    /// 用于标识当前执行的批量修改操作，在Editor的层面应用批量关键词修改，避免过多的
    /// 通知 
    /// </summary>
    public sealed class BatchChangeNotification : IDisposable
    {
        private ISEMObjectChangeService changeService;

        public BatchChangeNotification(ISEMObjectChangeService changeService)
        {
            this.changeService = changeService;

            if (changeService != null)
            {
                this.changeService.StartBatchUpdate();
            }
        }

        #region IDisposable 成员

        void IDisposable.Dispose()
        {
            if (changeService != null)
            {
                this.changeService.FinishBatchUpdate();
            }
        }

        #endregion
    }
}
