/*
 * Shows or hides a fixed group of controls together and remembers the last state applied; both
 * public setters go through one private method.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace GarveRel.PhoenixManagementObjects.Design
{
    public class UIControlStateControler
    {
        private List<Control> _alterVisibleControls;

        private bool _visible;

        public UIControlStateControler(IEnumerable<Control> alterVisibleControls)
        {
            // The sequence is copied, so later changes to it do not alter the managed group.
            _alterVisibleControls = new List<Control>(alterVisibleControls);
        }
        
        /// <summary>
        /// False until a state is first applied, whatever the controls' actual visibility.
        /// </summary>
        public bool Visible { get { return _visible; } }

        public void SetControlsState(bool visible)
        {
            SetControlsVisible(visible);
        }

        public void HideControls()
        {
            SetControlsVisible(false);
        }

        private void SetControlsVisible(bool visible)
        {
            _visible = visible;
            foreach (var control in _alterVisibleControls)
            {
                control.Visible = visible;
            }
        }
    }
}
