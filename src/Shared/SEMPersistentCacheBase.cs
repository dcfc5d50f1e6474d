/*
 * A two-level cache base: an in-memory dictionary of entries with expiry times and hit statistics,
 * backed by a persistent store that subclasses implement through the abstract Persistent methods.
 * Reads check memory first, then fall back to the store and copy a live entry into memory; writes
 * clone the value, optionally tune, write the store and then memory. Values are deep-cloned by
 * binary serialization on the way in and out, so callers never share instances with the cache.
 * Expired entries are dropped from both levels when met, and the public methods log exceptions
 * instead of throwing.
 */
namespace GarveRel.Shared
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Runtime.Serialization.Formatters.Binary;

    public abstract class SEMPersistentCacheBase<TKey, TValue>
    {
        /// <summary>
        /// Memory level; entries here may be null or expired, which the expiry checks treat alike.
        /// </summary>
        private Dictionary<TKey, CacheData<TValue>> dataSource;

        protected SEMPersistentCacheBase()
        {
            dataSource = new Dictionary<TKey, CacheData<TValue>>();
        }

        /// <summary>
        /// An expired memory entry is deleted from both levels and reported absent; a key absent
        /// from memory is looked up in the store, which also purges it there if expired. Only Get
        /// copies a stored entry into memory.
        /// </summary>
        public virtual bool ContainsKey(TKey key)
        {
            try
            {
                if (this.dataSource.ContainsKey(key))
                {
                    if (this.HasExpired(key))
                    {
                        this.Remove(key, true);
                        return false;
                    }
                    return true;
                }
                else
                {
                    return this.PersistentDataContainsKey(key);
                }
            }
            catch (Exception exception)
            {
                ExceptionHandler.LogError(exception);
                return false;
            }
        }

        /// <summary>
        /// Absolute expiry used by the Set overload that takes no time.
        /// </summary>
        protected abstract DateTime GetExpireTime();

        /// <summary>
        /// Expects the key to have been checked first; a store hit is copied to memory and counted
        /// as a hit. Returns default when neither level has the key.
        /// </summary>
        protected virtual TValue Get(TKey key)
        {
            CacheData<TValue> value = null;
            if (dataSource.TryGetValue(key,out value))
            {
                this.UpdateCacheInfo(key);
                return GetValueDeepClone(value.Data);
            }
            else
            {
                if (this.TryGetPersistentData(key, out value))
                {
                    // needPersistence false avoids rewriting the entry the store just returned.
                    this.Set(key, value, false);
                    this.UpdateCacheInfo(key);
                    return GetValueDeepClone(value.Data);
                }
                return default(TValue);
            }
        }

        public virtual bool TryGet(TKey key, out TValue value)
        {
            try
            {
                if (this.ContainsKey(key))
                {
                    value = this.Get(key);
                    return true;
                }
                value = default(TValue);
                return false;
            }
            catch (Exception exception)
            {
                ExceptionHandler.LogError(exception);
                value = default(TValue);
                return false;
            }
        }

        public virtual void Set(TKey key, TValue value)
        {
            try
            {
                this.Set(key, value, this.GetExpireTime());
            }
            catch (Exception exception)
            {
                ExceptionHandler.LogError(exception);
            }
        }

        public virtual void Set(TKey key, TValue value, int milliseconds)
        {
            try
            {
                // Relative expiry: 5000 gives an expiry five seconds after the call, and a
                // negative value makes the entry already expired.
                DateTime expireTime = DateTime.Now.AddMilliseconds(milliseconds);
                this.Set(key, value, expireTime);
            }
            catch (Exception exception)
            {
                ExceptionHandler.LogError(exception);
            }
        }

        public virtual void Set(TKey key, TValue value, DateTime expireTime)
        {
            try
            {
                CacheData<TValue> cacheData = new CacheData<TValue>(value, expireTime);
                // Whether the store is written is decided by NeedPersistence, true unless
                // overridden.
                this.Set(key, cacheData, this.NeedPersistence());
            }
            catch (Exception exception)
            {
                ExceptionHandler.LogError(exception);
            }
        }

        protected virtual void Set(TKey key, CacheData<TValue> value, bool needPersistence)
        {
            try
            {
                // Cloning first means later changes to the caller's object do not reach the cached
                // copy; a clone that fails leaves Data as default.
                TValue valueDeepClone = GetValueDeepClone(value.Data);
                value.Data = valueDeepClone;
                // Tuning runs before the new entry is added, so the incoming value cannot be
                // evicted by it.
                if (this.NeedTune())
                {
                    this.Tune();
                }
                // The store is written before memory, so a store failure skips the memory update.
                if (needPersistence)
                {
                    this.SetPersistentData(key, value);
                }
                this.dataSource[key] = value;
            }
            catch (Exception exception)
            {
                ExceptionHandler.LogError(exception);
            }
        }

        /// <summary>
        /// With removePersistentData false the memory entry is flushed to the store before being
        /// dropped, so it can be reloaded later; a key missing from memory then throws on the
        /// indexer and is only logged.
        /// </summary>
        public virtual void Remove(TKey key, bool removePersistentData)
        {
            try
            {
                if (!removePersistentData)
                {
                    if (this.NeedPersistence())
                    {
                        var cacheData = dataSource[key];
                        this.SetPersistentData(key, cacheData);
                    }
                }
                else
                {
                    this.RemovePersistentData(key);
                }
                this.dataSource.Remove(key);
            }
            catch (Exception exception)
            {
                ExceptionHandler.LogError(exception);
            }
        }

        public void Clear(bool clearPersistentData)
        {
            try
            {
                this.dataSource.Clear();
                if (clearPersistentData)
                {
                    this.ClearPersistentData();
                }
            }
            catch (Exception exception)
            {
                ExceptionHandler.LogError(exception);
            }
        }

        /// <summary>
        /// Bumps hit count and last-hit time on the memory entry; a null entry is removed from both
        /// levels, and a missing key does nothing.
        /// </summary>
        protected virtual void UpdateCacheInfo(TKey key)
        {
            CacheData<TValue> value;
            if (dataSource.TryGetValue(key, out value))
            {
                if (value != null)
                {
                    value.HitCount++;
                    value.LastHitTime = DateTime.Now;
                }
                else
                {
                    this.Remove(key, true);
                }
            }
        }

        /// <summary>
        /// Deep copies through a BinaryFormatter round trip, so the whole object graph must be
        /// serializable; on failure it logs and returns null.
        /// </summary>
        public object CloneObject(object obj)
        {
            object target = null;
            MemoryStream stream = null;
            try
            {
                BinaryFormatter formatter = new BinaryFormatter();
                stream = new MemoryStream();
                formatter.Serialize(stream, obj);
                stream.Flush();
                stream.Position = 0;
                target = formatter.Deserialize(stream);
            }
            catch (Exception exception)
            {
                ExceptionHandler.LogError(exception);
                return null;
            }
            finally
            {
                if (stream != null)
                {
                    stream.Dispose();
                }
            }
            return target;
        }

        protected TValue GetValueDeepClone(TValue value)
        {
            TValue valueDeepClone;
            try
            {
                // Value types are copied by assignment; a null reference throws on GetType and
                // ends as default.
                if (value.GetType().IsValueType)
                {
                    valueDeepClone = value;
                }
                else
                {
                    valueDeepClone = (TValue)this.CloneObject(value);
                }
            }
            catch (Exception exception)
            {
                ExceptionHandler.LogError(exception);
                valueDeepClone = default(TValue);
            }
            return valueDeepClone;
        }

        protected virtual bool HasExpired(TKey key)
        {
            CacheData<TValue> value;
            return (!this.dataSource.TryGetValue(key, out value) || this.HasExpired(value));
        }

        protected virtual bool HasExpired(CacheData<TValue> value)
        {
            // Strictly earlier than now: an entry expiring exactly now is still live.
            return value == null || value.ExpireTime < DateTime.Now;
        }

        /// <summary>
        /// Walks by index because removing during a foreach over the dictionary would throw; after
        /// a removal the index stays and count shrinks. With three items where the second is
        /// expired: index 0 kept, index 1 removed (count 2), index 1 checked again.
        /// </summary>
        protected virtual void RemoveAllExpiredItems()
        {
            int count = this.dataSource.Count;
            int itemIndex = 0;
            while (itemIndex < count)
            {
                var dataItem = this.dataSource.ElementAt(itemIndex);
                if (this.HasExpired(dataItem.Value))
                {
                    this.Remove(dataItem.Key, true);
                    count--;
                }
                else
                {
                    itemIndex++;
                }
            }
        }

        protected virtual void Tune()
        {
            this.RemoveAllExpiredItems();
            this.CustomTune();
        }

        /// <summary>
        /// Checked on every write; when true, Tune removes expired items and then calls CustomTune.
        /// </summary>
        protected abstract bool NeedTune();

        protected abstract void CustomTune();

        /// <summary>
        /// Override to return false for a memory-only cache; Set, Remove without store deletion,
        /// and PersistAllCacheData then skip store writes.
        /// </summary>
        protected virtual bool NeedPersistence()
        {
            return true;
        }

        protected virtual bool PersistentDataContainsKey(TKey key)
        {
            CacheData<TValue> data;
            return this.TryGetPersistentData(key, out data);
        }

        /// <summary>
        /// An expired stored entry is deleted from both levels and reported missing, so callers
        /// receive only live entries.
        /// </summary>
        protected virtual bool TryGetPersistentData(TKey key, out CacheData<TValue> value)
        {
            if (this.PersistentDataExists(key))
            {
                value = this.GetPersistentData(key);
                if (this.HasExpired(value))
                {
                    this.Remove(key, true);
                    value = null;
                    return false;
                }
                return true;
            }
            else
            {
                value = null;
                return false;
            }
        }

        /// <summary>
        /// Writes each memory entry to the store; each key has its own try, so one failure does not
        /// stop the rest.
        /// </summary>
        public virtual void PersistAllCacheData()
        {
            try
            {
                foreach (var key in this.dataSource.Keys)
                {
                    try
                    {
                        if (this.NeedPersistence())
                        {
                            this.SetPersistentData(key, this.dataSource[key]);
                        }
                    }
                    catch (Exception exception)
                    {
                        ExceptionHandler.LogError(exception);
                    }
                }
            }
            catch (Exception exception)
            {
                ExceptionHandler.LogError(exception);
            }
        }

        /// <summary>
        /// Store operations each subclass supplies: existence check, read, write, delete and clear.
        /// </summary>
        protected abstract bool PersistentDataExists(TKey key);

        protected abstract CacheData<TValue> GetPersistentData(TKey key);

        protected abstract void SetPersistentData(TKey key, CacheData<TValue> value);

        protected abstract void RemovePersistentData(TKey key);

        protected abstract void ClearPersistentData();

        /// <summary>
        /// Gives subclasses direct access to the memory level, for example in CustomTune; changes
        /// made here bypass cloning and expiry handling.
        /// </summary>
        protected Dictionary<TKey, CacheData<TValue>> DataSource
        {
            get
            {
                return this.dataSource;
            }
        }

        [Serializable]
        protected class CacheData<P>
        {
            public CacheData(P data, DateTime expireTime)
            {
                this.Data = data;
                this.HitCount = 0;
                this.LastHitTime = DateTime.Now;
                this.ExpireTime = expireTime;
            }

            public P Data
            {
                get;
                set;
            }

            public int HitCount
            {
                get;
                set;
            }

            public DateTime LastHitTime
            {
                get;
                set;
            }

            public DateTime ExpireTime
            {
                get;
                set;
            }
        }
    }
}
