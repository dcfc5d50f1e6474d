namespace GarveRel.SEMObjects
{
    /// <summary>
    /// Base of the folders of a search engine (the Phoenix monitor folders), the objects an
    /// account groups its monitored items in.
    /// </summary>
    public abstract class SEMFolderBase : SEMObjectBase
    {
        protected SEMFolderBase()
        {
        }

        protected SEMFolderBase(long id)
            : base(id)
        {
        }
    }
}
