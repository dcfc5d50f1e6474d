using System.Collections.Generic;

namespace GarveRel.SEMObjects
{
    /// <summary>
    /// 开发者 + 使用者 对 列表中的声明都可以按强类型对待 T tobj=list.GetParent()[0]!!
    /// 对 ISEMObjectList 是 IList
    /// 对用户 ISEMObjectList ～ IList<SEMObjectBase>
    /// </summary>
    /// <remarks>与下面的ISEMObjectList.cs中的ISEMObjectList<T>的定义，差别只在SEMObjectBase和SEMObjectComponent</remarks>
    /// <typeparam name="T"></typeparam>
    public interface ISEMObjectComponentList<T> : IList<T> where T : SEMObjectComponent
    {
        /// <summary>
        /// The object that owns the items in this list.
        /// </summary>
        SEMObjectComponent Parent { get; }
        /// <summary>
        /// BeginUpdate and EndUpdate are meant to be called as a pair around bulk changes.
        /// </summary>
        void BeginUpdate();
        void EndUpdate();
    }
}
