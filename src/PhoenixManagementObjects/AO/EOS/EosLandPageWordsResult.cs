/*
 * Wraps a landing-page response. The base class maps the numeric status, and the words list is
 * always created, copying in the response's words only when it has any.
 */
using System.Collections.Generic;
using GarveRel.PhoenixManagementObjects.AO.Online;

namespace GarveRel.PhoenixManagementObjects.AO.EOS
{
    public class EosLandPageWordsResult : EosResult
    {
        public List<string> words;

        public EosLandPageWordsResult(EosLandingPageRes eosResponse) : base(eosResponse.status)
        {
            this.words = new List<string>();
            if (eosResponse.words != null)
            {
                this.words.AddRange(eosResponse.words);
            }
        }

    }
}
