using System;
using System.Windows.Forms;
using GarveRel.Shared;
using Xunit;

namespace GarveRel.Tests
{
    public class SharedEventTests
    {
        // The progress panel detaches with "-= this.SafeEventHandler(h)": that only works when the
        // same handler gets the same wrapper; a disposed panel no longer handles the events.
        [Fact]
        public void SafeEventHandlerIsStablePerHandlerAndSilentAfterDispose()
        {
            int calls = 0;
            EventHandler handler = (s, e) => calls++;
            Control control = new Control();
            EventHandler wrapper = control.SafeEventHandler(handler);
            Assert.Same(wrapper, control.SafeEventHandler(handler));

            wrapper(null, EventArgs.Empty);
            control.Dispose();
            wrapper(null, EventArgs.Empty);
            Assert.Equal(1, calls);
        }
    }
}
