/*
 * Problem kinds with explicit int values 1 to 4, so 0 matches no member.
 */
namespace GarveRel.Search.AdManagement
{
    //问题性质，1:操作层面引发,2:数据层面上传引发,3:Bug,4:未知
    internal enum ProblemType : int
    {
       LocalOperation = 1,
       UploadDownload = 2,
       Other = 3,
       NotClear = 4
    }
}
