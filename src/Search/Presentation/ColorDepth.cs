/*
 * Lists color shade variants, from two lighter to two darker, plus Actived and Inactived.
 */
namespace GarveRel.Search.Presentation
{
    public enum ColorDepth
    {
        Normal,
        Light,
        LightLight,
        Dark,
        DarkDark,
        Actived,
        Inactived,
    }
}
