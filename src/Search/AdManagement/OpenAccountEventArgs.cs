/*
 * Event data carrying a single settable flag that says whether a new account is being added.
 */
using System;

namespace GarveRel.Search.AdManagement
{
    internal class OpenAccountEventArgs : EventArgs
    {
        public OpenAccountEventArgs(bool isAddNewAccount)
        {
            IsAddNewAccount = isAddNewAccount;
        }

        public bool IsAddNewAccount { get; set; }
    }
}
