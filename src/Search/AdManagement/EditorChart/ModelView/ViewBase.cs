/*
 * Base for model views: the constructor registers the view with its model, Dispose unregisters it,
 * and subclasses handle both Update overloads.
 */
using System;

namespace GarveRel.Search.AdManagement.EditorChart.ModelView
{
    public abstract class ViewBase : IView, IDisposable
    {
        protected IModel _model;

        public abstract void Update();

        public abstract void Update(object sender, EventArgs e);

        protected ViewBase(IModel model)
        {
            _model = model;
            _model.RegisterView(this);
        }
        #region IDisposable 成员

        public void Dispose()
        {
            _model.UnregisterView(this);
        }

        #endregion
    }
}
