/*
 * Numbers mobile systems, iOS 1 and Android 2; no member is 0.
 */
namespace GarveRel.Beidou.Manager
{
    public enum MobileOSType
    {
        Android = 2,
        iOS = 1,
    }
}
