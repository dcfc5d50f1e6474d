/*
 * Turns duplicate checking off for a scoped block of work: the constructor removes the duplicate
 * rule from the validation engine, and Dispose registers it again for a fixed set of Phoenix and
 * Beidou object types. It is meant for a using block, so the rule comes back even when the work
 * throws. A null engine makes both steps do nothing.
 */
using System;
using System.Windows.Forms;
using GarveRel.SEMObjects;
using GarveRel.PhoenixManagementObjects;

namespace GarveRel.SEMObjectManagement
{
    public class DuplicateValidationDisibler:IDisposable
    {
        ISEMObjectSyntaxValidation validationEngine;
        public DuplicateValidationDisibler(ISEMObjectSyntaxValidation engine)
        {
            this.validationEngine = engine;
            if (this.validationEngine != null)
            {
                // The rule is removed by its rule type, so one call clears it from every object
                // type it was attached to.
                this.validationEngine.RemoveRule(typeof(SEMObjectDuplicateValidate));
            }
        }

        public void Dispose()
        {
            if (validationEngine == null)
            {
                return;
            }

            // Re-adding does not depend on what was removed, so exactly these twelve types get the
            // rule back, each with its own new instance.
            validationEngine.AddRule(typeof(PhoenixCampaign), new SEMObjectDuplicateValidate());
            validationEngine.AddRule(typeof(PhoenixAdGroup), new SEMObjectDuplicateValidate());
            validationEngine.AddRule(typeof(PhoenixOrderItem), new SEMObjectDuplicateValidate());
            validationEngine.AddRule(typeof(PhoenixFolder), new SEMObjectDuplicateValidate());
            validationEngine.AddRule(typeof(GarveRel.Beidou.Entity.BeidouCampaign), new SEMObjectDuplicateValidate());
            validationEngine.AddRule(typeof(GarveRel.Beidou.Entity.BeidouAdGroup), new SEMObjectDuplicateValidate());
            validationEngine.AddRule(typeof(GarveRel.Beidou.Entity.BeidouQTWord), new SEMObjectDuplicateValidate());
            validationEngine.AddRule(typeof(GarveRel.Beidou.Entity.BeidouSite), new SEMObjectDuplicateValidate());

            validationEngine.AddRule(typeof(GarveRel.Beidou.Entity.BeidouExcludeSite), new SEMObjectDuplicateValidate());

            validationEngine.AddRule(typeof(GarveRel.Beidou.Entity.BeidouExcludeWord), new SEMObjectDuplicateValidate());

            validationEngine.AddRule(typeof(GarveRel.Beidou.Entity.BeidouExcludeIp), new SEMObjectDuplicateValidate());

            validationEngine.AddRule(typeof(GarveRel.Beidou.Entity.BeidouExcludePeople), new SEMObjectDuplicateValidate());            
        }
    }
}
