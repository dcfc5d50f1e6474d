/*
 * Wraps two remote keyword-research service proxies, one for editor calls and one for general
 * keyword calls, behind methods that take and return the program's own node, query and result
 * types. Both proxies are built once in the constructor with the same auth header and timeout, and
 * every method reuses them. Each remote call runs through CommonUtil.DoFunctionCall and is
 * followed by ErrorUtil.CheckResHeaderAndThrow on that proxy's response header, before any result
 * is converted. Keyword queries translate the caller's seed filter into the service's SeedFilter.
 * Each returned result then has one server bit moved from Flag1 to Flag2, and the industry query
 * first unpacks a gzipped GBK JSON buffer locally.
 */
using GarveRel.PhoenixManagementObjects.KR;
using GarveRel.SEMObjects;
using GarveRel.Shared;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace GarveRel.PhoenixManagementObjects.OnlineService
{
    public class KRServiceEncap
    {
        /// <summary>
        /// Separates path segments in a category node's text; the conversion strips the parent's
        /// prefix up to and including this character so each node's Text holds only its own
        /// segment.
        /// </summary>
        private const char KRCategorySeperate = ';';

        private int _timeout;
        private PhoenixUser _user;
        private PhoenixAccount _account;
        private com.phoenix.v2.EditorKRService editorKRService;
        private com.phoenix.v2.KRService krService;

        /// <summary>
        /// CheckKRRequestForbiddened runs before any field is stored, so if it throws, no proxy is
        /// built. The fields must be set before the two Get calls, because those read _user,
        /// _account and _timeout.
        /// </summary>
        public KRServiceEncap(int timeOut, PhoenixUser user, PhoenixAccount account)
        {
            CommonUtil.CheckKRRequestForbiddened();

            _timeout = timeOut;
            _user = user;
            _account = account;
            krService = GetKRService();
            editorKRService = GetEditorKRService();
        }

        /// <summary>
        /// Throws ArgumentException when no user was supplied. Otherwise it returns a proxy whose
        /// auth header comes from the stored user and account and whose timeout is the
        /// constructor's value.
        /// </summary>
        private com.phoenix.v2.KRService GetKRService()
        {
            if (_user == null) throw new ArgumentException();
            com.phoenix.v2.KRService service = new com.phoenix.v2.KRService();
            service.AuthHeaderValue = CommonUtil.GetAuthHeader(_user, _account);
            service.Timeout = _timeout;

            return service;
        }

        private com.phoenix.v2.EditorKRService GetEditorKRService()
        {
            if (_user == null) throw new ArgumentException();
            com.phoenix.v2.EditorKRService service = new com.phoenix.v2.EditorKRService();
            service.AuthHeaderValue = CommonUtil.GetAuthHeader(_user, _account);
            service.Timeout = _timeout;

            return service;
        }

        /// <summary>
        /// Returns null, not an empty array, when the service gives no nodes. Each top-level node
        /// gets a prefix length so its own Text and its children's Text lose the leading path.
        /// </summary>
        public KRUserNode[] GetIndustryCategory(SEMAccountBase account)
        {
            com.phoenix.v2.Node[] nodes = CommonUtil.DoFunctionCall(() =>
                {
                    return editorKRService.getIndustryCategory();
                });

            // The header check comes after the call and before conversion, so a service error
            // surfaces as an exception rather than as partly converted nodes.
            ErrorUtil.CheckResHeaderAndThrow(_account, editorKRService.ResHeaderValue);

            KRUserNode[] returnNodes = null;
            if (nodes != null && nodes.Length > 0)
            {
                returnNodes = new KRUserNode[nodes.Length];
                int nodeIndex = 0;
                foreach (com.phoenix.v2.Node node in nodes)
                {
                    int preStrCount = 0;
                    if (node.text.Contains(KRCategorySeperate))
                    {
                        // Example: for the text "Health;Clinic" the first segment "Health" has 6
                        // characters, so the count is 7 (segment plus separator). Text without a
                        // separator keeps a count of 0.
                        preStrCount = node.text.Split(KRCategorySeperate)[0].Length + 1;
                    }

                    returnNodes[nodeIndex] = ConvertToUserNode(node, preStrCount);
                    nodeIndex++;
                }
            }

            return returnNodes;
        }

        /// <summary>
        /// Only the first keyword of the seed is sent. The service returns a compressed byte buffer
        /// and reports through compressCount how many gzip layers wrap it.
        /// </summary>
        public KRUserResult[] GetKRByIndustry(SEMAccountBase account, KRUserQuery query)
        {
            int compressCount = 1;
            byte[] zippedResultsBuf = CommonUtil.DoFunctionCall(() =>
                {
                    return editorKRService.getKRbyIndustry(query.UserSeed.Keyword.FirstOrDefault(),
                        ConvertToSeedFilter(query.UserSeedFilter), out compressCount);
                });

            ErrorUtil.CheckResHeaderAndThrow(_account, editorKRService.ResHeaderValue);

            KRUserResult[] results = null;
            if (zippedResultsBuf != null && zippedResultsBuf.Length > 0)
            {
                int readByteCount = 0;
                byte[] resultsBuf = null;

                System.IO.MemoryStream memStream = null;
                System.IO.Compression.GZipStream gzipStream = null;
                memStream = new System.IO.MemoryStream(zippedResultsBuf);

                // Each pass undoes one gzip layer and re-wraps the decompressed bytes in a fresh
                // MemoryStream. After the loop, memStream holds the plain text. With a count of 2
                // the buffer is decompressed twice; with 0 the raw buffer is read as text.
                for (int i = 0; i < compressCount; i++)
                {
                    gzipStream = new System.IO.Compression.GZipStream(memStream, System.IO.Compression.CompressionMode.Decompress);
                    // This is only a starting size; ReadAllBytesFromStream replaces the array
                    // through ref when the output outgrows it.
                    resultsBuf = new byte[zippedResultsBuf.Length];
                    readByteCount = ReadAllBytesFromStream(gzipStream, ref resultsBuf);

                    // The working buffer has unused space past readByteCount. Copying exactly
                    // readByteCount bytes keeps those trailing zeros out of the next gzip pass and
                    // out of the JSON text.
                    zippedResultsBuf = new byte[readByteCount];
                    System.Buffer.BlockCopy(resultsBuf, 0, zippedResultsBuf, 0, zippedResultsBuf.Length);
                    memStream = new System.IO.MemoryStream(zippedResultsBuf);
                }

                // The payload is decoded as GBK text and then re-encoded as UTF-8, because
                // DataContractJsonSerializer reads UTF-8 or UTF-16 streams, not GBK.
                System.IO.StreamReader streamReader = new System.IO.StreamReader(memStream,
                    Encoding.GetEncoding("GBK"));
                System.Runtime.Serialization.Json.DataContractJsonSerializer json =
                    new System.Runtime.Serialization.Json.DataContractJsonSerializer(typeof(KRUserResult[]));
                results = (KRUserResult[])json.ReadObject(
                    new System.IO.MemoryStream(System.Text.Encoding.UTF8.GetBytes(streamReader.ReadToEnd())));

                streamReader.Close();
                memStream.Close();
                // gzipStream stays null only when the loop ran zero times.
                if (gzipStream != null) gzipStream.Close();
            }

            // Runs even when no buffer came back; the helper ignores a null array.
            ConvertKRUserResultsFlag(results);

            return results;
        }

        /// <summary>
        /// Sends only the first keyword of the seed. A null or empty service reply gives null, and
        /// every converted result has its flag bit moved before it is returned.
        /// </summary>
        public KRUserResult[] GetKRBySeedWord(KRUserQuery query)
        {
            com.phoenix.v2.KRResult[] krResults = CommonUtil.DoFunctionCall(() =>
                {
                    return krService.getKRbySeedWord(query.UserSeed.Keyword.FirstOrDefault(),
                        ConvertToSeedFilter(query.UserSeedFilter));
                });

            ErrorUtil.CheckResHeaderAndThrow(_account, krService.ResHeaderValue);

            KRUserResult[] results = null;
            if (krResults != null && krResults.Length > 0)
            {
                results = new KRUserResult[krResults.Length];
                int resultIndex = 0;
                foreach (com.phoenix.v2.KRResult result in krResults)
                {
                    results[resultIndex] = ConvertToUserResult(result);
                    ConvertKRUserResultFlag(results[resultIndex]);
                    resultIndex++;
                }
            }

            return results;
        }

        /// <summary>
        /// Same flow as the single-seed query, except that the whole keyword collection is sent in
        /// one call.
        /// </summary>
        public KRUserResult[] GetKRByMultiSeedWord(KRUserQuery query)
        {
            com.phoenix.v2.KRResult[] krResults = CommonUtil.DoFunctionCall(() =>
                {
                    return krService.getKRByMultiSeedWord(query.UserSeed.Keyword,
                        ConvertToSeedFilter(query.UserSeedFilter));
                });

            ErrorUtil.CheckResHeaderAndThrow(_account, krService.ResHeaderValue);

            KRUserResult[] results = null;
            if (krResults != null && krResults.Length > 0)
            {
                results = new KRUserResult[krResults.Length];
                int resultIndex = 0;
                foreach (com.phoenix.v2.KRResult result in krResults)
                {
                    results[resultIndex] = ConvertToUserResult(result);
                    ConvertKRUserResultFlag(results[resultIndex]);
                    resultIndex++;
                }
            }

            return results;
        }

        /// <summary>
        /// A null object is logged as fatal and yields null without any remote call. An ad group
        /// sends ID 0 with false and 3. A real-time unit sends its own ID with true and 3. Any
        /// other object type sends its ID with true and 5.
        /// </summary>
        public KRUserResult[] GetSpecificKRQuery(KRUserQuery query, SEMObjectBase semobject)
        {
            if (semobject == null)
            {
                LogUtil.Fatal("logic error in GetSpecificKRQuery!");
                return null;
            }

            com.phoenix.v2.KRResult[] krResults;
            if (GarveRel.SEMObjects.SEMObjectDetailType.PhoenixAdGroup == semobject.ObjectDetailType)
            {
                krResults = CommonUtil.DoFunctionCall(() =>
                    {
                        return krService.getKRCustom(0L, false, 3, ConvertToSeedFilter(query.UserSeedFilter));
                    });
            }
            else if (GarveRel.SEMObjects.SEMObjectDetailType.REALTIMEUNIT == semobject.ObjectDetailType)
            {
                krResults = CommonUtil.DoFunctionCall(() =>
                    {
                        return krService.getKRCustom(semobject.ID, true, 3, ConvertToSeedFilter(query.UserSeedFilter));
                    });
            }
            else
            {
                krResults = CommonUtil.DoFunctionCall(() =>
                    {
                        return krService.getKRCustom(semobject.ID, true, 5, 
                            ConvertToSeedFilter(query.UserSeedFilter));
                    });
            }

            ErrorUtil.CheckResHeaderAndThrow(_account, krService.ResHeaderValue);

            KRUserResult[] results = null;
            if (krResults != null && krResults.Length > 0)
            {
                results = new KRUserResult[krResults.Length];
                int resultIndex = 0;
                foreach (com.phoenix.v2.KRResult result in krResults)
                {
                    results[resultIndex] = ConvertToUserResult(result);
                    ConvertKRUserResultFlag(results[resultIndex]);
                    resultIndex++;
                }
            }

            return results;
        }

        /// <summary>
        /// Reads in 100-byte chunks at the current offset until Read returns 0, and returns the
        /// total count. The caller must use that count, not buffer.Length, because the array keeps
        /// spare room.
        /// </summary>
        private int ReadAllBytesFromStream(System.IO.Stream stream, ref byte[] buffer)
        {
            int offset = 0;
            int totalRead = 0;

            const int READ_AMOUNT = 100;

            while (true)
            {
                // Before each read there must be room for a full chunk. Example: a 150-byte buffer
                // at offset 100 needs 200 bytes, so it grows to max(300, 250) = 300. An empty
                // buffer grows to 100 because doubling 0 gives 0.
                if (offset + READ_AMOUNT > buffer.Length)
                {
                    var bytes = buffer;
                    int size = buffer.Length * 2;
                    buffer = new byte[Math.Max(size, buffer.Length + READ_AMOUNT)];
                    System.Buffer.BlockCopy(bytes, 0, buffer, 0, bytes.Length);
                }

                int read = stream.Read(buffer, offset, READ_AMOUNT);
                if (read == 0)
                    break;

                offset += read;
                totalRead += read;
            }

            return totalRead;
        }

        /// <summary>
        /// A null filter maps to null. Each Specified flag is copied inside the if condition, so a
        /// value is copied only when its flag is true and otherwise keeps the proxy's default.
        /// Array fields stay null when the source array is null and are otherwise copied element by
        /// element.
        /// </summary>
        private com.phoenix.v2.SeedFilter ConvertToSeedFilter(KRUserSeedFilter userFilter)
        {
            if (userFilter == null) return null;
            com.phoenix.v2.SeedFilter seedFilter = new com.phoenix.v2.SeedFilter();
            if (seedFilter.matchTypeSpecified = userFilter.MatchTypeSpecified)
                seedFilter.matchType = (int)userFilter.MatchType;
            if (userFilter.NegativeWord != null)
            {
                seedFilter.negativeWord = new string[userFilter.NegativeWord.Length];
                int negativeWordIndex = 0;
                foreach (string word in userFilter.NegativeWord)
                {
                    seedFilter.negativeWord[negativeWordIndex] = word;
                    negativeWordIndex++;
                }
            }
            if (seedFilter.pvLowSpecified = userFilter.PvLowSpecified)
                seedFilter.pvLow = userFilter.PvLow;
            if (seedFilter.pvHighSpecified = userFilter.PvHighSpecified)
                seedFilter.pvHigh = userFilter.PvHigh;
            if (seedFilter.competeLowSpecified = userFilter.CompeteLowSpecified)
                seedFilter.competeLow = userFilter.CompeteLow;
            if (seedFilter.competeHighSpecified = userFilter.CompeteHighSpecified)
                seedFilter.competeHigh = userFilter.CompeteHigh;
            if (userFilter.SearchRegion != null)
            {
                seedFilter.searchRegion = new int[userFilter.SearchRegion.Length];
                int searchRegionIndex = 0;
                foreach (int region in userFilter.SearchRegion)
                {
                    seedFilter.searchRegion[searchRegionIndex] = region;
                    searchRegionIndex++;
                }
            }
            if (seedFilter.regionExtendSpecified = userFilter.RegionExtendSpecified)
                seedFilter.regionExtend = userFilter.RegionExtend;
            if (seedFilter.maxNumSpecified = userFilter.MaxNumSpecified)
                seedFilter.maxNum = userFilter.MaxNum;
            if (seedFilter.hotMonthSpecified = userFilter.HotMonthSpecified)
                seedFilter.hotMonth = userFilter.HotMonth;
            if (seedFilter.monthFilterSpecified = userFilter.MonthFilterSpecified)
                seedFilter.monthFilter = userFilter.MonthFilter;
            if (seedFilter.removeDuplicateSpecified = userFilter.RemoveDuplicateSpecified)
                seedFilter.removeDuplicate = userFilter.RemoveDuplicate;
            if (userFilter.DuplicateUIds != null)
            {
                seedFilter.duplicateUIds = new long[userFilter.DuplicateUIds.Length];
                int duplicateUIdIndex = 0;
                foreach (long uid in userFilter.DuplicateUIds)
                {
                    int sUIdValue = (int)uid;
                    seedFilter.duplicateUIds[duplicateUIdIndex] = sUIdValue;
                    duplicateUIdIndex++;
                }
            }
            return seedFilter;
        }

        /// <summary>
        /// Path always keeps the full service text. Text drops the first preStrCount characters
        /// only when the text contains a separator and is longer than that prefix; otherwise the
        /// full text is kept.
        /// </summary>
        private KRUserNode ConvertToUserNode(com.phoenix.v2.Node node, int preStrCount)
        {
            if (node == null) return null;

            KRUserNode userNode = new KRUserNode();
            userNode.Path = node.text;
            if (preStrCount > 0 && node.text.Contains(KRCategorySeperate)
                 && node.text.Length > preStrCount)
            {
                userNode.Text = node.text.Remove(0, preStrCount);
            }
            else
            {
                userNode.Text = node.text;
            }

            // Each child's prefix is the parent's prefix plus the parent's own Text plus one
            // separator. Example: "A;B" with prefix 2 gives Text "B", so child "A;B;C" gets 2 + 1
            // + 1 = 4 and its Text is "C". Null children stay null through the null check.
            if (node.child != null && node.child.Length > 0)
            {
                userNode.Child = new KRUserNode[node.child.Length];
                int childIndex = 0;
                foreach (com.phoenix.v2.Node childNode in node.child)
                {
                    userNode.Child[childIndex] = ConvertToUserNode(childNode, preStrCount + userNode.Text.Length + 1);
                    childIndex++;
                }
            }

            return userNode;
        }

        /// <summary>
        /// Word, Competition and Group are always copied. Every other value is copied only when its
        /// Specified flag is true, and the flag itself is carried over by the assignment in each
        /// condition.
        /// </summary>
        private KRUserResult ConvertToUserResult(com.phoenix.v2.KRResult krResult)
        {
            if (krResult == null) return null;

            KRUserResult userResult = new KRUserResult();

            userResult.Word = krResult.word;
            if (userResult.ExactPVSpecified = krResult.exactPVSpecified)
                userResult.ExactPV = krResult.exactPV;
            if (userResult.PhrasePVSpecified = krResult.phrasePVSpecified)
                userResult.PhrasePV = krResult.phrasePV;
            if (userResult.BroadPVSpecified = krResult.broadPVSpecified)
                userResult.BroadPV = krResult.broadPV;
            userResult.Competition = krResult.competition;
            if (userResult.HotMonthSpecified = krResult.hotMonthSpecified)
                userResult.HotMonth = krResult.hotMonth;
            if (userResult.HotMonthPVSpecified = krResult.hotMonthPVSpecified)
                userResult.HotMonthPV = krResult.hotMonthPV;
            userResult.Group = krResult.group;
            if (userResult.Flag1Specified = krResult.flag1Specified)
                userResult.Flag1 = krResult.flag1;
            if (userResult.Flag2Specified = krResult.flag2Specified)
                userResult.Flag2 = krResult.flag2;
            return userResult;
        }

        /// <summary>
        /// A null or empty array is left as it is, and null entries are skipped by the per-result
        /// helper.
        /// </summary>
        private void ConvertKRUserResultsFlag(KRUserResult[] results)
        {
            if (results != null && results.Length > 0)
            {
                foreach (KRUserResult result in results)
                {
                    ConvertKRUserResultFlag(result);
                }
            }
        }

        /// <summary>
        /// When Flag1 has the server's IDEA_QIPA bit, the user-side IDEA_QIPA bit is set in Flag2,
        /// and the server bit is then cleared from Flag1. Other bits are untouched. The OR must
        /// come before the clear, or the bit would be lost. A second call changes nothing, because
        /// the Flag1 bit is already clear.
        /// </summary>
        private void ConvertKRUserResultFlag(KRUserResult result)
        {
            if (result != null)
            {
                result.Flag2 |= ((result.Flag1 & (int)KREnumHelper.KRServerToUserFlag1Enum.IDEA_QIPA) != 0) ? 
                    (int)KREnumHelper.KRUserFlag2Enum.IDEA_QIPA : 0;
                result.Flag1 &= ~((int)KREnumHelper.KRServerToUserFlag1Enum.IDEA_QIPA);
            }
        }
    }
}
