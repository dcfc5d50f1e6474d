/*
 * User kinds with explicit values 1 and 2, so 0 matches no member.
 */
namespace GarveRel.Search.AdManagement
{
    //1:User 2:客服
    internal enum UserType : int
    {
       User = 1,
       CustomerService = 2
    }
}
