using com.phoenix.v2;

namespace GarveRel.PhoenixManagementObjects.Estimate
{
    /// <summary>
    /// The outcome of estimating one keyword: the service's result, or the error that kept the
    /// keyword from being estimated. EstimateState is the error text, empty for a result.
    /// </summary>
    public class PhoenixEstimateResult
    {
        public PhoenixEstimateResult(EstimateResult result)
        {
            this.Result = result;
            this.EstimateState = string.Empty;
        }

        public PhoenixEstimateResult(string errorMessage)
        {
            this.Result = null;
            this.EstimateState = errorMessage;
        }

        /// <summary>
        /// The service's estimate; null when the keyword failed.
        /// </summary>
        public EstimateResult Result { get; private set; }

        public string EstimateState { get; private set; }
    }
}
