/*
 * Reruns in-memory validation over whole groups of related objects rather than single objects.
 * ValidateRecursiveForBeidou validates a list level by level: campaigns, then all their ad groups
 * as one batch, then each kind of ad-group child across every ad group. ValidateRelatedObjects
 * finds the distinct parents of the given objects and validates their children of the same type.
 * Depending on the detail type, the given objects are either included in that check or left out.
 */
using System.Collections.Generic;
using System.Linq;
using System;
using GarveRel.SEMObjects;
using GarveRel.PhoenixManagementObjects;
using GarveRel.DataAccess;
using GarveRel.Beidou.Entity;
using GarveRel.OptionConfig;
namespace GarveRel.SEMObjectManagement
{
    using System.Collections.Generic;
	using System.Linq;
    public sealed partial class SEMObjectManagementManager : SEMManagementManagerBase, ISEMObjectManagementExt, ISEMObjectManagement
    {
		private void ValidateRecursiveForBeidou(IList<SEMObjectBase> semObjs, params string[] propertyNames)
        {
            if (semObjs == null || semObjs.Count <= 0)
            {
                return;
            }

            // The kind of every object in the list is taken from the first one.
            SEMObjectType type = semObjs.First().ObjectType;
            List<SEMObjectBase> sameKindChildren = new List<SEMObjectBase>();

            
			switch(type)
		    {
		        case  SEMObjectType.Campaign:
		        {
		            this.ValidateInMemoryObjects(semObjs.ToList(), null, false);
                    var allAdGroups = new List<SEMObjectBase>();
                    foreach (var campaign in semObjs)
                    {
                        allAdGroups.AddRange(campaign.Children);
                    }
                    this.ValidateInMemoryObjects(allAdGroups.ToList(), null, false);
                    // The number of child collections is read from the first ad group only, so
                    // every ad group must expose the same collections in the same order for index
                    // i to mean the same kind of child.
                    var itemCount = allAdGroups.Count > 0 ? (allAdGroups.First() as BeidouAdGroup).TotalChildrenCount : 0;
                    for (int i = 0; i < itemCount; i++)
                    {
                        // sameKindChildren is reused for each collection index, so it is cleared before
                        // gathering that index across all ad groups.
                        sameKindChildren.Clear();
                        foreach (var adGroup in allAdGroups)
                        {
                            // With three collections, the loop makes three passes, and each pass
                            // validates the i-th collection of every ad group together as one
                            // batch.
                            sameKindChildren.AddRange(adGroup.GetAllChildrenCollections().ElementAt(i));
                        }
                        this.ValidateInMemoryObjects(sameKindChildren, null, false);
                    }

		            break;
		        }
                case  SEMObjectType.AdGroup:
		        {
                    this.ValidateInMemoryObjects(semObjs.ToList(), null, false);
		            var itemCount = semObjs.Count > 0? (semObjs.First() as BeidouAdGroup).TotalChildrenCount:0;
                    for (int i = 0; i < itemCount; i++)
                    {
                        sameKindChildren.Clear();
                        foreach (var adGroup in semObjs)
                        {
                            sameKindChildren.AddRange(adGroup.GetAllChildrenCollections().ElementAt(i));
                        }
		                this.ValidateInMemoryObjects(sameKindChildren, null, false);
                    }

		            break;
		        }
		        default:
		        {
                    // Other types are validated once as a flat list, without descending into
                    // children.
                    this.ValidateInMemoryObjects(semObjs.ToList(), null, false);
		            break;
		        }
		    }        
        }

        public void ValidateRelatedObjects(IEnumerable<SEMObjectBase> objs)
        {
            // Keying by parent ID makes sure siblings that share a parent fetch its children only
            // once, and objects with no parent add nothing.
            IDictionary<long, SEMObjectBase> parents = new Dictionary<long, SEMObjectBase>();
            List<SEMObjectBase> allValidateObjs = new List<SEMObjectBase>();

            foreach (var obj in objs)
            {
                var parent = obj.Parent;
                if (parent != null && !parents.ContainsKey(parent.ID))
                {
                    parents.Add(parent.ID, parent);
                }
            }

            foreach (var parent in parents.Values)
            {
                // The child type comes from the first input object; with empty input there are no
                // parents, so First is never reached and nothing is validated.
                allValidateObjs.AddRange(this.GetChildrenByType(parent, objs.First().ObjectType));
            }
            if (allValidateObjs.Count > 0)
            {
                // For example, if a parent has children A, B and C and the input is A, cascade
                // types validate A, B and C, while other types validate only B and C.
                if (HasCascadeValidationType.Contains((allValidateObjs.FirstOrDefault().ObjectDetailType)))
                {
                    this.ValidateInMemoryObjects(allValidateObjs, null, false);
                }
                else
                {
                    var validateObjs = allValidateObjs.Except(objs).ToList<SEMObjectBase>();
                    this.ValidateInMemoryObjects(validateObjs, null, false);
                }
            }
        }

        private static object syncObject = new Object();

        internal static string[] NumberPropertyNames = new string[] { };

        /// <summary>
        /// These are the detail types whose input objects are revalidated together with their
        /// siblings instead of being excluded.
        /// </summary>
        private static readonly HashSet<SEMObjectDetailType> HasCascadeValidationType = new HashSet<SEMObjectDetailType>() {
                SEMObjectDetailType.PhoenixAdGroup,
                SEMObjectDetailType.BeidouAdGroup,
                SEMObjectDetailType.PhoenixKeyword,
                SEMObjectDetailType.BeidouQTWord
        };
    }
}
