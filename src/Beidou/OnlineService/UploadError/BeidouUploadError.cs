/*
 * Holds one entry of the error list: its code, type, short message and display content.
 */
namespace GarveRel.Beidou.OnlineService.UploadError
{
    public class BeidouUploadError
    {
        public int Code { get; set; }//仅用于验证上载信息，不用于导入
        public string Message { get; set; }
        public string Content { get; set; }
        public BeidouUploadErrorType UploadErrorType { get; set; }
    }
}
