/*
 * Rejects a local deletion when the delete operation is in the disabled list, and otherwise passes
 * the object down the handler chain. A rejection stops the chain and yields one error tied to
 * LocalStatus, with a code for the object's type.
 */
using System.Collections.Generic;
using GarveRel.SEMObjects;
using GarveRel.PhoenixManagementObjects;

namespace GarveRel.SEMObjectManagement.OperationValidation.BL
{
    class DeleteOperationValidator : ValidationHandlerBase
    {
        private const string DELETE_OPERATION = "rwsplit_delete";

        /// <summary>
        /// result stays null when this check passes and there is no successor. When a successor
        /// runs, its result replaces this one.
        /// </summary>
        public override bool TryValidate(SEMObjectBase semObj, SEMObjectBase originalSemObj, List<string> disableOperations, out IEnumerable<SEMObjectValidationResult> result)
        {
            result = null;
            bool valid = true;
            // Both conditions must hold, so an object that is only edited or added passes even
            // when deletion is disabled for the user.
            if (disableOperations.Contains(DELETE_OPERATION) && semObj.LocalStatus == SEMObjectStatus.Deleted)
            {
                valid = false;
                var error = new SEMObjectValidationError(SR.Material_Delete_Operation_Error(this.GetObjectDetailTypeString(semObj.ObjectDetailType)), semObj, "LocalStatus");
                error.code = new int[] { this.GetErrorCode(semObj) };
                error.content = new string[] { string.Empty };
                result = new SEMObjectValidationResult[1] { error };
            }
            if (valid && this.Successor != null)
            {
                valid = this.Successor.TryValidate(semObj, originalSemObj, disableOperations, out result);
            }
            return valid;
        }

        /// <summary>
        /// Each code is one above the pause validator's code for the same type, so a campaign gives
        /// 1001 here and 1000 for pause. Unlisted types give -1.
        /// </summary>
        protected override int GetErrorCode(SEMObjectBase semObj)
        {
            switch (semObj.ObjectDetailType)
            {
                case SEMObjectDetailType.PhoenixCampaign:
                    return 1001;
                case SEMObjectDetailType.PhoenixAdGroup:
                    return 1011;
                case SEMObjectDetailType.PhoenixKeyword:
                    return 1021;
                case SEMObjectDetailType.PhoenixAd:
                    return 1031;
                case SEMObjectDetailType.PhoenixSublinkAd:
                    return 1041;
                default:
                    return -1;
            }
        }
    }
}
