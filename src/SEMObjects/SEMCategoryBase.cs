using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using GarveRel.Shared;

namespace GarveRel.SEMObjects
{
  /// <summary>
  /// Implement category base
  /// </summary>
  public abstract class SEMCategoryBase : SEMObjectBase
  {
    protected SEMObjectBase parent;
    private SEMKTObjectCollection<SEMObjectBase> children;
    private LoadStatus loadStatus;
    private CategoryStatus categoryStatus;
    private long kwTotCount;

    /// <summary>
    /// Get collection of SEMLocalKeywordBase objects in current category.
    /// </summary>
    /// <returns>SEMKTObjectCollection of SEMLocalKeywordBase objects</returns>
    public abstract SEMKTObjectCollection<SEMLocalKeywordBase> GetKeywords();

    /// <summary>
    /// Shorthand display name
    /// </summary>
    public abstract string DisplayText { get; }

    /// <summary>
    /// Parent category of current category.
    /// </summary>
    public abstract SEMCategoryBase ParentCategory { get; set; }

    /// <summary>
    /// Load status of the SEMCategoryBase (which is a SEMObjectBase)
    /// Category currently is a leaf node
    /// Whether it has been expanded and loaded
    /// </summary>
    public LoadStatus LoadStatus
    {
      get { return loadStatus; }
      set { loadStatus = value; }
    }

    /// <summary>
    /// Gets or sets the keyword count of this category which has not been loaded yet
    /// </summary>
    public virtual long NotLoadKwTotCount
    {
      get
      {
        // Once loaded, the count of loaded keywords is returned instead of the stored total, and
        // the setter's value is then ignored.
        if (HasLoaded())
        {
          return this.GetKeywords().Count;
        }
        return kwTotCount;
      }
      set {kwTotCount = value;}
    }

    /// <summary>
    /// Get the search engine which this component belongs.
    /// </summary>
    public override SearchEngineType SearchEngineID
    {
      get
      {
        return SearchEngineType.Phoenix;
      }
    }

    /// <summary>
    /// IsDuplicateWithObject is not applicable in a category.
    /// </summary>
    /// <param name="semObject">The object with whom this object is determined whether it is a duplicate.</param>
    /// <returns>Always false.</returns>
    public override bool IsDuplicateWithObject(SEMObjectBase semObject)
    {
      return false;
    }
    /// <summary>
    /// Remove current category from its parent
    /// </summary>
    public override void RemoveFromParent()
    {
      if (this.Parent != null)
      {
        // The parent is cast to a category with as, so a parent of any other type leaves null and
        // the next line throws.
        var parent = this.Parent as SEMCategoryBase;
        parent.Children.Remove(this);
      }
    }

    /// <summary>
    /// Gets or sets the parent object of the current object
    /// </summary>
    public override SEMObjectBase Parent
    {
      // This parent is a plain field, so it never loads through the management service as the base
      // Parent does, and the base owner link is not used.
      get { return parent; }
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
    /// Returns whether SEMCategoryBase has loaded.
    /// </summary>
    public bool HasLoaded()
    {
      return this.LoadStatus == LoadStatus.Completed;
    }

    /// <summary>
    /// Category status
    /// </summary>
    public CategoryStatus Status
    {
      get { return categoryStatus; }
      set { categoryStatus = value; }
    }

    /// <summary>
    /// Get collection of children of current category
    /// </summary>
    public virtual SEMKTObjectCollection<SEMObjectBase> Children
    {
      get
      {
        EnsureChildren();
        return children;
      }
      set
      {
        children = value;
      }
    }

    /// <summary>
    /// Ensure collection of children is created.
    /// </summary>
    protected void EnsureChildren()
    {
      // Children is a keyword-tool collection with no change handlers, so edits reach neither the
      // management nor the change service.
      if (children == null)
      {
        lock (this)
        {
          children = new SEMKTObjectCollection<SEMObjectBase>();
        }
      }
    }
  }
}
