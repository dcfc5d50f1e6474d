using System;
using System.Collections.Generic;

namespace GarveRel.PhoenixManagementObjects.OnlineService
{
    /// <summary>
    /// The login asks for a further check: one of the security questions it sent must be
    /// answered (VerifyQuestion) before the login goes on.
    /// </summary>
    [Serializable]
    public class FutherVerifyException : Exception
    {
        public List<VerifyQuestion> questions;

        public FutherVerifyException(string message, List<VerifyQuestion> questions) : base(message)
        {
            this.questions = questions;
        }
    }
}
