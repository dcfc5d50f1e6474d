/*
 * Event data that carries one AOIdeaBase, set in the constructor and replaceable later.
 */
using System;
using GarveRel.SEMObjects;

namespace GarveRel.PhoenixManagementObjects.Design.AO
{
    public class IdeaChangeEventArgs : EventArgs
    {
        public AOIdeaBase Idea { get; set; }
        public IdeaChangeEventArgs(AOIdeaBase idea)
        {
            Idea = idea;
        }
    }
}
