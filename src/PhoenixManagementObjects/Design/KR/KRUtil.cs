/*
 * Backs the keyword-recommendation screens with static helpers. A two-step password gate runs
 * through delegates that the host assigns. Saving selected suggestions may first create a
 * campaign, then an ad group under it. Each word is then parsed for its bracket or quote match
 * marker, trimmed, deduplicated case-insensitively and sent to the manager as one batch. A
 * suggestion list can be filtered against the campaign or ad group's phrase and exact negative
 * words and against keywords added locally but not yet uploaded. The shared state is TargetParent,
 * the two delegates and KRQueryUtil.LastSaveSpeicifcKRQueryAdgroup.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;

using GarveRel.Shared;
using GarveRel.SEMObjects;
using GarveRel.SEMObjectManagement;
using GarveRel.PhoenixManagementObjects.KR;

using com.phoenix.v2;

namespace GarveRel.PhoenixManagementObjects.Design.KR
{
    /// <summary>
    /// 推词工具代码库
    /// </summary>
    public class KRUtil
    {
        #region//属性

        /// <summary>
        /// Holds the ad group that the last SaveSelectedKeyword call chose or created. Being
        /// static, it is shared by every user of the class until the next save overwrites it.
        /// </summary>
        private static SEMObjectBase targetParent = null;
        public static SEMObjectBase TargetParent
        {
            get
            {
                return targetParent;
            }
            set
            {
                targetParent = value;
            }
        }

        /// <summary>
        /// 用于验证
        /// </summary>
        public static Func<bool> VerifyPassword;

        #endregion//属性

        /// <summary>
        /// 验证密码
        /// </summary>
        /// <returns></returns>
        public static bool VerifydPassword()
        {
            // The result starts as true and turns false only when the bound VerifyPassword handler
            // rejects. Both delegates are static and must be assigned by the host before the first
            // call.
            bool ret = true;
            // A password that already checks out skips the interactive verification.
            if (HasRightPassword())
            {
                return ret;
            }
            else
            {
                // With no verification handler bound the check fails closed and logs an error.
                if (null == VerifyPassword)
                {
                    GarveRel.Shared.LogUtil.Error("KR 入口处，没有绑定GetRightPassword处理函数");
                    return false;
                }
                // VerifyPassword is reached only after CheckUserPassword has returned false or is
                // unbound, so the quiet check always runs first.
                if (!VerifyPassword())
                {
                    ret = false;
                }
            }
            return ret;
        }
        /// <summary>
        /// This is the non-interactive password check read by HasRightPassword. While it is
        /// unbound, every VerifydPassword call falls through to VerifyPassword.
        /// </summary>
        public static Func<bool> CheckUserPassword;
        /// <summary>
        /// Serves as the first step of VerifydPassword and can also be called on its own to test
        /// the stored password without prompting.
        /// </summary>
        public static bool HasRightPassword()
        {
            // An unbound CheckUserPassword counts as a wrong password.
            if (null == CheckUserPassword || !CheckUserPassword())
            {
                return false;
            }
            return true;
        }


        /// <summary>
        /// 关键字保存
        /// </summary>
        /// <param name="newObjType"></param>
        /// <param name="account"></param>
        /// <param name="campaign"></param>
        /// <param name="adgroup"></param>
        /// <param name="arrNewKeywordName"></param>
        public static int SaveSelectedKeyword(NewObjectType newObjType, SEMObjectBase account, ref SEMObjectBase campaign, SEMObjectBase adgroup, string[] arrNewKeywordName, com.phoenix.v2.KeywordTypeMatchType matchType, bool matchTypeSpec, bool isEditProperty)
        {
            // Return codes are -1 for a missing argument or an empty selection and -2 when
            // campaign or ad group creation yields null. Otherwise the code from CreateNewKeywords
            // comes back: 0 on success, -1 or -2 on its own failures. newObjType is tested as
            // flags, so one call can create both a campaign and an ad group.
            if (null == account || null == campaign || null == adgroup)
            {
                LogUtil.Fatal("SaveSelectedKeyword argument is null");
                return -1;
            }

            if (null == arrNewKeywordName || 0 >= arrNewKeywordName.Length)
            {
                // An empty selection is shown to the user in a message box, while the
                // null-argument case above is only logged.
                System.Windows.Forms.MessageBox.Show("please selected at least one recommend keyword");
                return -1;
            }

            //检查是否因新建，而创建新的计划
            if (NewObjectType.NewCampaign == (newObjType & NewObjectType.NewCampaign))
            {
                // The incoming campaign is replaced by the new one through the ref parameter; its
                // Name only seeds the new campaign's name.
                campaign = KRUtil.CreateNewCampaign(account, campaign.Name, isEditProperty);
            }

            //检查是否因新建，而创建新的单元
            if (NewObjectType.NewAdGroup == (newObjType & NewObjectType.NewAdGroup))
            {
                // Must run after the campaign step so the new ad group is created under the new
                // campaign.
                adgroup = KRUtil.CreateNewAdgroup(account, campaign, adgroup.Name, isEditProperty);
            }
            // TargetParent is set before the null check, so it can hold null when ad group
            // creation failed.
            TargetParent = adgroup;
            // When campaign creation fails, the ad group step receives null and returns null as
            // well. When only the campaign flag was set, campaign itself is null. This single
            // check therefore covers a failure at either level.
            if (null == campaign || null == adgroup)
            {
                LogUtil.Fatal("create new campaign or adgroup failed.");
                return -2;
            }

            LogUtil.Info("start creating new recommend keywords");
            //创建关键词
            int ret = KRUtil.CreateNewKeywords(account, campaign, adgroup, arrNewKeywordName, matchType, matchTypeSpec);
            LogUtil.Info("create new recommend keywords finished");

            return ret;
        }

        /// <summary>
        /// 保存数据，用于生成具体的Keyword对象
        /// </summary>
        /// <param name="account"></param>
        /// <param name="adgroup"></param>
        /// <param name="arrNewKeywordName"></param>
        /// <returns></returns>
        private static int CreateNewKeywords(SEMObjectBase account, SEMObjectBase campaign, SEMObjectBase adgroup, string[] arrNewKeywordName, com.phoenix.v2.KeywordTypeMatchType keywordMatchType, bool matchTypeSpec)
        {
            // Returns -1 for a null ad group, a null word array or an empty array, -2 when
            // anything inside the try throws, and 0 after the batch create.
            if (null == adgroup || null == arrNewKeywordName)
            {
                LogUtil.Fatal("CreateNewKeywords(SEMObjectBase account, SEMObjectBase campaign, SEMObjectBase adgroup, string[] arrNewKeywordName) argument error");
                return -1;
            }
            if (0 >= arrNewKeywordName.Length)
            {
                return -1;
            }

            // The try covers parsing, object building, the batch create and the record of the last
            // ad group. Any exception is logged and turned into -2.
            try
            {
                //将用户选择的词统一在这里进行保存
                Dictionary<string, SEMObjectBase> idDict = new Dictionary<string, SEMObjectBase>();
                // Counts only distinct new keywords added to idDict. Blank entries and duplicates
                // do not advance it.
                int index = 0;
                for (int i = 0; i < arrNewKeywordName.Length; i++)
                {
                    // Null or empty entries are skipped and left as they are in the array.
                    if (!string.IsNullOrEmpty(arrNewKeywordName[i]))
                    {
                        com.phoenix.v2.KeywordTypeMatchType parsedMatchType;
                        // This writes the stripped keyword back into the caller's array.
                        arrNewKeywordName[i] = ParseKeyword(arrNewKeywordName[i], out parsedMatchType);
                        // The trim comes after the marker is stripped, so "[ foo ]" becomes " foo
                        // " and then "foo". The trimmed text is also what ends up in the caller's
                        // array.
                        arrNewKeywordName[i] = arrNewKeywordName[i].Trim();
                        // A marker pair with nothing inside, such as "[]" or "[ ]", ends up empty
                        // here and is skipped.
                        if (!string.IsNullOrEmpty(arrNewKeywordName[i]))
                        {
                            // Keywords are deduplicated case-insensitively; the first spelling
                            // seen is the one saved.
                            if (idDict.ContainsKey(arrNewKeywordName[i].ToLower()))
                            {
                                //同一词需要进行合并
                                PhoenixOrderItem objitem = idDict[arrNewKeywordName[i].ToLower()] as PhoenixOrderItem;
                                // When the stored object is not a PhoenixOrderItem the cast gives
                                // null, and the duplicate is dropped with no change.
                                if (null != objitem)
                                {
                                    // Example: "foo" followed by "[foo]" stores AbroadMatch first.
                                    // The parsed ExactMatch replaces it only if its underlying
                                    // enum value is lower.
                                    com.phoenix.v2.KeywordTypeMatchType? existingMatchType = objitem.MatchType;
                                    // Relies on the enum order of KeywordTypeMatchType: on a
                                    // duplicate the smaller match type wins, unless a fixed match
                                    // type was requested.
                                    if (existingMatchType > parsedMatchType)
                                    {
                                        // With matchTypeSpec every keyword already carries
                                        // keywordMatchType, so a duplicate leaves it unchanged.
                                        if (existingMatchType.HasValue && !matchTypeSpec)
                                        {
                                            objitem.MatchType = parsedMatchType;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // The keyword object is only collected here. The batch
                                // CreateObjects call after the loop hands the whole set to the
                                // manager under adgroup.
                                PhoenixOrderItem newKeyword = PhoenixObjectUtils.CreateKeyword();
                                newKeyword.Keyword = arrNewKeywordName[i];
                                // Without matchTypeSpec the word's marker decides: "[foo]" gives
                                // ExactMatch, a quoted "foo" gives PhraseMatch and a bare foo
                                // gives AbroadMatch. With it, keywordMatchType applies to all
                                // words and markers are only stripped.
                                if (!matchTypeSpec)
                                {
                                    newKeyword.MatchType = parsedMatchType;
                                }
                                else
                                {
                                    newKeyword.MatchType = keywordMatchType;
                                }
                                // The key is lowered, so "Foo" and "foo" land on the same entry
                                // and only the first is created.
                                idDict.Add(arrNewKeywordName[i].ToLower(), newKeyword);
                                // The post-increment lets one more keyword than MAX_KEYWORD_COUNT
                                // in, so at most 5001 keywords are saved per call.
                                if (index++ >= MAX_KEYWORD_COUNT)
                                {
                                    // After the break, the remaining entries are never parsed, so
                                    // they stay in the caller's array with their markers and
                                    // spacing.
                                    break;
                                }
                            }
                        }
                    }
                }
                //以批量方式创建数据
                SEMObjectManagementManager.Manager.CreateObjects(adgroup, idDict.Values.ToList(), true);

                //保存这次推词的数据
                KRQueryUtil.LastSaveSpeicifcKRQueryAdgroup = adgroup;

                // 0 is returned even when every entry was blank. In that case an empty list was
                // passed to CreateObjects.
                return 0;
            }
            catch (Exception err)
            {
                LogUtil.Fatal(err.ToString());
                return -2;
            }
        }

        private static SEMObjectBase CreateNewAdgroup(SEMObjectBase account, SEMObjectBase campaign, string adgroupName, bool isEditProperty)
        {
            if (null == campaign)
            {
                return null;
            }
            PhoenixAdGroup adgroup = PhoenixObjectUtils.CreateAdGroup(campaign, true);
            if (null == adgroup)
            {
                LogUtil.Fatal("CreateNewAdgroup(account, campaign, adgroup.Name) failed!");
                return null;
            }
            // The caller's name and a MaxPrice of 1 are applied only with isEditProperty.
            // Otherwise the values set by CreateAdGroup stay.
            if (isEditProperty)
            {
                adgroup.Name = adgroupName;
                adgroup.MaxPrice = 1;
            }

            //提交创建
            SEMObjectManagementManager.Manager.CreateObject(campaign, adgroup);

            return adgroup;
        }


        /// <summary>
        /// Works like CreateNewAdgroup one level up: it builds a campaign for account, optionally
        /// names it, submits it under account and returns it. Null means there was no account or
        /// the factory failed.
        /// </summary>
        private static SEMObjectBase CreateNewCampaign(SEMObjectBase account, string campaignName, bool isEditProperty)
        {
            if (null == account)
            {
                return null;
            }

            PhoenixCampaign newCampaign = PhoenixObjectUtils.CreateCampaign(account);
            if (null == newCampaign)
            {
                LogUtil.Fatal("CreateNewCampaign(account, campaign.Name) failed!");
                return null;
            }
            // isEditProperty sets only the name here. No price applies at campaign level.
            if (isEditProperty)
            {
                newCampaign.Name = campaignName;
            }

            //提交创建
            SEMObjectManagementManager.Manager.CreateObject(account, newCampaign);

            return newCampaign;
        }

        /// <summary>
        /// Trims a suggestion list for the selected object. A null object returns the input
        /// unchanged. For an account or any other type no negative words apply, but locally added
        /// child keywords still filter it.
        /// </summary>
        public static PhoenixManagementObjects.KR.KRUserResult[] LocalFilterKRQueryResult(SEMObjectBase semObjct, PhoenixManagementObjects.KR.KRUserResult[] krQueryResult)
        {
            IEnumerable<SEMObjectBase> newKeywords = null;
            if (null == semObjct)
            {
                return krQueryResult;
            }
            // Only keywords added locally and not yet uploaded are used to hide suggestions.
            newKeywords = SEMObjectManagementManager.Manager.GetChildObjects(semObjct, SEMObjectDetailType.PhoenixKeyword, null).Where(x => x.LocalStatus == SEMObjectStatus.ADD).ToArray();
            // Both lists stay null unless the object is a campaign or an ad group; with null lists
            // the negative filter passes the results through.
            string[] negativeWord = null;
            string[] exctNegativeWord = null;
            if (SEMObjectDetailType.PhoenixCampaign == semObjct.ObjectDetailType)
            {
                //计划类型
                PhoenixManagementObjects.PhoenixCampaign currentCampaign = semObjct as PhoenixManagementObjects.PhoenixCampaign;
                if (null != currentCampaign)
                {
                    negativeWord = currentCampaign.ExcludeWord;
                    exctNegativeWord = currentCampaign.ExactNegativeWord;
                }
            }
            else if (SEMObjectDetailType.PhoenixAdGroup == semObjct.ObjectDetailType)
            {
                //单元类型，要合并上层计划的
                PhoenixManagementObjects.PhoenixAdGroup currentAdGrp = semObjct as PhoenixManagementObjects.PhoenixAdGroup;
                if (null != currentAdGrp)
                {
                    // The ad group's lists and its parent campaign's lists are merged. Distinct
                    // then drops a word present at both levels, so it is applied once.
                    List<string> tmpNegativeWord = new List<string>();
                    List<string> tmpExctNegativeWord = new List<string>();

                    if (null != currentAdGrp.ExcludeWord)
                    {
                        tmpNegativeWord.AddRange(currentAdGrp.ExcludeWord);
                    }
                    if (null != currentAdGrp.ExactNegativeWord)
                    {
                        tmpExctNegativeWord.AddRange(currentAdGrp.ExactNegativeWord);
                    }
                    if (null != currentAdGrp.ParentCampaign && null != currentAdGrp.ParentCampaign.ExcludeWord)
                    {
                        tmpNegativeWord.AddRange(currentAdGrp.ParentCampaign.ExcludeWord);
                    }
                    if (null != currentAdGrp.ParentCampaign && null != currentAdGrp.ParentCampaign.ExactNegativeWord)
                    {
                        tmpExctNegativeWord.AddRange(currentAdGrp.ParentCampaign.ExactNegativeWord);
                    }

                    negativeWord = tmpNegativeWord.Distinct().ToArray();
                    exctNegativeWord = tmpExctNegativeWord.Distinct().ToArray();

                }
            }
            // Negative words are filtered first, then keywords already added are removed.
            krQueryResult = LocalFilterNegativeKRQueryResult(negativeWord, exctNegativeWord, krQueryResult);
            krQueryResult = LocalFilterKRQueryResult(newKeywords, krQueryResult);
            return krQueryResult;
        }

        /// <summary>
        /// 过滤结果数据，将已经添加的关键词去掉
        /// </summary>
        /// <param name="newKeywrds"></param>
        /// <param name="krResults"></param>
        /// <returns></returns>
        public static PhoenixManagementObjects.KR.KRUserResult[] LocalFilterKRQueryResult(IEnumerable<SEMObjectBase> newKeywrds, PhoenixManagementObjects.KR.KRUserResult[] krResults)
        {
            //检查参数
            if (null == newKeywrds || 0 >= newKeywrds.Count() || null == krResults || 0 >= krResults.Length)
            {
                // With no locally added keywords, duplicate and empty-word results are returned as
                // they came, since deduplication happens only below.
                return krResults;
            }

            // Building this dictionary also drops null or empty results and case-insensitive
            // duplicates, keeping the first; result order then follows dictionary enumeration.
            Dictionary<string, PhoenixManagementObjects.KR.KRUserResult> tmp = new Dictionary<string, PhoenixManagementObjects.KR.KRUserResult>();
            foreach (var item in krResults)
            {
                if (null != item && !string.IsNullOrEmpty(item.Word) && !tmp.ContainsKey(item.Word.ToLower()))
                {
                    tmp.Add(item.Word.ToLower(), item);
                }
            }
            foreach (var item in newKeywrds)
            {
                // Child objects that are not PhoenixOrderItem are ignored.
                PhoenixManagementObjects.PhoenixOrderItem phoenixKeyword = item as PhoenixManagementObjects.PhoenixOrderItem;
                if (null == phoenixKeyword)
                {
                    continue;
                }
                string keywordStr = phoenixKeyword.Keyword;
                if (string.IsNullOrEmpty(keywordStr))
                {
                    continue;
                }
                // Lowering matches the dictionary keys, so a local keyword "Shoes" removes the
                // suggestion "shoes".
                keywordStr = keywordStr.ToLower();
                if (tmp.ContainsKey(keywordStr))
                {
                    tmp.Remove(keywordStr);
                }
            }
            if (tmp.Values != null)
            {
                krResults = tmp.Values.ToArray();
            }
            return krResults;
        }
        /// <summary>
        /// Applies each phrase negative word, then each exact one. Each pass builds a new array
        /// from the previous one, so n words cost n full scans of the results.
        /// </summary>
        private static PhoenixManagementObjects.KR.KRUserResult[] LocalFilterNegativeKRQueryResult(string[] negativeWord, string[] exactNegativeWord, PhoenixManagementObjects.KR.KRUserResult[] krResults)
        {
            if (null == krResults || 0 >= krResults.Length)
            {
                return krResults;
            }
            // A null or empty list skips its stage entirely.
            if (null != negativeWord && 0 < negativeWord.Length)
            {
                foreach (var item in negativeWord)
                {
                    krResults = FilterKRQueryResultsWithNegative(item, krResults);
                }
            }
            if (null != exactNegativeWord && 0 < exactNegativeWord.Length)
            {
                foreach (var item in exactNegativeWord)
                {
                    krResults = FilterKRQueryResultsWithExactNegative(item, krResults);
                }
            }
            return krResults;
        }

        /// <summary>
        /// Example: the negative word "free" removes "free shoes" and "carefree" but keeps "Free
        /// shoes".
        /// </summary>
        private static PhoenixManagementObjects.KR.KRUserResult[] FilterKRQueryResultsWithNegative(string negativeWord, PhoenixManagementObjects.KR.KRUserResult[] krResults)
        {
            List<PhoenixManagementObjects.KR.KRUserResult> result = new List<PhoenixManagementObjects.KR.KRUserResult>();
            foreach (var item in krResults)
            {
                // A phrase negative word removes every suggestion containing it, case-sensitive; a
                // null Word throws here.
                if (!item.Word.Contains(negativeWord))
                {
                    result.Add(item);
                }
            }
            return result.ToArray();
        }

        /// <summary>
        /// Example: the exact negative word "free" removes a suggestion "free" and keeps "free
        /// shoes".
        /// </summary>
        private static PhoenixManagementObjects.KR.KRUserResult[] FilterKRQueryResultsWithExactNegative(string exactNegativeWord, PhoenixManagementObjects.KR.KRUserResult[] krResults)
        {
            List<PhoenixManagementObjects.KR.KRUserResult> result = new List<PhoenixManagementObjects.KR.KRUserResult>();
            foreach (var item in krResults)
            {
                // An exact negative word removes only a suggestion equal to it under
                // culture-sensitive comparison.
                if (0 != item.Word.CompareTo(exactNegativeWord))
                {
                    result.Add(item);
                }
            }
            return result.ToArray();
        }
        /// <summary>
        /// Examples: " [a] " is true after trimming, "[a】" is false because the kinds differ, and
        /// "[]" is true with nothing inside, which IsWordsCollectionEmpty relies on.
        /// </summary>
        public static bool IsWordExactMatch(string word)
        {
            word = word.Trim();
            if (word.Length < 2)
            {
                return false;
            }
            // Both ASCII and full-width brackets count as exact match; the opening and closing
            // pair must be of the same kind.
            return word.StartsWith(EXACT_MATCH_CHARS[0][0].ToString()) && word.EndsWith(EXACT_MATCH_CHARS[0][1].ToString())
                || word.StartsWith(EXACT_MATCH_CHARS[1][0].ToString()) && word.EndsWith(EXACT_MATCH_CHARS[1][1].ToString());
        }

        /// <summary>
        /// Examples: “ab” is true, "ab” is false because the kinds differ, and a single straight
        /// quote fails the length check even though it both starts and ends with the quote.
        /// </summary>
        public static bool IsWordPhraseMatch(string word)
        {
            word = word.Trim();
            if (word.Length < 2)
            {
                return false;
            }
            // Straight and curly double quotes count as phrase match; the opening and closing pair
            // must be of the same kind.
            return word.StartsWith(PHRASE_MATCH_CHARS[0][0].ToString()) && word.EndsWith(PHRASE_MATCH_CHARS[0][1].ToString())
                || word.StartsWith(PHRASE_MATCH_CHARS[1][0].ToString()) && word.EndsWith(PHRASE_MATCH_CHARS[1][1].ToString());
        }

        /// <summary>
        /// 检查词列表中的内容是否为空:空字符串，或者空的匹配方式
        /// </summary>
        /// <param name="words"></param>
        /// <returns></returns>
        public static bool IsWordsCollectionEmpty(IEnumerable<string> words)
        {
            // Returns false at the first entry with real content. An empty collection, or one
            // holding only blank, bracket-only or quote-only entries, returns true.
            foreach (var item in words)
            {
                // A null entry throws here.
                string tmp = item.Trim();
                if (!string.IsNullOrEmpty(tmp))
                {
                    // The inner text is not trimmed, so "[ ]" counts as content and makes the
                    // collection non-empty.
                    if (IsWordExactMatch(tmp) || IsWordPhraseMatch(tmp))
                    {
                        // A bracketed or quoted entry with nothing inside, such as "[]", still
                        // counts as empty.
                        if (!string.IsNullOrEmpty(tmp.Substring(1, tmp.Length - 2)))
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Strips one marker pair without reporting a match type: "[a]" and “a” both give "a", a
        /// bare word comes back unchanged, and null or empty gives an empty string.
        /// </summary>
        public static string TrimKeyword(string word)
        {
            if (string.IsNullOrEmpty(word))
            {
                return string.Empty;
            }

            if (IsWordExactMatch(word) || IsWordPhraseMatch(word))
            {
                return word.Substring(1, word.Length - 2);
            }
            return word;
        }

        /// <summary>
        /// The default AbroadMatch is the result for bare words and also for null or empty input.
        /// Example: a padded quoted "red shoes" is trimmed, recognised as a phrase and returned as
        /// red shoes with PhraseMatch.
        /// </summary>
        public static string ParseKeyword(string value, out com.phoenix.v2.KeywordTypeMatchType matchType)
        {
            matchType = KeywordTypeMatchType.AbroadMatch;
            if (string.IsNullOrEmpty(value))
            {
                return string.Empty;
            }
            value = value.Trim();
            // No length check comes before the exact-match test, so a lone "[" matches it and
            // Substring(1, -1) throws; the phrase test below does have one.
            if (value.StartsWith(EXACT_MATCH_CHARS[0][0].ToString()) && value.EndsWith(EXACT_MATCH_CHARS[0][1].ToString())
                || value.StartsWith(EXACT_MATCH_CHARS[1][0].ToString()) && value.EndsWith(EXACT_MATCH_CHARS[1][1].ToString()))
            {
                matchType = KeywordTypeMatchType.ExactMatch;
                return value.Substring(1, value.Length - 2);
            }
            // A lone '"' both starts and ends with the quote, so the length check prevents a
            // negative Substring length.
            if (value.Length >= 2 && (value.StartsWith(PHRASE_MATCH_CHARS[0][0].ToString()) && value.EndsWith(PHRASE_MATCH_CHARS[0][1].ToString())
                || value.StartsWith(PHRASE_MATCH_CHARS[1][0].ToString()) && value.EndsWith(PHRASE_MATCH_CHARS[1][1].ToString())))
            {
                matchType = KeywordTypeMatchType.PhraseMatch;
                return value.Substring(1, value.Length - 2);
            }
            return value;
        }

        /// <summary>
        /// Follows the overload above but with the KR MatchType enum: bare words give BroadMatch,
        /// brackets give PreciseMatch and quotes give PhraseMatch.
        /// </summary>
        public static string ParseKeyword(string value, out PhoenixManagementObjects.KR.MatchType matchType)
        {
            matchType = PhoenixManagementObjects.KR.MatchType.BroadMatch;
            // Unlike the overload above, a null value throws here instead of returning empty.
            value = value.Trim();
            if (value.StartsWith(EXACT_MATCH_CHARS[0][0].ToString()) && value.EndsWith(EXACT_MATCH_CHARS[0][1].ToString())
                || value.StartsWith(EXACT_MATCH_CHARS[1][0].ToString()) && value.EndsWith(EXACT_MATCH_CHARS[1][1].ToString()))
            {
                matchType = PhoenixManagementObjects.KR.MatchType.PreciseMatch;
                return value.Substring(1, value.Length - 2);
            }
            if (value.Length >= 2 && (value.StartsWith(PHRASE_MATCH_CHARS[0][0].ToString()) && value.EndsWith(PHRASE_MATCH_CHARS[0][1].ToString())
                || value.StartsWith(PHRASE_MATCH_CHARS[1][0].ToString()) && value.EndsWith(PHRASE_MATCH_CHARS[1][1].ToString())))
            {
                matchType = PhoenixManagementObjects.KR.MatchType.PhraseMatch;
                return value.Substring(1, value.Length - 2);
            }
            return value;
        }

        /// <summary>
        /// Each row is an opening and closing pair, with row 0 in ASCII and row 1 full-width. Every
        /// matcher in this class checks both rows.
        /// </summary>
        private static char[][] EXACT_MATCH_CHARS = new char[][] {
            new char[]{'[', ']'},
            new char[]{'【', '】'}
        };
        /// <summary>
        /// Row 0 uses the same straight quote to open and close, which is why the phrase checks
        /// need at least two characters.
        /// </summary>
        private static char[][] PHRASE_MATCH_CHARS = new char[][] {
            new char[]{'"', '"'},
            new char[]{'“', '”'}
        };

        /// <summary>
        /// 判断新的请求是否与上次请求相等
        /// </summary>
        /// <param name="queryString"></param>
        /// <param name="lastQueryString"></param>
        /// <returns></returns>
        public static bool IsSameQuery(string queryString, string lastQueryString)
        {
            // Null or empty on either side gives false, so two empty queries are never treated as
            // the same.
            bool ret = false;
            if (string.IsNullOrEmpty(queryString) || string.IsNullOrEmpty(lastQueryString))
            {
                return ret;
            }
            // Only surrounding whitespace is ignored; the comparison is culture-sensitive and case
            // matters.
            if (0 == queryString.Trim().CompareTo(lastQueryString.Trim()))
            {
                ret = true;
            }

            return ret;
        }

        /// <summary>
        /// 从提供的对象中获取计划ID
        /// </summary>
        /// <param name="sourceObject"></param>
        /// <returns>如果获取失败返回0</returns>
        public static long GetCampaignID(SEMObjectBase sourceObject)
        {
            // 0 means there is no campaign: null input, an account, or an unsupported type, which
            // is also logged.
            long ret = 0;
            if (null != sourceObject)
            {
                if (SEMObjectDetailType.PhoenixAccount == sourceObject.ObjectDetailType)
                {
                    ret = 0;
                }
                else if (SEMObjectDetailType.PhoenixCampaign == sourceObject.ObjectDetailType)
                {
                    ret = sourceObject.ID;
                }
                else if (SEMObjectDetailType.PhoenixAdGroup == sourceObject.ObjectDetailType)
                {
                    // For an ad group the campaign ID is its ParentID.
                    ret = sourceObject.ParentID;
                }
                else
                {
                    LogUtil.Fatal("KRSaveCtl.GetCampaignID argument has logic error");
                    return ret;
                }
            }
            return ret;
        }

        /// <summary>
        /// 从提供的对象中获取单元ID
        /// </summary>
        /// <param name="sourceObject"></param>
        /// <returns>获取失败返回0</returns>
        public static long GetAdgroupID(SEMObjectBase sourceObject)
        {
            // Only an ad group yields a non-zero ID. Null, an account, a campaign or an
            // unsupported type gives 0, and an unsupported type is also logged.
            long ret = 0;
            if (null != sourceObject)
            {
                if (SEMObjectDetailType.PhoenixAccount == sourceObject.ObjectDetailType)
                {
                    ret = 0;
                }
                else if (SEMObjectDetailType.PhoenixCampaign == sourceObject.ObjectDetailType)
                {
                    ret = 0;
                }
                else if (SEMObjectDetailType.PhoenixAdGroup == sourceObject.ObjectDetailType)
                {
                    ret = sourceObject.ID;
                }
                else
                {
                    LogUtil.Fatal("KRSaveCtl.GetAdgroupID argument has logic error");
                    return 0;
                }
            }
            return ret;
        }

        /// <summary>
        /// Caps the distinct keywords collected in one CreateNewKeywords call. Raising it enlarges
        /// the single batch sent to CreateObjects.
        /// </summary>
        private const int MAX_KEYWORD_COUNT = 5000;
    }
}
