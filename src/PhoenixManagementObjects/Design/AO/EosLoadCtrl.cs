using System.Windows.Forms;

namespace GarveRel.PhoenixManagementObjects.Design.AO
{
    /// <summary>
    /// The area the loading form adds below its progress bar and message while an account
    /// schema is built; the form places it and nothing more is asked of it.
    /// </summary>
    public class EosLoadCtrl : UserControl
    {
    }
}
