using System.Collections.Generic;
using GarveRel.SEMObjects;

namespace GarveRel.PhoenixManagementObjects.Design.AO
{
    /// <summary>
    /// A control showing an optimisation suggestion whose items the user can select.
    /// </summary>
    public interface ISelectedIdea
    {
        AOIdeaBase Idea { get; }

        int SelectedCount { get; }

        List<AOIdeaBase> GetSelectedAOIdeas();
    }
}
