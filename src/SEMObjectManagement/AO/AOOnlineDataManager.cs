/*
 * Sends core-word and keyword-detail requests for a given account to OnlineService through one
 * shared instance. Every request method first calls ResetCancel on the service before making its
 * call, and Cancel forwards straight to the service. The detail calls turn the response rows into
 * one recommended-keyword suggestion whose items AOIdeaManager later binds and checks against
 * existing keywords.
 */
using System;
using GarveRel.SEMObjects;
using GarveRel.PhoenixManagementObjects;
using GarveRel.PhoenixManagementObjects.AO.Online;
using static GarveRel.PhoenixManagementObjects.PhoenixOnlineService;

namespace GarveRel.SEMObjectManagement.AO
{
    public class AOOnlineDataManager
    {
        /// <summary>
        /// Created lazily on the first Instance access and kept from then on, since nothing resets
        /// it.
        /// </summary>
        private static AOOnlineDataManager _instance = null;

        private AOOnlineDataManager() { }

        public static AOOnlineDataManager Instance
        {
            get
            {
                if (_instance == null)
                {
                    lock (typeof(AOOnlineDataManager))
                    {
                        // The second null check inside the lock stops two threads that both passed
                        // the first check from each creating an instance.
                        if (_instance == null)
                        {
                            _instance = new AOOnlineDataManager();
                        }
                    }
                }
                return _instance;
            }
        }

        /// <summary>
        /// 增加核心词
        /// </summary>
        /// <param name="request"></param>
        public AddCoreWordResponse AddCoreWord(SEMAccountBase account, CoreWordRequest request)
        {
            this.ResetCancel();
            return OnlineService.AddCoreWord(account, request);
        }

        /// <summary>
        /// 删除核心词
        /// </summary>
        /// <param name="request"></param>
        public AoResponse DeleteCoreWord(SEMAccountBase account, CoreWordRequest request)
        {
            this.ResetCancel();
            return OnlineService.DeleteCoreWord(account, request);
        }

        /// <summary>
        /// 生成核心词
        /// </summary>
        /// <param name="request"></param>
        public AoResponse GenerateCoreWord(SEMAccountBase account, AoRequest request)
        {
            this.ResetCancel();
            return OnlineService.GenerateCoreWord(account,request);
        }
    
        /// <summary>
        /// Both detail methods make the same GetAoDetail call and build the same kind of
        /// suggestion; only the request passed by the caller differs.
        /// </summary>
        public AOIdeaBase GetSearchKeywords(SEMAccountBase account,AoDetailRequest request)
        {
            this.ResetCancel();
            var detailRes = OnlineService.GetAoDetail(account,request);
            return this.BuildSuggestion(request, detailRes);
        }

        public AOIdeaBase GetMoreRecmKeywords(SEMAccountBase account, AoDetailRequest request)
        {
            this.ResetCancel();
            var detailRes = OnlineService.GetAoDetail(account, request);
            return this.BuildSuggestion(request, detailRes);       
        }

        private AOIdeaBase BuildSuggestion(AoDetailRequest request, AoDetailResponse detailRes)
        {
            // The result is always a MoreKeyword, Increase idea of the CoreWordExtension package,
            // with its ID taken from request.opttypeid; an empty detailresitems gives an idea with
            // no data items.
            AOIdeaBase sug = new AOKeywordIdea();
            sug.SuggestType = SuggestType.MoreKeyword;
            sug.PackageType = AOPackageType.CoreWordExtension;
            sug.OptimizeType = OptimizeType.Increase;
            sug.ID = request.opttypeid;
            AOIdeaItemBase item = null;

            foreach (DetailResItem resItem in detailRes.detailresitems)
            {
                // Item ID 0 makes AOIdeaManager.DataBind build a new keyword from these entries
                // instead of looking up an existing one.
                item = new AOKeywordIdeaItem(0); //关键词ID为0
               
                item.AddEntry("showword", resItem.data["showword"]);

                // IDs are parsed to Int64 because HasKeywordExists unboxes them with (long) casts;
                // non-numeric text throws out of this method, since nothing here catches it.
                item.AddEntry("recmunitid", Int64.Parse(resItem.data["recmunitid"]));
                item.AddEntry("recmunitname", resItem.data["recmunitname"]);
                item.AddEntry("recmplanid", Int64.Parse(resItem.data["recmplanid"]));
                item.AddEntry("recmplanname", resItem.data["recmplanname"]);

                item.AddEntry("recmbid", Double.Parse(resItem.data["recmbid"]));
                // The numeric match code becomes a KeywordTypeMatchType, and unknown codes are
                // read as ExactMatch.
                item.AddEntry("recmwmatch", AODownloadUtil.ConvertToKeywordMatchType(Int32.Parse(resItem.data["recmwmatch"])));

                item.AddEntry("kwc", Int32.Parse(resItem.data["kwc"]));
                item.AddEntry("dailypv", Int32.Parse(resItem.data["dailypv"]));
                item.AddEntry("isfstscreen", Int32.Parse(resItem.data["isfstscreen"]));
                sug.DataItems.Add(item);
            }

            return sug;
        }
        
        public void Cancel()
        {
            OnlineService.Cancel();
        }

        public void ResetCancel()
        {
            OnlineService.ResetCancel();
        }
    }
}
