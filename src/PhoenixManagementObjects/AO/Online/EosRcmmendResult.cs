/*
 * Plain data classes for the request and response bodies of the AO and Eos online calls: public
 * lowercase fields, and no logic beyond constructors that copy their arguments. Eos requests
 * derive from the empty EosRequest, and Eos responses derive from EosResponse, which holds a
 * status; the AO types carry their own aostatus instead. Trade recommendations come back as a tree
 * of EosSecondTrade, EosFirstBiz and EosSecondBiz. A chosen path through that tree is flattened
 * into EosBizInfo for EosRecmWordRequest. Schema results nest plans, units, words and ideas.
 */
using System.Collections.Generic;
using GarveRel.LocationManagement;

namespace GarveRel.PhoenixManagementObjects.AO.Online
{
    /// <summary>
    /// Pairs a list of keyword ids with free-form string conditions; AddCoreWordResponse answers
    /// with an overall aostatus, an error code and per-word failures.
    /// </summary>
    public class CoreWordRequest
    {
        public List<long> winfoids;
        public Dictionary<string, string> condition;
    }

    public class AddCoreWordResponse
    {
        public int aostatus;
        public int errorcodes;
        /// <summary>
        /// One ErrorCoreWord per failed word id, each with its own error code.
        /// </summary>
        public List<ErrorCoreWord> errorcorewords;
    }

    public class ErrorCoreWord
    {
        public int errorcode;
        public long winfoid;
    }

    public class AoResponse
    {
        public int aostatus;
    }

    public class AoRequest
    {
        public Dictionary<string, string> condition;
    }

    /// <summary>
    /// Region data request keyed by a single package id; the response returns a descriptive map
    /// plus rows, each row a string-to-string map.
    /// </summary>
    public class AoDataReigonRequest
    {
        public int pkgid;
        public Dictionary<string, string> condition;
    }

    public class AoDataReigonResponse
    {
        public int aostatus;
        public Dictionary<string, string> desc;
        public List<Dictionary<string, string>> listData;
    }

    /// <summary>
    /// Common base of the Eos responses; the derived classes add their payload next to this status.
    /// </summary>
    public class EosResponse
    {
        public int status;
    }

    /// <summary>
    /// Has no members; it serves only as the common base type of the Eos request classes below.
    /// </summary>
    public class EosRequest
    {

    }

    public class EosLandingPageRes : EosResponse
    {
        public List<string> words;
    }

    /// <summary>
    /// Paging request in which start and limit select a window; the token is stored as given.
    /// </summary>
    public class EosRecmMoreWordRequest : EosRequest
    {
        public int start;
        public int limit;
        public string token;
        public EosRecmMoreWordRequest()
        {
        }

        public EosRecmMoreWordRequest(int start, int limit, string token)
        {
            this.start = start;
            this.limit = limit;
            this.token = token;
        }
    }

    public class EosRecmTradeRequest : EosRequest
    {
        public List<string> pwords;
        public int tasktype;
        public string vcode;
        public string token;

        public EosRecmTradeRequest()
        {
        }

        /// <summary>
        /// Shorthand that leaves vcode and token null.
        /// </summary>
        public EosRecmTradeRequest(List<string> pwords, int tasktype)
            : this(pwords, tasktype, null, null)
        {
        }

        public EosRecmTradeRequest(List<string> pwords, int tasktype, string vcode, string token)
        {
            this.pwords = pwords;
            this.tasktype = tasktype;
            this.vcode = vcode;
            this.token = token;
        }
    }

    public class EosRecmTradeRes : EosResponse
    {
        public List<EosSecondTrade> listData;
    }

    /// <summary>
    /// Top level of the three-level trade tree in EosRecmTradeRes: a second trade holds first-level
    /// businesses in a LinkedList, and each of those holds second-level businesses.
    /// </summary>
    public class EosSecondTrade
    {
        public string secondtrade;
        public LinkedList<EosFirstBiz> firstbiz;
    }

    public class EosFirstBiz
    {
        public string firstbusiness;
        public double weight;
        /// <summary>
        /// Starts as an empty list, so a locally built EosFirstBiz can be added to without a null
        /// check.
        /// </summary>
        public List<EosSecondBiz> secbiz = new List<EosSecondBiz>();
    }

    public class EosSecondBiz
    {
        public string secondbusiness;
        public long wordproportion;//字数占比
        public string examplewords;
    }

    public class EosRecmWordRequest : EosRequest
    {
        public List<EosBizInfo> inittradeinfo;
        public List<int> provids;
        /// <summary>
        /// consumemin and consumemax bound a range together; the constructors copy them without
        /// comparing them.
        /// </summary>
        public long consumemin;
        public long consumemax;
        public int tasktype;
        public string vcode;
        public string token;
        public List<string> pwords;

        public EosRecmWordRequest()
        {

        }

        /// <summary>
        /// 请求推荐词
        /// </summary>
        /// <param name="initTradeInfo">行业反选。每一个行业是一个三级结构，result.inittradeinfo</param>
        /// <param name="provids">地域</param>
        public EosRecmWordRequest(List<EosBizInfo> initTradeInfo, List<int> provids, long consumeMin, long consumeMax, int tasktype, List<string> words)
            : this(initTradeInfo, provids, consumeMin, consumeMax, tasktype, null, null, words)
        {
        }

        /// <summary>
        /// Full form; the shorter overload forwards here with vcode and token set to null.
        /// </summary>
        public EosRecmWordRequest(List<EosBizInfo> initTradeInfo, List<int> provids, long consumeMin, long consumeMax, int tasktype, string vcode, string token, List<string> words)
        {
            this.inittradeinfo = initTradeInfo;
            this.provids = provids;
            this.consumemin = consumeMin;
            this.consumemax = consumeMax;
            this.tasktype = tasktype;
            this.vcode = vcode;
            this.token = token;
            this.pwords = words;
        }
    }

    /// <summary>
    /// One flattened path through the trade tree (second trade, first business, second business and
    /// its word proportion), used as an element of EosRecmWordRequest.inittradeinfo.
    /// </summary>
    public class EosBizInfo
    {
        public string secondtrade;
        public string firstbusiness;
        public string secondbusiness;
        public long wordproportion;

        public EosBizInfo(string secondtrade, string firstbusiness, string secondbusiness, long wordproportion)
        {
            this.secondtrade = secondtrade;
            this.firstbusiness = firstbusiness;
            this.secondbusiness = secondbusiness;
            this.wordproportion = wordproportion;
        }

        public EosBizInfo()
        {
        }
    }

    /// <summary>
    /// wcnt is a separate total from recmwords.Count; EosRecmWordResult copies it to
    /// TotalKeywordCount.
    /// </summary>
    public class EosRecmWordRes : EosResponse
    {
        public List<RecmWord> recmwords;
        public long wcnt;
        public string token;
        public string industrynames;
    }

    /// <summary>
    /// EosRecmWord in the parent namespace maps isselect 0 to Expand and any other value to
    /// Template, and kwc to Competition.
    /// </summary>
    public class RecmWord
    {
        public long wordid;
        public string showword;
        public int kwc;
        public int isselect;
        public long pv;
    }

    public class EosSchemaTaskRequest : EosRequest
    {
        public List<string> words;
        public int tasktype;
        public List<int> provids;

        public EosSchemaTaskRequest()
        {
        }

        public EosSchemaTaskRequest(List<string> words, int tasktype, List<int> provids)
        {
            this.words = words;
            this.tasktype = tasktype;
            this.provids = provids;
        }
    }

    public class TaskState : EosResponse
    {
        public int state;
        public int tasktype;
    }

    /// <summary>
    /// Nested schema result: plans contain units, and units contain words and ideas, with counts
    /// reported at each level next to the lists.
    /// </summary>
    public class EosSchemaRes : EosResponse
    {
        public int recmplancount;
        public int recmunitcount;
        public int recmwordcount;
        public List<EosPlan2Dr> recmplanlist;
    }

    public class EosPlan2Dr
    {
        public long recmplanid;
        public string recmplanname;
        public int recmunitcount;
        public int recmwordcount;
        public List<EosUnit2Dr> recmunitlist;
    }

    public class EosUnit2Dr
    {
        public long recmunitid;
        public string recmunitname;
        public int recmwordcount;
        public double recmunitbid;
        public List<EosRecmWord> recmwordlist;
        public string targetword;
        public List<EosIdea2Dr> recmidealist;
    }

    public class EosIdea2Dr
    {
        /// <summary>
        /// Nullable, so an idea may arrive without an id.
        /// </summary>
        public long? recmideaid;
        public string title;
        public string desc1;
        public string desc2;
    }

    public class EosRecmWord
    {
        /// <summary>
        /// Each word carries its unit and plan ids as well as its own.
        /// </summary>
        public long recmwinfoid;
        public long recmunitid;
        public long recmplanid;
        public string showword;
        public int wmatch;
        public double bid;
        public int isdel;
    }

    public class EosUserTypeRes : EosResponse
    {
        public long userregtype;
    }

    /// <summary>
    /// Wraps a VcodeRequest under a field named request; the account id becomes optid.
    /// </summary>
    public class EosValidateCodeRequest
    {
        public VcodeRequest request;

        public EosValidateCodeRequest(long accountID, int src)
        {
            request = new VcodeRequest(accountID, src);
        }
    }

    public class VcodeRequest
    {
        public long optid;
        public int src;
        public int width;
        /// <summary>
        /// height and codecount start at 20 and 4, and width at 0, unless a caller assigns them
        /// after construction.
        /// </summary>
        public int height = 20;
        public int codecount = 4;
        public VcodeRequest(long accountID, int src)
        {
            this.optid = accountID;
            this.src = src;
        }
    }

    /// <summary>
    /// Two statuses exist here: the inherited outer status and response.status inside
    /// VcodeResponse.
    /// </summary>
    public class EosValidateCodeRes : EosResponse
    {
        public VcodeResponse response;
    }

    public class VcodeResponse
    {
        public int status;
        public string token;
        /// <summary>
        /// Raw bytes of the generated code.
        /// </summary>
        public byte[] vcode;
    }

    /// <summary>
    /// Summary request over several package ids; each AbsReqItem names an opttypeid with an
    /// optional opttime and optmd5.
    /// </summary>
    public class AoAbsRequest
    {
        public List<int> pkgids;
        public List<AbsReqItem> absreqitems;
        public string command;
        public string level;
        public Dictionary<string, string> condition;
    }

    public class AbsReqItem
    {
        public int opttypeid;
        public long? opttime;
        public long? optmd5;
    }

    public class AoAbsResponse
    {
        public int aostatus;
        public List<AbsResItem> absresitems;
    }

    public class AbsResItem
    {
        public int opttypeid;
        public int status;//是否被修改
        public int hasproblem;//有问题就是1，没有问题是0
        public long? optmd5;
        public long? opttime;
        /// <summary>
        /// data holds the item's values, and compData holds a list of rows, both as string maps.
        /// </summary>
        public Dictionary<string, string> data;
        public List<Dictionary<string, string>> compData;
    }

    /// <summary>
    /// Detail request for one opttypeid, carrying the same opttime and optmd5 pair as AbsReqItem
    /// and AbsResItem.
    /// </summary>
    public class AoDetailRequest
    {
        public int opttypeid;
        public string level;
        public long? opttime;
        public long? optmd5;
        public Dictionary<string, string> condition;
    }

    public class AoDetailResponse
    {
        public int aostatus;
        public int? totalnum;
        public long? optmd5;
        public Dictionary<string, string> commData;
        public List<DetailResItem> detailresitems;
    }

    public class DetailResItem
    {
        public Dictionary<string, string> data;
    }

    /// <summary>
    /// Package request keyed by reqid, command and a list of package ids; the response lists
    /// AoPackageItem entries, each with a pkgid, a newoptnum count and a data map.
    /// </summary>
    public class AoPackageRequest
    {
        public string reqid;
        public string command;
        public List<int> pkgids;
        public Dictionary<string, string> condition;
    }

    public class AoPackageResponse
    {
        public int aostatus;
        public string reqid;
        public List<AoPackageItem> aoPackageItems;
    }

    public class AoPackageItem
    {
        public int pkgid;
        public int newoptnum;
        public Dictionary<string, string> data;
    }
}
