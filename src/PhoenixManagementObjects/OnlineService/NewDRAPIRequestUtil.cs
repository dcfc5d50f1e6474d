using com.phoenix.v2;
using GarveRel.SEMObjects;

namespace GarveRel.PhoenixManagementObjects.OnlineService
{
    /// <summary>
    /// Calls one method of a JSON service behind the product service's generic "api" operation:
    /// the request goes as JSON text, the answer's header is checked (failures raised against the
    /// account) before the JSON answer is read back.
    /// </summary>
    public static class NewDRAPIRequestUtil
    {
        /// <summary>
        /// A failing call is tried again as CommonUtil.DoFunctionCall does by default.
        /// </summary>
        public static K DoRequest<T, K>(ProductService pService, PhoenixAccount account, string serviceName, string methodName, T request)
        {
            string parameterJSON = JSONUtil.Serialize(request);
            string response = CommonUtil.DoFunctionCall(() =>
            {
                return pService.api(serviceName, methodName, parameterJSON);
            });

            ErrorUtil.CheckResHeaderAndThrow(new SEMObjectBase[] { account }, pService.ResHeaderValue);

            return (K)JSONUtil.DeSerialize(response, typeof(K));
        }

        /// <summary>
        /// needRetry and retryTimes say how often a failing call is tried again
        /// (CommonUtil.DoFunctionCall).
        /// </summary>
        public static K DoRequest<T, K>(ProductService pService, PhoenixAccount account, string serviceName, string methodName, T request, bool needRetry, int retryTimes)
        {
            string parameterJSON = JSONUtil.Serialize(request);
            string response = CommonUtil.DoFunctionCall(() =>
            {
                return pService.api(serviceName, methodName, parameterJSON);
            }, needRetry, retryTimes);

            ErrorUtil.CheckResHeaderAndThrow(new SEMObjectBase[] { account }, pService.ResHeaderValue);

            return (K)JSONUtil.DeSerialize(response, typeof(K));
        }
    }
}
