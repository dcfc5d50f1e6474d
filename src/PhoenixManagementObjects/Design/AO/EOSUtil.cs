/*
 * Holds a replaceable login check, and CheckAccountLogin returns false until VerifyAccount is
 * assigned.
 */
using System;
using System.Windows.Forms;

namespace GarveRel.PhoenixManagementObjects.Design.AO
{
    public class EOSUtil
    {
        public static Func<bool> VerifyAccount;
        
        public static bool CheckAccountLogin()
        {
            return VerifyAccount != null && VerifyAccount();
        }
    }
}
