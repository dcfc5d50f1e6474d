namespace GarveRel.PhoenixManagementObjects
{
    /// <summary>
    /// One error definition of the Phoenix services: its code, level, the service's message and
    /// the text shown to the user.
    /// </summary>
    public class PhoenixUploadError
    {
        public int Code { get; set; }
        public string Message { get; set; }
        public string Content { get; set; }
        public PhoenixUploadErrorType UploadErrorType { get; set; }
    }
}
