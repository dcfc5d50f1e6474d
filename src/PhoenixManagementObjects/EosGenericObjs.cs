/*
 * Turns Eos response objects from AO.Online into view models. EosRecmWordResult passes the status
 * to EosResult and wraps each RecmWord in this namespace's EosRecmWord, which is a separate class
 * from AO.Online.EosRecmWord. EosSecondBusiness flattens one second-level business, together with
 * its first-level business and parent trade, into a single row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GarveRel.LocationManagement;

namespace GarveRel.PhoenixManagementObjects
{
    public class EosRecmWord
    {
        public string Name { get; set; }
        public long PV { get; set; }
        public int Competition { get; set; }
        public EosRecmWordType WordType { get; set; }

        /// <summary>
        /// New words start selected.
        /// </summary>
        private bool selected = true;
        public bool Selected
        {
            get { return selected; }
            set { selected = value; }
        }

        public EosRecmWord(AO.Online.RecmWord recmWord)
        {
            this.Name = recmWord.showword;
            this.PV = recmWord.pv;
            this.Competition = recmWord.kwc;
            // isselect 0 marks an expanded word; any other value, including a negative one, marks
            // a template word.
            if (recmWord.isselect == 0)
            {
                this.WordType = EosRecmWordType.Expand;
            }
            else
            {
                this.WordType = EosRecmWordType.Template;
            }
        }
    }

    public class EosRecmWordResult : EosResult
    {
        public List<EosRecmWord> RecmWordList { get; set; }
        public long TotalKeywordCount { get; set; }
        public string Token { get; set; }
        public string IndustryNames { get; set; }

        public EosRecmWordResult(AO.Online.EosRecmWordRes eosResponse)
            : base(eosResponse.status)
        {
            this.TotalKeywordCount = eosResponse.wcnt;
            this.Token = eosResponse.token;
            this.IndustryNames = eosResponse.industrynames;

            // The list is always created, so it is empty rather than null when the response has no
            // words.
            RecmWordList = new List<EosRecmWord>();
            if (eosResponse.recmwords != null && 0 < eosResponse.recmwords.Count)
                foreach (var recmword in eosResponse.recmwords)
                    RecmWordList.Add(new EosRecmWord(recmword));
        }
    }

    public class EosSchemaResult : EosResult
    {
        public List<SEMObjects.SEMObjectBase> Campaigns { get; set; }
        public EosSchemaResult(AO.Online.EosSchemaRes eosResponse)
        {
        }
    }

    public class EosSecondBusiness
    {
        /// <summary>
        /// Weight comes from the first-level business, while the name, example words and word count
        /// come from the second-level one; ParentTradeName is copied once here, so a later change
        /// to parentTrade.Name does not reach it.
        /// </summary>
        public EosSecondBusiness(EosSecondTrade parentTrade, AO.Online.EosFirstBiz eosFirstBiz, AO.Online.EosSecondBiz eosSecondBiz)
        {
            this.ParentTrade = parentTrade;
            this.ParentTradeName = parentTrade.Name;
            this.FirstBuzName = eosFirstBiz.firstbusiness;
            this.Weight = eosFirstBiz.weight;
            this.Name = eosSecondBiz.secondbusiness;
            this.ExampleWords = eosSecondBiz.examplewords;
            this.WordCount = eosSecondBiz.wordproportion;
        }

        public EosSecondBusiness()
        { }

        /// <summary>
        /// secondbusiness 二级行业名称
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 一级行业名称
        /// </summary>
        public string FirstBuzName { get; set; }
        /// <summary>
        /// 二级行业所属的二级行业名
        /// </summary>
        public string ParentTradeName { get; set; }
        /// <summary>
        /// 二级行业所属的二级行业名（原来一个二级行业包含几个过一级行业时，是以二级行业形式复制几份）
        /// </summary>
        public EosSecondTrade ParentTrade { get; set; }
        public double Weight { get; set; }
        public long WordCount { get; set; }
        public string ExampleWords { get; set; }

        /// <summary>
        /// Joins the trade, first-level and second-level names with underscores: for example, trade
        /// "T", first "F" and name "N" give "T_F_N"; a null part becomes empty.
        /// </summary>
        public string UniqueName
        {
            get { return this.ParentTradeName + "_" + this.FirstBuzName+"_"+this.Name; }
        }
    }
}
