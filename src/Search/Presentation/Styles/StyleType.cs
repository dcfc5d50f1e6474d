/*
 * Lists the kinds of controls a style can target, from buttons to forms.
 */
namespace GarveRel.Search.Presentation.Styles
{
    public enum StyleType
    {
        Button,
        GridView,
        Menu,
        TabControl,
        ToolStrip,
        TreeView,
        Control,
        Form,
    }
}
