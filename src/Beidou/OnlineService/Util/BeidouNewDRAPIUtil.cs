/*
 * Sends a JSON-serialized request through the generic api call, checks the service's response
 * header, then deserializes the returned string into K.
 */
using GarveRel.Beidou.Entity;
using GarveRel.Beidou.OnlineService.Proxy;
using GarveRel.PhoenixManagementObjects.OnlineService;

namespace GarveRel.Beidou.OnlineService.Util
{
    public static class BeidouNewDRAPIUtil
    {
        //会自动做CheckResponseHeader!
        public static K DoRequest<T, K>(this ProductService pService, BeidouAccount account, string serviceName, string methodName, T request)
        {
            string response = CommonUtil.DoFunctionCall(() =>
            {
                return pService.api(serviceName, methodName, JSONUtil.Serialize(request));
            });

            // The header is checked before the body is parsed, so an exception raised here stops
            // the method before deserialization.
            ErrorUtil.CheckResHeaderAndThrow(new System.Collections.Generic.List<GarveRel.SEMObjects.SEMObjectBase>() { account }, pService.ResHeaderValue, account);


            K info = (K)JSONUtil.DeSerialize(response, typeof(K));

            return info;
        }
    }
}
