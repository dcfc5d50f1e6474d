/*
 * Names three databases, Account, Common and KT, implicitly numbered 0 to 2.
 */
namespace GarveRel.SEMObjects
{
    public enum DatabaseType
    {
        Account,
        Common,
        KT
    }
}
