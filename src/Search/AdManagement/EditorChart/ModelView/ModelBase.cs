/*
 * Base model that keeps a list of registered views and pushes change notifications to them.
 * RegisterView ignores null and duplicate views. Each UpdateAllViews overload calls Update on
 * every registered view except the one passed in, and does nothing while updates are suspended.
 */
using System.Collections.Generic;
using System;

namespace GarveRel.Search.AdManagement.EditorChart.ModelView
{
    /// <summary>
    /// 视图模型类（Model）
    /// </summary>
    public class ModelBase : IModel
    {
        List<IView> _allViews = new List<IView>();

        bool _autoUpdate = true; 

        public bool RegisterView(IView view)
        {
            if (view != null && !_allViews.Contains(view))
            {
                _allViews.Add(view);
                return true;
            }
            return false;
        }

        public bool UnregisterView(IView view)
        {
            if (view != null && _allViews.Contains(view))
            {
                _allViews.Remove(view);
                return true;
            }
            return false;
        }

        public void UpdateAllViews()
        {
            UpdateAllViews(null);
        }

        public void UpdateAllViews(object sender, EventArgs e)
        {
            UpdateAllViews(null, sender, e);
        }

        public void UpdateAllViews(IView view)
        {
            if (_autoUpdate)
            {
                // Views must not register or unregister from inside Update, because changing the
                // list during this foreach throws.
                foreach (IView obj in _allViews)
                {
                    // Views are compared by reference; a null view excludes nothing, since null is
                    // never registered.
                    if (obj != view)
                    {
                        obj.Update();
                    }
                }
            }
        }

        public void UpdateAllViews(IView view, object sender, EventArgs e)
        {
            if (_autoUpdate)
            {
                foreach (IView obj in _allViews)
                {
                    if (obj != view)
                    {
                        obj.Update(sender, e);
                    }
                }
            }
        }

        /// <summary>
        /// Notifications sent while suspended are dropped, not queued, and ResumeUpdate does not
        /// replay them.
        /// </summary>
        public void SuspendUpdate()
        {
            _autoUpdate = false;
        }

        public void ResumeUpdate()
        {
            _autoUpdate = true;
        }
    }
}
