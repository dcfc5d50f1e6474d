/*
 * Declares a callback type that receives one SEMObjectBase and returns nothing.
 */
using System.Windows.Forms;
using GarveRel.SEMObjects;
using GarveRel.OptionConfig;
using GarveRel.SEMObjectManagement;
using GarveRel.Search.Presentation;

namespace GarveRel.Search.AdManagement.Controls.ObjectTree
{
    public delegate void UpdateNodeHandler(SEMObjectBase semObj);
}
