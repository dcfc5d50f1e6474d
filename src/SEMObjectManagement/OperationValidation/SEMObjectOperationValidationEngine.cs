/*
 * Validates operations on SEM objects through a single shared engine built on first use. Its
 * constructor maps the keyword, ad group and campaign detail types to validation chains.
 * TryValidate picks a chain by the object's detail type and hands the call to it. Types with no
 * chain always pass, with a null result.
 */
using System.Collections.Generic;
using GarveRel.SEMObjectManagement.OperationValidation.BL;
using GarveRel.SEMObjects;

namespace GarveRel.SEMObjectManagement.OperationValidation
{
    internal class SEMObjectOperationValidationEngine : ISEMObjectOperationValidation
    {
        /// <summary>
        /// Stays null until the first read of Instance.
        /// </summary>
        private static SEMObjectOperationValidationEngine instance;

        /// <summary>
        /// Private, so Instance is the only way to create the engine.
        /// </summary>
        private SEMObjectOperationValidationEngine()
        {
            Initialize();
        }

        public static SEMObjectOperationValidationEngine Instance
        {
            get
            {
                // The outer check skips the lock once the instance exists.
                if (instance == null)
                {
                    lock (typeof (SEMObjectOperationValidationEngine))
                    {
                        // Checked again under the lock so that a thread that waited behind another
                        // does not build a second engine.
                        if (instance == null)
                        {
                            instance = new SEMObjectOperationValidationEngine();
                        }
                    }
                }

                return instance;
            }
        }

        /// <summary>
        /// Filled once by Initialize and only read afterwards by TryValidate.
        /// </summary>
        private Dictionary<SEMObjectDetailType, IValidationHandler> validationMapping;

        public bool TryValidate(SEMObjectBase semObj, SEMObjectBase originalSemObj, List<string> disableOperations, out IEnumerable<SEMObjectValidationResult> result)
        {
            IValidationHandler handler;
            // When the type has no entry, TryGetValue leaves handler null.
            validationMapping.TryGetValue(semObj.ObjectDetailType, out handler);
            if (handler != null)
            {
                return handler.TryValidate(semObj, originalSemObj, disableOperations, out result);
            }

            // For example, any detail type other than the three mapped ones returns true here, so
            // callers must accept a null result.
            result = null;
            return true;

        }

        private void Initialize()
        {
            validationMapping = new Dictionary<SEMObjectDetailType, IValidationHandler>();
            // Dictionary.Add throws on a duplicate key, so each type may be listed only once; keywords of every kind are PhoenixKeyword.
            validationMapping.Add(SEMObjectDetailType.PhoenixKeyword, GetOperationValidationHandler(SEMObjectDetailType.PhoenixKeyword));
            validationMapping.Add(SEMObjectDetailType.PhoenixAdGroup, GetOperationValidationHandler(SEMObjectDetailType.PhoenixAdGroup));
            validationMapping.Add(SEMObjectDetailType.PhoenixCampaign, GetOperationValidationHandler(SEMObjectDetailType.PhoenixCampaign));
        }


        /// <summary>
        /// 操作校验链：
        /// 删除校验，其后继节点为暂停校验
        /// </summary>
        private IValidationHandler GetOperationValidationHandler(SEMObjectDetailType detailType)
        {
            // Each call builds a new chain with its own validator objects, and the delete check
            // runs first.
            DeleteOperationValidator deleteOperationValidator = new DeleteOperationValidator();
            PauseOperationValidator pauseOperationValidator = new PauseOperationValidator();
            deleteOperationValidator.Successor = pauseOperationValidator;//设置后继校验节点
            return deleteOperationValidator;
        }
        
    }
}
