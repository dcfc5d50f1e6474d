/*
 * Base for the filter controls that AOFilterToolStrip hosts. Subclasses build a predicate over
 * AOIdeaItemBase items and reset their inputs on a culture change.
 */
namespace GarveRel.PhoenixManagementObjects.Design.AO
{
    using System;
    using System.Linq.Expressions;
    using System.Windows.Forms;
    using GarveRel.SEMObjects;

    public abstract class FilterCtrlBase : UserControl
    {
        public Action refreshOnFilter;
        public abstract Expression<Func<AOIdeaItemBase, bool>> GetFilterExpression();
        public abstract void ResetControls();

        public virtual void SetAOIdea(AOIdeaBase idea)
        {
        }
    }
}
