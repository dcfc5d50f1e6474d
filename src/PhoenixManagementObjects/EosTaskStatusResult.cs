/*
 * Converts a task status response into enums. EosTaskStateResult passes the response status to its
 * EosResult base and hands the numeric state and task type to EosTaskState, which maps them onto
 * EosSchemaStatus and EosUSerType.
 */
using GarveRel.PhoenixManagementObjects.AO.Online;
using GarveRel.SEMObjects;

namespace GarveRel.PhoenixManagementObjects
{
    public class EosTaskState
    {
        public EosSchemaStatus SchemaStatus { get; set; }
        public EosUSerType UserType { get; set; }

        // 0:未知  1:执行中 2:完成 3:导入中 4:导入完成 5:部分导入 6:失败:其他尚未定义的 7: 导入失败
        public EosTaskState(int state, int taskType)
        {
            // Only task type 0 means a new account. Every other value, including negative ones, is
            // treated as an old account.
            if (taskType == 0)
            {
                this.UserType = EosUSerType.NewAccount;
            }
            else
            {
                this.UserType = EosUSerType.OldAccount;
            }
            // Codes follow the table above. Code 6 and any code outside 0 to 7 both become Failed,
            // so an unlisted code such as 8 or -1 is reported as Failed.
            switch (state)
            {
                case 0:
                    this.SchemaStatus = EosSchemaStatus.Initial;
                    break;
                case 1:
                    this.SchemaStatus = EosSchemaStatus.Running;
                    break;
                case 2:
                    this.SchemaStatus = EosSchemaStatus.Ready;
                    break;
                case 3:
                    this.SchemaStatus = EosSchemaStatus.Importing;
                    break;
                case 4:
                    this.SchemaStatus = EosSchemaStatus.ImportSucceful;
                    break;
                case 5:
                    this.SchemaStatus = EosSchemaStatus.ImportPartSucceful;
                    break;
                case 6:
                    this.SchemaStatus = EosSchemaStatus.Failed;
                    break;
                case 7:
                    this.SchemaStatus = EosSchemaStatus.ImportFailed;
                    break;
                default:
                    this.SchemaStatus = EosSchemaStatus.Failed;
                    break;
            }
        }
    }

    public class EosTaskStateResult : EosResult
    {
        public EosTaskState State { get; set; }

        public EosTaskStateResult(TaskState eosResponse)
            : base(eosResponse.status)
        {
            this.State = new EosTaskState(eosResponse.state, eosResponse.tasktype);
        }
    }
}
