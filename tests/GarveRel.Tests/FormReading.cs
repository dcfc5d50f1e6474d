using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;

namespace GarveRel.Tests
{
    /// <summary>
    /// Reads the program's forms as a user sees them: a designer field by its name, and every
    /// control below a control.
    /// </summary>
    internal static class FormReading
    {
        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        public static IEnumerable<Control> Descendants(Control control)
        {
            foreach (Control child in control.Controls)
            {
                yield return child;
                foreach (Control grandChild in Descendants(child))
                {
                    yield return grandChild;
                }
            }
        }
    }
}
