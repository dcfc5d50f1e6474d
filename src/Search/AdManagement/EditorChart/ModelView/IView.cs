/*
 * Views refresh through Update; the second overload matches the EventHandler signature, so it can
 * be attached to events directly.
 */
using System;

namespace GarveRel.Search.AdManagement.EditorChart.ModelView
{
    public interface IView
    {
        void Update();

        void Update(object sender, EventArgs e);
    }
}
