/*
 * Variant of the account download whose import step only passes the first parsed account to CopyTo
 * on the task's account. It does no progress step, notification suppression, UpdateObject calls or
 * logging, and does nothing when no rows were parsed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using com.phoenix.v2;
using GarveRel.SEMObjectManagement.KT.Service;
using GarveRel.SEMObjects;
using GarveRel.PhoenixManagementObjects;
using GarveRel.Shared;

namespace GarveRel.SEMObjectManagement
{
    public class DownloadAccountTaskForKT : DownloadAccountTask
    {
        public DownloadAccountTaskForKT(DownloadAllCondition condition)
            : base(condition)
        {
        }

        protected override void HandleImportedAccount(List<PhoenixAccount> accountList)
        {
            if (accountList.Count > 0)
            {
                SEMAccountBase dbAccount = accountList.FirstOrDefault();

                // KT-Object：需要进行账户信息更新处理
                dbAccount.CopyTo(account);
            }
        }
    }
}
