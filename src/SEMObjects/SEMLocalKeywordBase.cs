using System.Collections.Generic;
using System.Xml.Serialization;
using GarveRel.Shared;


namespace GarveRel.SEMObjects
{
  /// <summary>
  /// Class of SEMLocalKeywordBase implement
  /// </summary>
	public abstract class SEMLocalKeywordBase : SEMObjectBase
	{
		protected SEMObjectBase parent;

    /// <summary>
    /// Gets or sets the parent object of the current object
    /// </summary>
		public override SEMObjectBase Parent
		{
			get
			{
				// Stored in this class's own field, so no lookup by ParentID is made; it is null
				// until assigned.
				return parent;
			}

			set
			{
				if (value != null && value.ID != ParentID)
				{
					ParentID = value.ID;
				}
				parent = value;
			}
		}

    /// <summary>
    /// Gets the object type of SEMLocalKeywordBase
    /// </summary>
		public override SEMObjectType ObjectType
		{
			get
			{
				return SEMObjectType.LocalKeyword;
			}
		}

    /// <summary>
    /// Gets the search engine which this component belongs
    /// </summary>
		public override SearchEngineType SearchEngineID
		{
			get
			{
        return SearchEngineType.Phoenix;
			}
		}

    /// <summary>
    /// Gets the object detail type of SEMLocalKeywordBase object
    /// </summary>
		public override SEMObjectDetailType ObjectDetailType
		{
			get
			{
				return SEMObjectDetailType.KTLocalKeyword;
			}
		}

    /// <summary>
    /// Gets the child object detail type of current object
    /// </summary>
		public override SEMObjectDetailType ChildObjectDetailType
		{
			get
			{
				return SEMObjectDetailType.Unknown;
			}
		}

    /// <summary>
    /// Gets the parent object detailed type of current object
    /// </summary>
		public override SEMObjectDetailType ParentObjectDetailType
		{
      get
      {
        return SEMObjectDetailType.KTSecondCategory;
      }
		}

    /// <summary>
    /// IsDuplicateWithObject is not applicable in a local keyword.
    /// </summary>
    /// <param name="semObject">The object with whom this object is determined whether it is a duplicate.</param>
    /// <returns>Always false.</returns>
		public override bool IsDuplicateWithObject(SEMObjectBase semObject)
    {
      return false;
    }

    /// <summary>
    /// Remove current keyword from its parent
    /// </summary>
		public override void RemoveFromParent()
    {
      if (this.Parent != null)
      {
				// The parent must be a category; any other parent leaves null and the removal
				// throws.
				var parent = this.Parent as SEMCategoryBase;
				parent.Children.Remove(this);
      }
    }
	}
}
