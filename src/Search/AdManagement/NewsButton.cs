/*
 * Button that never shows the dotted focus rectangle when it is focused.
 */
using System.Windows.Forms;

namespace GarveRel.Search.AdManagement
{
    public class NewsButton : Button
    {
        protected override bool ShowFocusCues
        {
            get { return false; }
        }
    }
}
