/*
 * Holds one process-wide static flag, IsPhoenix, which defaults to false and can be set by any
 * caller.
 */
namespace GarveRel.SEMObjects
{
    public class LoginUtil
    {
        public static bool IsPhoenix { get; set; }
    }
}
