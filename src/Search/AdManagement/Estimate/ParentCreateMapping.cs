using System;
using GarveRel.SEMObjects;

namespace GarveRel.Search.AdManagement.Estimate
{
    /// <summary>
    /// How ParentLocalizerForm makes a new parent: CreateCampaign makes a campaign under an
    /// account, CreateAdGroup an ad group under a campaign (both not yet added to the account).
    /// </summary>
    public class ParentCreateMapping
    {
        public ParentCreateMapping(Func<SEMObjectBase, SEMObjectBase> createCampaign, Func<SEMObjectBase, SEMObjectBase> createAdGroup)
        {
            this.CreateCampaign = createCampaign;
            this.CreateAdGroup = createAdGroup;
        }

        public Func<SEMObjectBase, SEMObjectBase> CreateCampaign { get; private set; }

        public Func<SEMObjectBase, SEMObjectBase> CreateAdGroup { get; private set; }
    }
}
