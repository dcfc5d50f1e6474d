using System;
using System.Windows.Forms;
using GarveRel.Search.AdManagement.Controls;
using Xunit;

namespace GarveRel.Tests
{
    public class AdManagementEventTests
    {
        private event EventHandler StatusChanged;

        private int calls;

        private void OnStatusChanged(object sender, EventArgs e)
        {
            calls++;
        }

        [Fact]
        public void SafeEventHandler_RunsHandlerAndCanBeRemovedAgain()
        {
            using (var control = new Control())
            {
                StatusChanged += control.SafeEventHandler(OnStatusChanged);
                StatusChanged(this, EventArgs.Empty);
                Assert.Equal(1, calls);

                StatusChanged -= control.SafeEventHandler(OnStatusChanged);
                Assert.Null(StatusChanged);
            }
        }
    }
}
