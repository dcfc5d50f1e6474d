using System.Collections.Generic;

namespace GarveRel.SEMObjects.Design
{
    /// <summary>
    /// The template an import runs with: the object type and detail type read from the sheet,
    /// the parent(s) the objects go under, which columns the sheet carries and the extra
    /// parameters of the read managers.
    /// </summary>
    public class TemplateParameter
    {
        public SEMObjectType ObjectType { get; set; }

        public SEMObjectDetailType DetailType { get; set; }

        public SearchEngineType EngineType { get; set; }

        public SEMObjectBase SourceParent { get; set; }

        public SEMObjectBase DestParent { get; set; }

        /// <summary>
        /// The parents the rows of a sheet go under when one sheet spans several of them; filled
        /// by the read managers while they resolve each row's parent.
        /// </summary>
        public List<SEMObjectBase> DestParents { get; set; }

        public bool IncludeParent { get; set; }

        public bool IncludeParentStatus { get; set; }

        public bool IncludeObjectStatus { get; set; }

        public bool IncludePerformance { get; set; }

        public bool ExactWithAdwords { get; set; }

        /// <summary>
        /// The number of sheet rows that hold data, shown as the total of the previews.
        /// </summary>
        public int ValidDataCount { get; set; }

        /// <summary>
        /// The extra parameters of the read managers; the wizards set them on a new template.
        /// </summary>
        public ExParameter Expara { get; set; } = new ExParameter();
    }
}
