/*
 * Rejects a change that pauses an existing object when the pause operation is in the disabled
 * list, by comparing the edited object with its original. The change counts only when the Pause
 * flag goes from false in the original to true in the edited object, for campaigns, ad groups,
 * ads, sublink ads and keywords. Any other outcome falls through to the successor in the chain. A
 * rejection returns one error tied to the Pause property with a code for the object's type, and
 * the successor is not called.
 */
using System.Collections.Generic;
using GarveRel.SEMObjects;
using GarveRel.PhoenixManagementObjects;

namespace GarveRel.SEMObjectManagement.OperationValidation.BL
{
    class PauseOperationValidator : ValidationHandlerBase
    {
        private const string PAUSE_OPERATION = "rwsplit_pause";

        /// <summary>
        /// For a matched type, each case casts both semObj and originalSemObj to the same concrete
        /// type and reads Pause from each, so both must be of that type.
        /// </summary>
        public override bool TryValidate(SEMObjectBase semObj, SEMObjectBase originalSemObj, List<string> disableOperations, out IEnumerable<SEMObjectValidationResult> result)
        {
            result = null;
            bool valid = true;
            if (disableOperations.Contains(PAUSE_OPERATION))
            {
                var error_title = SR.Material_Pause_Operation_Error(this.GetObjectDetailTypeString(semObj.ObjectDetailType));
                // Objects not in the Exists state, such as new or deleted ones, are not checked
                // here.
                if (semObj.LocalStatus == SEMObjectStatus.Exists)
                {
                    SEMObjectValidationError error = null;
                    switch (semObj.ObjectDetailType)
                    {
                        case SEMObjectDetailType.PhoenixCampaign:
                            var campaign = semObj as PhoenixCampaign;
                            var originalCampaign = originalSemObj as PhoenixCampaign;
                            // A null Pause on either side lets the change pass. Original false and
                            // edited true is rejected. Original true with edited true (already
                            // paused) passes, and so does original true with edited false
                            // (resuming).
                            if(campaign.Pause != null && originalCampaign.Pause != null)
                            {
                                if (campaign.Pause.Value && !originalCampaign.Pause.Value)
                                {
                                    valid = false;
                                    error = new SEMObjectValidationError(error_title, semObj, "Pause"); 
                                }
                            }
                            break;
                        case SEMObjectDetailType.PhoenixAdGroup:
                            var adGroup = semObj as PhoenixAdGroup;
                            var originalAdGroup = originalSemObj as PhoenixAdGroup;
                            if (adGroup.Pause != null && originalAdGroup.Pause != null)
                            {
                                if (adGroup.Pause.Value && !originalAdGroup.Pause.Value)
                                {
                                    valid = false;
                                    error = new SEMObjectValidationError(error_title, semObj, "Pause");
                                }
                            }
                            break;
                        case SEMObjectDetailType.PhoenixAd:
                            var ad= semObj as PhoenixAd;
                            var originalAd = originalSemObj as PhoenixAd;
                            if (ad.Pause != null && originalAd.Pause != null)
                            {
                                if (ad.Pause.Value && !originalAd.Pause.Value)
                                {
                                    valid = false;
                                    error = new SEMObjectValidationError(error_title, semObj, "Pause");
                                }
                            }
                            break;
                        case SEMObjectDetailType.PhoenixSublinkAd:
                            var sublinkAd= semObj as PhoenixSublinkAd;
                            var originalSublinkAd = originalSemObj as PhoenixSublinkAd;
                            if (sublinkAd.Pause != null && originalSublinkAd.Pause != null)
                            {
                                if (sublinkAd.Pause.Value && !originalSublinkAd.Pause.Value)
                                {
                                    valid = false;
                                    error = new SEMObjectValidationError(error_title, semObj, "Pause");
                                }
                            }
                            break;
                        case SEMObjectDetailType.PhoenixKeyword:
                            // Keywords are read as PhoenixOrderItem, not as a keyword type. The
                            // check is otherwise the same as in the other cases.
                            var orderItem= semObj as PhoenixOrderItem;
                            var originalOrderItem = originalSemObj as PhoenixOrderItem;
                            if (orderItem.Pause != null && originalOrderItem.Pause != null)
                            {
                                if (orderItem.Pause.Value && !originalOrderItem.Pause.Value)
                                {
                                    valid = false;
                                    error = new SEMObjectValidationError(error_title, semObj, "Pause");
                                }
                            }
                            break;
                    }
                    // error is non-null exactly when valid was set to false above, so code and
                    // content are filled in only for a rejection. content holds a single empty
                    // string to match the single code.
                    if (error != null)
                    {
                        error.code = new int[] { this.GetErrorCode(semObj) };
                        error.content = new string[] { string.Empty };
                        result = new SEMObjectValidationResult[1] { error };
                    }
                }
            }
            // On a pass, both objects are handed on unchanged and the successor's result becomes
            // the output.
            if (valid && this.Successor != null)
            {
                valid = this.Successor.TryValidate(semObj, originalSemObj, disableOperations, out result);
            }
            return valid;
        }

        /// <summary>
        /// Codes step by ten per object type, and the delete validator uses the same base plus one.
        /// An unlisted type yields -1, though TryValidate raises errors only for the five listed
        /// types.
        /// </summary>
        protected override int GetErrorCode(SEMObjectBase semObj)
        {
            switch (semObj.ObjectDetailType)
            {
                case SEMObjectDetailType.PhoenixCampaign:
                    return 1000;
                case SEMObjectDetailType.PhoenixAdGroup:
                    return 1010;
                case SEMObjectDetailType.PhoenixKeyword:
                    return 1020;
                case SEMObjectDetailType.PhoenixAd:
                    return 1030;
                case SEMObjectDetailType.PhoenixSublinkAd:
                    return 1040;
                default:
                    return -1;
            }
        }
    }
}
