/*
 * Event data that carries one SEM account, given to the constructor or set later through the
 * property.
 */
using System;
using GarveRel.SEMObjects;



namespace GarveRel.SEMObjectManagement
{
    public class CurrentAccountEventArg : EventArgs
    {
        public CurrentAccountEventArg()
        {
        }

        public CurrentAccountEventArg(SEMAccountBase account)
        {
            this.Account = account;
        }      

        public SEMAccountBase Account { get; set; }
    }
}
