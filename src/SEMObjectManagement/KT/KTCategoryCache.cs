/*
 * Keeps one process-wide synchronized table of category objects, keyed by their ID, for lookup by
 * ID. Add keeps the first object stored for an ID, so a changed category must be removed before it
 * is added again to replace the cached copy.
 */
using System.Collections;
using System.Collections.Generic;

using GarveRel.SEMObjects;

namespace GarveRel.SEMObjectManagement.KT
{
	public class KTCategoryCache
	{
		private static KTCategoryCache _cacheInstance;
		private Hashtable categorytable = Hashtable.Synchronized(new Hashtable());

		private KTCategoryCache()
		{
		}

		/// <summary>
		/// 获取当前分类对象Cache的实例
		/// </summary>
		public static KTCategoryCache Instance
		{
			get {
				//重新创建当前
				if (_cacheInstance == null) {
					// Locks on the type object itself for the double-checked creation.
					lock (typeof(KTCategoryCache)) {
						if (_cacheInstance == null) {
							_cacheInstance = new KTCategoryCache();
						}
					}
				}

				return _cacheInstance;
			}
		}

		/// <summary>
		/// 添加分类对象到Cache中
		/// </summary>
		/// <param name="category"></param>
		public void Add(SEMCategoryBase category)
		{
			// A duplicate ID is silently ignored rather than overwriting the existing entry.
			if (!categorytable.ContainsKey(category.ID)) {
				categorytable.Add(category.ID, category);
			}
		}

		/// <summary>
		/// 根据传入的分类对象的ID获取Cache中的对象
		/// </summary>
		/// <param name="id"></param>
		/// <returns></returns>
		public SEMCategoryBase Get(long id)
		{
			// Returns null when the ID is absent.
			if (categorytable.ContainsKey(id))
				return categorytable[id] as SEMCategoryBase;
			return null;
		}

		/// <summary>
		/// 验证当前Cache中时候包含该ID的数据
		/// </summary>
		/// <param name="id"></param>
		/// <returns></returns>
		public bool ContainsKey(long id)
		{
			return categorytable.ContainsKey(id);
		}

		/// <summary>
		/// 当数据发生更改以后，要重新更新Cache中的数据
		/// </summary>
		/// <param name="category"></param>
		public void Remove(SEMCategoryBase category)
		{
			categorytable.Remove(category.ID);
		}

		/// <summary>
		/// 清空Cache数据
		/// </summary>
		public void Clear()
		{
			categorytable.Clear();
		}
	}
}
