/*
 * Backs up Beidou campaigns, with their ad groups, targeting lists and creatives, into a zip
 * archive and rebuilds them from one. Export walks the chosen campaigns and writes each object to
 * desc.txt as a tag line followed by a one-line record from GetObjectSaveString. That same call
 * queues each creative's local image in imgFileDirs, and desc.txt plus the queued images are then
 * zipped. Import extracts an archive into a scratch folder and parses desc.txt through
 * GetTypeByTag and GetObjectFromString. It then groups each record under its campaign or ad group,
 * copies images in through GetImageURI and hands the campaigns to CreateCampaignTree.
 */
using GarveRel.Beidou.Design;
using GarveRel.Beidou.Entity;
using GarveRel.PhoenixManagementObjects.Design;
using GarveRel.SEMObjectManagement;
using GarveRel.SEMObjects;
using GarveRel.Shared;
using GarveRel.Shared.ProgressTask;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Threading;
using GarveRel.LocationManagement;
using GarveRel.Beidou.Manager;
using GarveRel.Beidou.Interest;

namespace GarveRel.Search.AdManagement.Beidou
{
    /// <summary>
    /// One shared instance holds the scratch folder paths and the image queue that export fills and
    /// then drains. The constructor is private, so Manager is the only way to reach it.
    /// </summary>
    public class BeidouBackupManagement
    {
        /// <summary>
        /// Created on the first read of Manager and reused after that, so every caller shares the
        /// same paths and the same imgFileDirs.
        /// </summary>
        private static BeidouBackupManagement manager;
        public static BeidouBackupManagement Manager
        {
            get
            {
                // The first caller builds the instance, so the scratch paths are computed from
                // LocationInstance.PathTemp at that moment.
                if (manager == null)
                {
                    manager = new BeidouBackupManagement();
                }
                return manager;
            }
        }
        

        /// <summary>
        /// The field separator for every record. A '!' inside a value is written as
        /// EscapedSpitCharacter (EscapeSpit) and read back as '!' (GetObjectFromString), so the
        /// field counts checked on import still match.
        /// </summary>
        private char SpitCharacter = '!';
        /// <summary>
        /// Replaces '!' inside exported text. Import turns every occurrence of this character back
        /// into '!' unconditionally, so text that already contains it comes back changed.
        /// </summary>
        private char EscapedSpitCharacter = '\u0001';

        /// <summary>
        /// Tag lines in desc.txt. Each record is preceded by one of these, and import keeps the
        /// last tag seen to pick the parser for the records after it. GetObjectFromString also
        /// refuses to parse any line equal to a tag. The vt tag covers both people and excluded
        /// people, which are told apart by their last field.
        /// </summary>
        public string CampaignTag = "campaign";
        public string AdgroupTag = "adgroup";
        public string ExcludeSiteTag = "excludeSite";
        public string SiteTag = "site";
        public string TradeTag = "trade";
        public string QtTag = "qt";
        public string ExcludeQtTag = "excludeQt";
        public string RtTag = "rt";
        public string VtTag = "vt";
        public string ExcludeIntrstTag = "excludeIntrst";
        public string IntrstTag = "intrst";
        public string WordAdTag = "wordAd";
        public string ImageAdTag = "imageAd";

        /// <summary>
        /// Folder names under LocationInstance.PathTemp. The first holds desc.txt while exporting,
        /// and the second receives an archive's entries while importing; DirectoryPreProcess
        /// empties each one at the start of its run.
        /// </summary>
        private string BeidouBackupTemp = "BeidouBackupTemp";
        private string BeidouBackupExtract = "BeidouBackupExtract";
        /// <summary>
        /// Name of the record file inside every archive. Import opens it at the root of the
        /// extraction folder right after extraction, so an archive without it throws at that open.
        /// </summary>
        private string BackupDescFileName = "desc.txt";

        private string BeidouBackupTempPath = string.Empty;
        private string BeidouBackupExtractPath = string.Empty;
        /// <summary>
        /// Separator written between mobile OS IDs by GetMobileOSStr. GetMobileOS splits on
        /// ELEM_SPLITOR instead, so the two must stay the same character.
        /// </summary>
        private string elemSplit = "_";

        /// <summary>
        /// Images to put into the archive, filled as a side effect of GetObjectSaveString for
        /// creatives. The key is the entry path inside the zip, and the value is the file's path
        /// under LocationInstance.PathBeidouImage. Export clears it first and reads it only after
        /// all records are written, so serializing a creative outside Export leaves entries behind
        /// until the next export clears them.
        /// </summary>
        private Dictionary<string, string> imgFileDirs = new Dictionary<string, string>();

        private BeidouBackupManagement()
        {
            // Both paths are fixed here once, so a later change of LocationInstance.PathTemp does
            // not reach the shared instance.
            BeidouBackupTempPath = System.IO.Path.Combine(LocationInstance.PathTemp, BeidouBackupTemp);
            BeidouBackupExtractPath = System.IO.Path.Combine(LocationInstance.PathTemp, BeidouBackupExtract);
        }

        /// <summary>
        /// Turns one desc.txt record into an object of the given type, or returns null. Null means
        /// one of three things: the line is a tag, the type has no parser (for example Unknown from
        /// GetTypeByTag), or the field count does not match what that parser expects. Import takes
        /// every null as the new current tag. Malformed values inside a parser (numbers, bools,
        /// XML) throw instead of returning null.
        /// </summary>
        public SEMObjectBase GetObjectFromString(string str, SEMObjectDetailType type)
        {
            // Checked first, so a tag is never split into fields, whatever type is current.
            if (str == CampaignTag || str == AdgroupTag || str == ExcludeSiteTag || str == SiteTag || str == TradeTag || str == QtTag
                || str == RtTag || str == VtTag || str == ExcludeIntrstTag || str == IntrstTag || str == WordAdTag || str == ImageAdTag || str == ExcludeQtTag)
            {
                return null;
            }
            // Stays null for any type without a case in the switch below.
            SEMObjectBase result = null;
            // Fields are split on '!', then each value gets back the '!' that export escaped.
            string[] targets = str.Split(SpitCharacter).Select(x => x.Replace(EscapedSpitCharacter, SpitCharacter)).ToArray();

            // The type comes from the last tag seen, not from the record itself; each parser
            // checks the field count before reading by position.
            switch (type)
            {
                case SEMObjectDetailType.BeidouCampaign:
                    result = ProcessCampaign(targets);
                    break;
                case SEMObjectDetailType.BeidouAdGroup:
                    result = ProcessAdgroup(targets);
                    break;
                case SEMObjectDetailType.BeidouExcludeSite:
                    result = ProcessExcludeSite(targets);
                    break;
                case SEMObjectDetailType.BeidouSiteAdd:
                    result = ProcessSite(targets);
                    break;
                case SEMObjectDetailType.BeidouTrade:
                    result = ProcessTrade(targets);
                    break;
                case SEMObjectDetailType.BeidouQTWord:
                    result = ProcessQt(targets);
                    break;
                case SEMObjectDetailType.BeidouExcludeWord:
                    result = ProcessExcludeQt(targets);
                    break;
                case SEMObjectDetailType.BeidouRTRelation:
                    result = ProcessRt(targets);
                    break;
                case SEMObjectDetailType.BEIDOU_VT:
                    result = ProcessVt(targets);
                    break;
                case SEMObjectDetailType.BeidouExcludeInterest:
                    result = ProcessExcludeIntrst(targets);
                    break;
                case SEMObjectDetailType.BeidouInterest:
                    result = ProcessIntrst(targets);
                    break;
                case SEMObjectDetailType.BeidouWordAd:
                    result = ProcessWordAd(targets);
                    break;
                case SEMObjectDetailType.BeidouImageAd:
                    result = ProcessImageAd(targets);
                    break;
            }
            return result;
        }
        /// <summary>
        /// One field, the URL, matching the single escaped field that GetObjectSaveString writes
        /// for an excluded site.
        /// </summary>
        private BeidouExcludeSite ProcessExcludeSite(string[] strArr)
        {
            if (strArr.Length != 1)
            {
                return null;
            }
            return new BeidouExcludeSite() { URL = strArr[0] };
        }
        /// <summary>
        /// Two fields: URL and price. A null Price is appended as nothing, so an empty price field
        /// reads back as null. Any other value is parsed with the current culture, the same culture
        /// StringBuilder used to write it.
        /// </summary>
        private BeidouSite ProcessSite(string[] strArr)
        {
            if (strArr.Length != 2)
            {
                return null;
            }
            BeidouSite beidouSite = new BeidouSite();
            beidouSite.URL = strArr[0];
            if (string.IsNullOrEmpty(strArr[1]))
            {
                beidouSite.Price = null;
            }
            else
            {
                beidouSite.Price = double.Parse(strArr[1]);
            }
            return beidouSite;
        }
        /// <summary>
        /// Two fields: trade ID and price. PriceChanged is set only when a price was stored; a
        /// trade saved without a price keeps the flag's default.
        /// </summary>
        private BeidouTrade ProcessTrade(string[] strArr)
        {
            if(strArr.Length != 2)
            {
                return null;
            }
            BeidouTrade beidouTrade = new BeidouTrade();
            beidouTrade.TradeID = long.Parse(strArr[0]);
            if(string.IsNullOrEmpty(strArr[1]))
            {
                beidouTrade.Price = null;
            }else
            {
                beidouTrade.Price = double.Parse(strArr[1]);
                beidouTrade.PriceChanged = true;
            }
            return beidouTrade;
        }
        /// <summary>
        /// Two fields: word and match model number.
        /// </summary>
        private BeidouQTWord ProcessQt(string[] strArr)
        {
            if (strArr.Length != 2)
            {
                return null;
            }
            BeidouQTWord beidouQTWord = new BeidouQTWord();
            beidouQTWord.Name = strArr[0];
            // A stored EXACT comes back as MODIFIED, and any other number is cast straight to
            // MatchingModel. For example, the value of EXACT yields MODIFIED, while the value of
            // MODIFIED stays MODIFIED.
            beidouQTWord.MatchModel = (int.Parse(strArr[1]) == (int)MatchingModel.EXACT ? MatchingModel.MODIFIED : (MatchingModel)int.Parse(strArr[1]));
            return beidouQTWord;
        }
        private BeidouExcludeWord ProcessExcludeQt(string[] strArr)
        {
            if (strArr.Length != 1)
            {
                return null;
            }
            BeidouExcludeWord beidouExcludeWord = new BeidouExcludeWord();
            beidouExcludeWord.Name = strArr[0];
            return beidouExcludeWord;
        }
        /// <summary>
        /// Five fields, in the order export writes them: relation type, plan ID, unit ID, plan
        /// name, unit name.
        /// </summary>
        private BeidouRTRelation ProcessRt(string[] strArr)
        {
            if(strArr.Length != 5)
            {
                return null;
            }
            BeidouRTRelation beidouRTRelation = new BeidouRTRelation();
            beidouRTRelation.RelationType = int.Parse(strArr[0]);
            beidouRTRelation.FcPlanID = long.Parse(strArr[1]);
            // A null FcUnitID was appended as an empty field, so empty means null here; any other
            // value must parse as a long.
            if(string.IsNullOrEmpty(strArr[2]))
            {
                beidouRTRelation.FcUnitID = null;
            }else
            {
                beidouRTRelation.FcUnitID = long.Parse(strArr[2]);
            }
            beidouRTRelation.FcPlanName = strArr[3];
            beidouRTRelation.FcUnitName = strArr[4];
            return beidouRTRelation;
        }
        /// <summary>
        /// Five fields; the last one chooses the type. A 0 builds BeidouPeople, a 1 builds
        /// BeidouExcludePeople, and anything else (including a non-number) returns null, which
        /// Import then treats as a tag. Both branches read ID, name, alive days and cookie count
        /// the same way, with an empty field meaning null.
        /// </summary>
        private SEMObjectBase ProcessVt(string[] strArr)
        {
            if(strArr.Length != 5)
            {
                return null;
            }
            int result = -1;
            // Example: "12!abc!30!!0" has five fields ending in 0, so it builds BeidouPeople with
            // PeopleID 12, Name "abc", AliveDays 30 and CookieNum null.
            if (int.TryParse(strArr[4], out result) && result == 0)
            {
                BeidouPeople beidouPeople = new BeidouPeople();
                beidouPeople.PeopleID = long.Parse(strArr[0]);
                beidouPeople.Name = strArr[1];
                if (string.IsNullOrEmpty(strArr[2]))
                {
                    beidouPeople.AliveDays = null;
                }
                else
                {
                    beidouPeople.AliveDays = int.Parse(strArr[2]);
                }
                if (string.IsNullOrEmpty(strArr[3]))
                {
                    beidouPeople.CookieNum = null;
                }
                else
                {
                    beidouPeople.CookieNum = long.Parse(strArr[3]);
                }
                return beidouPeople;
            }else if (int.TryParse(strArr[4], out result) && result == 1)
            {
                BeidouExcludePeople beidouPeople = new BeidouExcludePeople();
                beidouPeople.PeopleID = long.Parse(strArr[0]);
                beidouPeople.Name = strArr[1];
                if (string.IsNullOrEmpty(strArr[2]))
                {
                    beidouPeople.AliveDays = null;
                }
                else
                {
                    beidouPeople.AliveDays = int.Parse(strArr[2]);
                }
                if (string.IsNullOrEmpty(strArr[3]))
                {
                    beidouPeople.CookieNum = null;
                }
                else
                {
                    beidouPeople.CookieNum = long.Parse(strArr[3]);
                }
                return beidouPeople;
            }else
            {
                return null;
            }
        }
        /// <summary>
        /// Three fields: ID, name and interest type number. This is the same layout as
        /// ProcessIntrst, so only the current tag decides which of the two types is built.
        /// </summary>
        private BeidouExcludeInterest ProcessExcludeIntrst(string[] strArr)
        {
            if(strArr.Length != 3)
            {
                return null;
            }
            BeidouExcludeInterest ExIntrst = new BeidouExcludeInterest();
            ExIntrst.InterestID = long.Parse(strArr[0]);
            ExIntrst.Name = strArr[1];
            ExIntrst.InterestType = (BeidouInterestType)int.Parse(strArr[2]);
            return ExIntrst;
        }
        /// <summary>
        /// Three fields, as written by the BeidouInterest export branch. The interest type number
        /// is cast to BeidouInterestType without a range check.
        /// </summary>
        private BeidouInterest ProcessIntrst(string[] strArr)
        {
            if (strArr.Length != 3)
            {
                return null;
            }
            BeidouInterest Intrst = new BeidouInterest();
            Intrst.InterestID = long.Parse(strArr[0]);
            Intrst.Name = strArr[1];
            Intrst.InterestType = (BeidouInterestType)int.Parse(strArr[2]);
            return Intrst;
        }
        /// <summary>
        /// Accepts 11 or 13 fields. Export writes 13: type, description 1, description 2, link,
        /// online image URL, image file name, pause, show URL, title, ad group ID, campaign ID,
        /// mobile link, mobile show URL. Index 6, the pause flag, is not read.
        /// </summary>
        private BeidouWordCreative ProcessWordAd(string[] strArr)
        {
            if (strArr.Length != 11 && strArr.Length != 13)
            {
                return null;
            }
            BeidouWordCreative beidouWordCreative = new BeidouWordCreative();
            beidouWordCreative.AdType = (BeidouCreativeType)int.Parse(strArr[0]);
            beidouWordCreative.Description1 = strArr[1];
            beidouWordCreative.Description2 = strArr[2];
            beidouWordCreative.LinkUrl = strArr[3];
            beidouWordCreative.ImageOnlineURL = strArr[4];
            // An empty file name means no local image (export leaves it empty when an online URL
            // exists), and the empty value is kept as it is.
            if(string.IsNullOrEmpty(strArr[5]))
            {
                beidouWordCreative.ImageURI = strArr[5];
            }else
            {
                // Rebuilds the path campaign ID, ad group ID, file name, which Import then passes
                // to GetImageURI. Example: fields 10 = "7", 9 = "42", 5 = "a.png" give 7\42\a.png
                // on Windows.
                beidouWordCreative.ImageURI = System.IO.Path.Combine(System.IO.Path.Combine(strArr[10],strArr[9]),strArr[5]);
            }
            beidouWordCreative.ShowUrl = strArr[7];
            beidouWordCreative.Title = strArr[8];
            // Restored creatives are marked as having a complete image, with Status 0, whatever
            // they had when saved.
            beidouWordCreative.ImageStatus = BeidouCreativeImageStatus.COMPLETE;
            beidouWordCreative.Status = 0;
            // Mobile URLs are restored only for white-listed accounts and only from 13-field
            // records. Otherwise they keep their defaults, even though export always writes them.
            if(_isWhiteAcc)
            {
                if(strArr.Length > 11)
                {
                    beidouWordCreative.MobileLinkUrl = strArr[11];
                    beidouWordCreative.MobileShowUrl = strArr[12];
                }
            }
            return beidouWordCreative;
        }
        /// <summary>
        /// Accepts 11, 13 or 14 fields. Export writes 14: type, online image URL, image file name,
        /// link, show URL, width, height, pause, title, ad group ID, campaign ID, mobile link,
        /// mobile show URL, URL parameter. Width and height must parse as integers, and index 7,
        /// the pause flag, is not read.
        /// </summary>
        private BeidouImageCreative ProcessImageAd(string[] strArr)
        {
            if (strArr.Length != 11 && strArr.Length != 13 && strArr.Length != 14)
            {
                return null;
            }
            BeidouImageCreative beidouImageCreative = new BeidouImageCreative();
            beidouImageCreative.AdType = (BeidouCreativeType)int.Parse(strArr[0]);
            beidouImageCreative.ImageOnlineURL = strArr[1];
            // Same rule as for word ads: an empty file name stays empty; otherwise the path is
            // built from campaign ID, ad group ID and file name, taken from fields 10, 9 and 2.
            if(string.IsNullOrEmpty(strArr[2]))
            {
                beidouImageCreative.ImageURI = strArr[2];
            }else
            {
                beidouImageCreative.ImageURI = System.IO.Path.Combine(System.IO.Path.Combine(strArr[10], strArr[9]), strArr[2]);
            }
            beidouImageCreative.LinkUrl = strArr[3];
            beidouImageCreative.ShowUrl = strArr[4];
            beidouImageCreative.Width = int.Parse(strArr[5]);
            beidouImageCreative.Height = int.Parse(strArr[6]);
            beidouImageCreative.Title = strArr[8];
            beidouImageCreative.ImageStatus = BeidouCreativeImageStatus.COMPLETE;
            beidouImageCreative.Status = 0;

            if (_isWhiteAcc)
            {
                if (strArr.Length > 11)
                {
                    beidouImageCreative.MobileLinkUrl = strArr[11];
                    beidouImageCreative.MobileShowUrl = strArr[12];
                }
            }
            // The URL parameter is read from 14-field records whether or not the account is
            // white-listed.
            if (strArr.Length > 13)
            {
                beidouImageCreative.UrlParameter = strArr[13];
            }
            return beidouImageCreative;
        }
        /// <summary>
        /// Exactly 14 fields, in export order: price, pause, name, campaign ID, display type,
        /// excluded IPs as XML, regions as XML, target type, range type, alive days, query alive
        /// days, excluded gender, query type, interest type. Empty price and day fields become
        /// null.
        /// </summary>
        private BeidouAdGroup ProcessAdgroup(string[] strArr)
        {
            if(strArr.Length != 14)
            {
                return null;
            }
            BeidouAdGroup beidouAdGroup = new BeidouAdGroup();
            if(string.IsNullOrEmpty(strArr[0]))
            {
                beidouAdGroup.Price = null;
            }else
            {
                beidouAdGroup.Price = double.Parse(strArr[0]);
            }
            beidouAdGroup.Pause = bool.Parse(strArr[1]);
            beidouAdGroup.Name = strArr[2];
            beidouAdGroup.ParentID = long.Parse(strArr[3]);
            beidouAdGroup.DisplayType = (AdgroupDisplayTypes)((short)int.Parse(strArr[4]));
            string[] excludeIps = XmlEncodingUtility.GetStringArray(strArr[5]);
            // The list is skipped when it is null, empty, or when its first entry is the text
            // "null". Otherwise every entry becomes an excluded IP whose Parent is this ad group.
            if(excludeIps != null && excludeIps.Length > 0 && excludeIps[0] != "null")
            {
                foreach(string ip in excludeIps)
                {
                    BeidouExcludeIp _ip = BeidouObjectUtils.CreateExIp(ip);
                    _ip.Parent = beidouAdGroup;
                    beidouAdGroup.AdGroupExcludeIp.Add(_ip);
                }
            }
            // Regions come back from the XML that export wrote with single quotes removed; an
            // empty field goes to the XML reader as is.
            beidouAdGroup.RegionTarget = XmlEncodingUtility.GetObjectFromXml<int[]>(strArr[6]);
            beidouAdGroup.AdGroupTargetType = (AdgroupTargetInfoType)int.Parse(strArr[7]);
            beidouAdGroup.TargetRangeType = (AdgroupTargetRangeType)int.Parse(strArr[8]);
            if(string.IsNullOrEmpty(strArr[9]))
            {
                beidouAdGroup.AliveDays = null;
            }else
            {
                beidouAdGroup.AliveDays = int.Parse(strArr[9]);
            }
            if (string.IsNullOrEmpty(strArr[10]))
            {
                beidouAdGroup.QTAliveDays = null;
            }
            else
            {
                beidouAdGroup.QTAliveDays = int.Parse(strArr[10]);
            }
            beidouAdGroup.ExcludeGenderType = (AdgroupExcludeGenderTypes)((short)int.Parse(strArr[11]));
            beidouAdGroup.AdGroupQueryType = int.Parse(strArr[12]);
            beidouAdGroup.AdGroupInterestType = (AdgroupInterestInfoType)int.Parse(strArr[13]);
            

            // Change flags derived from the restored settings. Range counts as changed unless it
            // is Custom, target unless None, and interest unless INVALID, while the VT and RT
            // flags follow Visiting and Retargeting. Example: target type Visiting sets
            // ChangedTarget and VTChanged and leaves RTChanged false.
            beidouAdGroup.ChangedRange = !(beidouAdGroup.TargetRangeType == AdgroupTargetRangeType.Custom);
            beidouAdGroup.ChangedTarget = !(beidouAdGroup.AdGroupTargetType == AdgroupTargetInfoType.None);
            beidouAdGroup.InterestTypeChanged = beidouAdGroup.AdGroupInterestType != AdgroupInterestInfoType.INVALID;
            beidouAdGroup.VTChanged = beidouAdGroup.AdGroupTargetType == AdgroupTargetInfoType.Visiting;
            beidouAdGroup.RTChanged = beidouAdGroup.AdGroupTargetType == AdgroupTargetInfoType.Retargeting;
            return beidouAdGroup;
        }
        /// <summary>
        /// Accepts 7 or 11 fields. Export writes 11: name, budget, pause, schedule XML, -1, start
        /// ticks, end ticks, device, mobile price ratio, mobile devices, mobile OS list. Fields are
        /// located through CampColumIndex, so its values must match that write order.
        /// </summary>
        private BeidouCampaign ProcessCampaign(string[] strArr)
        {
            if(strArr.Length != 7 && strArr.Length != 11)
            {
                return null;
            }
            BeidouCampaign beidouCampaign = new BeidouCampaign();
            beidouCampaign.Name = strArr[(int)CampColumIndex.CAMP_NAME].ToString();
            beidouCampaign.Budget = double.Parse(strArr[(int)CampColumIndex.BUDGET]);
            beidouCampaign.Pause = bool.Parse(strArr[(int)CampColumIndex.PAUSE]);
            beidouCampaign.Schedule = XmlEncodingUtility.GetObjectFromXml<GarveRel.Beidou.OnlineService.Proxy.ScheduleType[]>(strArr[(int)CampColumIndex.SCHEDULE]);
            beidouCampaign.ParentID = long.Parse(strArr[(int)CampColumIndex.PARENT_ID]);
            // Mobile fields are read only from 11-field records. Device, mobile devices and OS are
            // read only for white-listed accounts, while the price ratio is read for all accounts.
            if (strArr.Length > 7)
            {
                if (_isWhiteAcc)
                {
                    beidouCampaign.Device = (DeviceType)int.Parse(strArr[(int)CampColumIndex.CAMP_DEVICE]);
                    beidouCampaign.MobileDevice = (MobileDevices)((short)int.Parse(strArr[(int)CampColumIndex.MOBILE_DEVICE]));
                    beidouCampaign.MobileOS = this.GetMobileOS(strArr[(int)CampColumIndex.MOBILE_OS]);
                }
                beidouCampaign.MobilePriceRatio = double.Parse(strArr[(int)CampColumIndex.MOBILE_PRICE_RATIO]);
                
            }
            // Stored start and end ticks are not read: a restored campaign starts at the moment of
            // import and has no end.
            beidouCampaign.StartTime = DateTime.Now;
            beidouCampaign.EndTime = null;
            return beidouCampaign;
        }


        /// <summary>
        /// A text value as written into a record: each '!' becomes EscapedSpitCharacter.
        /// </summary>
        private string EscapeSpit(string value)
        {
            // Null stays null, so StringBuilder.Append adds nothing and the field is empty.
            // Example: "a!b" becomes a, U+0001, b, which is one field instead of two.
            return value == null ? null : value.Replace(SpitCharacter, EscapedSpitCharacter);
        }

        /// <summary>
        /// Builds the one-line record for a supported object, or returns null for any other type.
        /// The field order in each branch must match the matching Process method, because import
        /// reads by position. Null references and null nullable values append nothing and so give
        /// empty fields, which import reads back as null.
        /// </summary>
        public string GetObjectSaveString(SEMObjectBase obj)
        {
            string Result = null;
            StringBuilder _sb = new StringBuilder();
            if (obj is BeidouCampaign)
            {
                BeidouCampaign _campaign = obj as BeidouCampaign;
                // Field 4 is always -1. The start and end ticks that follow are written but not
                // read on import, and the schedule XML loses its single quotes.
                _sb.Append(EscapeSpit(_campaign.Name)).Append(SpitCharacter)
                    .Append(_campaign.Budget).Append(SpitCharacter)
                    .Append(_campaign.Pause).Append(SpitCharacter)
                    .Append(_campaign.Schedule == null ? null : XmlEncodingUtility.GetDBXml(_campaign.Schedule).Replace("'", "")).Append(SpitCharacter)
                    .Append((int)-1).Append(SpitCharacter)
                    .Append(!_campaign.StartTime.HasValue ? null : _campaign.StartTime.Value.Ticks.ToString()).Append(SpitCharacter)
                    .Append(!_campaign.EndTime.HasValue ? null : _campaign.EndTime.Value.Ticks.ToString()).Append(SpitCharacter)
                    .Append((int)_campaign.Device).Append(SpitCharacter)
                    .Append(_campaign.RealMobilePriceRatio).Append(SpitCharacter)
                    .Append((int)_campaign.MobileDevice).Append(SpitCharacter)
                    .Append(GetMobileOSStr(_campaign.MobileOS));
                // Environment.NewLine is removed because import reads desc.txt one line per
                // record; a line break left inside a value would split the record in two.
                Result = _sb.ToString().Replace(Environment.NewLine, "");
            }
            else if (obj is BeidouAdGroup)
            {
                BeidouAdGroup _adgroup = obj as BeidouAdGroup;
                // These branches write "!" as a literal; it is the same character as
                // SpitCharacter, so both forms must change together. The excluded IPs are written
                // as XML of their names.
                _sb.Append(_adgroup.Price).Append("!")
                    .Append(_adgroup.Pause).Append("!")
                    .Append(EscapeSpit(_adgroup.Name)).Append("!")
                    .Append(_adgroup.ParentID).Append("!")
                    .Append((int)_adgroup.DisplayType).Append("!")
                    .Append(XmlEncodingUtility.GetDBXml(_adgroup.AdGroupExcludeIp.Select(x => x.Name).ToArray()).Replace("'", "")).Append("!")
                    .Append(_adgroup.RegionTarget == null ? null : XmlEncodingUtility.GetDBXml(_adgroup.RegionTarget).Replace("'", "")).Append("!")
                    .Append((int)_adgroup.AdGroupTargetType).Append("!")
                    .Append((int)_adgroup.TargetRangeType).Append("!")
                    .Append(_adgroup.AliveDays).Append("!")
                    .Append(_adgroup.QTAliveDays).Append("!")
                    .Append((int)_adgroup.ExcludeGenderType).Append("!")
                    .Append(_adgroup.AdGroupQueryType).Append("!")
                    .Append((int)_adgroup.AdGroupInterestType);
                Result = _sb.ToString().Replace(Environment.NewLine, "");
            }
            else if(obj is BeidouExcludeSite)
            {
                BeidouExcludeSite _excludeSite = obj as BeidouExcludeSite;
                // One escaped field, read back by ProcessExcludeSite.
                _sb.Append(EscapeSpit(_excludeSite.URL));
                Result = _sb.ToString().Replace(Environment.NewLine, "");
            }
            else if(obj is BeidouSite)
            {
                BeidouSite _beidouSite = obj as BeidouSite;
                // The URL is escaped, and a null price leaves the second field empty.
                _sb.Append(EscapeSpit(_beidouSite.URL)).Append("!").Append(_beidouSite.Price);
                Result = _sb.ToString().Replace(Environment.NewLine, "");
            }
            else if(obj is BeidouTrade)
            {
                BeidouTrade _beidouTrade = obj as BeidouTrade;
                // The trade ID is numeric and written unescaped; a null price leaves the second
                // field empty.
                _sb.Append(_beidouTrade.TradeID).Append("!").Append(_beidouTrade.Price);
                Result = _sb.ToString().Replace(Environment.NewLine, "");
            }else if(obj is BeidouQTWord)
            {
                BeidouQTWord _beidouQTWord = obj as BeidouQTWord;
                // The match model is written as its number, and ProcessQt turns a stored EXACT
                // into MODIFIED.
                _sb.Append(EscapeSpit(_beidouQTWord.Name)).Append("!").Append((int)_beidouQTWord.MatchModel);
                Result = _sb.ToString().Replace(Environment.NewLine, "");
            }else if(obj is BeidouExcludeWord)
            {
                BeidouExcludeWord _beidouExcludeQT = obj as BeidouExcludeWord;
                _sb.Append(EscapeSpit(_beidouExcludeQT.Name));
                Result = _sb.ToString().Replace(Environment.NewLine, "");
            }else if(obj is BeidouRTRelation)
            {
                BeidouRTRelation _beidouRt = obj as BeidouRTRelation;
                // IDs are written unescaped, and a null FcUnitID leaves the third field empty.
                _sb.Append(_beidouRt.RelationType).Append("!")
                    .Append(_beidouRt.FcPlanID).Append("!")
                    .Append(_beidouRt.FcUnitID).Append("!")
                    .Append(EscapeSpit(_beidouRt.FcPlanName)).Append("!")
                    .Append(EscapeSpit(_beidouRt.FcUnitName));
                Result = _sb.ToString().Replace(Environment.NewLine, "");
            }else if(obj is BeidouPeople)
            {
                BeidouPeople _beidouVt = obj as BeidouPeople;
                // The trailing 0 marks normal people, and the exclude branch below writes 1. Both
                // are saved under VtTag, and ProcessVt uses this flag to choose the type.
                _sb.Append(_beidouVt.PeopleID).Append("!")
                    .Append(EscapeSpit(_beidouVt.Name)).Append("!")
                    .Append(_beidouVt.AliveDays).Append("!")
                    .Append(_beidouVt.CookieNum).Append("!")
                    .Append(0);
                Result = _sb.ToString().Replace(Environment.NewLine, "");
            }else if(obj is BeidouExcludePeople)
            {
                BeidouExcludePeople _beidouVt = obj as BeidouExcludePeople;
                _sb.Append(_beidouVt.PeopleID).Append("!")
                    .Append(EscapeSpit(_beidouVt.Name)).Append("!")
                    .Append(_beidouVt.AliveDays).Append("!")
                    .Append(_beidouVt.CookieNum).Append("!")
                    .Append(1);
                Result = _sb.ToString().Replace(Environment.NewLine, "");
            }else if(obj is BeidouExcludeInterest)
            {
                BeidouExcludeInterest _beidouExcludeIntrst = obj as BeidouExcludeInterest;
                // Interest and excluded interest share one layout, and the tag written before each
                // record by Export tells them apart.
                _sb.Append(_beidouExcludeIntrst.InterestID).Append("!")
                    .Append(EscapeSpit(_beidouExcludeIntrst.Name)).Append("!")
                    .Append((int)_beidouExcludeIntrst.InterestType);
                Result = _sb.ToString().Replace(Environment.NewLine, "");
            }else if(obj is BeidouInterest)
            {
                BeidouInterest _beidouIntrst = obj as BeidouInterest;
                _sb.Append(_beidouIntrst.InterestID).Append("!")
                    .Append(EscapeSpit(_beidouIntrst.Name)).Append("!")
                    .Append((int)_beidouIntrst.InterestType);
                Result = _sb.ToString().Replace(Environment.NewLine, "");
            }else if(obj is BeidouWordCreative)
            {
                BeidouWordCreative _beidouWordAd = obj as BeidouWordCreative;
                _sb.Append((int)_beidouWordAd.AdType).Append(SpitCharacter)
                    .Append(EscapeSpit(_beidouWordAd.Description1)).Append(SpitCharacter)
                    .Append(EscapeSpit(_beidouWordAd.Description2)).Append(SpitCharacter)
                    .Append(EscapeSpit(_beidouWordAd.LinkUrl)).Append(SpitCharacter)
                    .Append(EscapeSpit(_beidouWordAd.ImageOnlineURL)).Append(SpitCharacter);
                // The local file name is written only when there is no online URL and a local path
                // exists; otherwise the field stays empty and no image is queued. Example: with
                // ImageOnlineURL set and ImageURI "x\a.png", the field is empty and nothing is
                // added to imgFileDirs.
                if (!string.IsNullOrEmpty(_beidouWordAd.ImageOnlineURL) || string.IsNullOrEmpty(_beidouWordAd.ImageURI))
                    _sb.Append("").Append(SpitCharacter);
                else
                {
                    _sb.Append(EscapeSpit(Path.GetFileName(_beidouWordAd.ImageURI))).Append(SpitCharacter);
                    // Queued under the path the import rebuilds from this record (campaign ID, ad
                    // group ID, file name), so images of the same name in other ad groups stay apart.
                    // The same image used by several ads of one ad group is queued once.
                    imgFileDirs[Path.Combine(Path.Combine(_beidouWordAd.Parent.ParentID.ToString(), _beidouWordAd.ParentID.ToString()), Path.GetFileName(_beidouWordAd.ImageURI))] = Path.Combine(LocationInstance.PathBeidouImage, _beidouWordAd.ImageURI);
                }
                // Pause sits at index 6 and is skipped on import. ParentID (the ad group) and
                // Parent.ParentID (the campaign) fill indexes 9 and 10, which import uses to
                // rebuild the image path. Parent must be set, or this chain throws.
                _sb.Append(_beidouWordAd.Pause).Append(SpitCharacter)
                    .Append(EscapeSpit(_beidouWordAd.ShowUrl)).Append(SpitCharacter)
                    .Append(EscapeSpit(_beidouWordAd.Title)).Append(SpitCharacter)
                    .Append(_beidouWordAd.ParentID).Append(SpitCharacter)
                    .Append(_beidouWordAd.Parent.ParentID).Append(SpitCharacter)
                    .Append(EscapeSpit(_beidouWordAd.MobileLinkUrl)).Append(SpitCharacter)
                    .Append(EscapeSpit(_beidouWordAd.MobileShowUrl));
                Result = _sb.ToString().Replace(Environment.NewLine, "");
            }else if(obj is BeidouImageCreative)
            {
                BeidouImageCreative _beidouImageAd = obj as BeidouImageCreative;
                _sb.Append((int)_beidouImageAd.AdType).Append(SpitCharacter)
                    .Append(EscapeSpit(_beidouImageAd.ImageOnlineURL)).Append(SpitCharacter);
                // Same image rule as for word ads: the file name is filled in, and the image
                // queued, only when there is no online URL and a local path exists.
                if (!string.IsNullOrEmpty(_beidouImageAd.ImageOnlineURL) || string.IsNullOrEmpty(_beidouImageAd.ImageURI))
                    _sb.Append("").Append(SpitCharacter);
                else
                {
                    _sb.Append(EscapeSpit(Path.GetFileName(_beidouImageAd.ImageURI))).Append(SpitCharacter);
                    imgFileDirs[Path.Combine(Path.Combine(_beidouImageAd.Parent.ParentID.ToString(), _beidouImageAd.ParentID.ToString()), Path.GetFileName(_beidouImageAd.ImageURI))] = Path.Combine(LocationInstance.PathBeidouImage, _beidouImageAd.ImageURI);
                }
                // Pause sits at index 7, which import skips. UrlParameter is the 14th field, read
                // back only from 14-field records.
                _sb.Append(EscapeSpit(_beidouImageAd.LinkUrl)).Append(SpitCharacter)
                    .Append(EscapeSpit(_beidouImageAd.ShowUrl)).Append(SpitCharacter)
                    .Append(_beidouImageAd.Width).Append(SpitCharacter)
                    .Append(_beidouImageAd.Height).Append(SpitCharacter)
                    .Append(_beidouImageAd.Pause).Append(SpitCharacter)
                    .Append(EscapeSpit(_beidouImageAd.Title)).Append(SpitCharacter)
                    .Append(_beidouImageAd.ParentID).Append(SpitCharacter)
                    .Append(_beidouImageAd.Parent.ParentID).Append(SpitCharacter)
                    .Append(EscapeSpit(_beidouImageAd.MobileLinkUrl)).Append(SpitCharacter)
                    .Append(EscapeSpit(_beidouImageAd.MobileShowUrl)).Append(SpitCharacter)
                    .Append(EscapeSpit(_beidouImageAd.UrlParameter));
                Result = _sb.ToString().Replace(Environment.NewLine, "");
            }
            // Null for any object type without a branch above; Export would then write an empty
            // line after the tag.
            return Result;
        }


        

        /// <summary>
        /// Asks for a .bwb file and restores its campaigns as new objects in the current account.
        /// Returns null when the dialog is cancelled and false when an exception reaches the catch.
        /// Otherwise it returns res, which is true only when the lambda reached its end; it stays
        /// null after a cancel or for a backup with no campaign.
        /// </summary>
        public bool? Import()
        {
            bool? res = null;
            var camps = new List<SEMObjectBase>();
            // Maps each parent object (campaign or ad group) to its children in file order.
            // Attaching is deferred until every record has been read.
            var insertQueue = new Dictionary<SEMObjectBase, List<SEMObjectBase>>();
            using (OpenFileDialog fileDlg = new OpenFileDialog())
            {
                fileDlg.Filter = " bwb files(*.bwb)|*.bwb";
                fileDlg.Title = "导入副本";
                if (fileDlg.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        TaskRunner.TaskRunnerInstance.RunAction2(() =>
                        {
                            TaskRunner.TaskRunnerInstance.BeginAllProgressTasks();
                            TaskRunner.TaskRunnerInstance.BeginNewLevelProgressTask();

                            TaskRunner.TaskRunnerInstance.EndProgressTask(TaskRunner.TaskRunnerInstance.AddProgressTask(0.1));
                            // Empties the extraction folder first, so files from an earlier import
                            // cannot be picked up by GetImageURI.
                            this.DirectoryPreProcess(false);
                            ProgressTask progress_Decompress;
                            string filePath_Extrac = string.Empty;
                            ZipStorer zipStorer = ZipStorer.Open(fileDlg.FileName, FileAccess.Read);
                            List<ZipStorer.ZipFileEntry> entries = zipStorer.ReadCentralDir();
                            // Extraction shares 0.2 of the progress bar evenly across entries.
                            // With no entries the share is infinite, but the loop never runs, so
                            // it is never used.
                            double progress_div = 0.2 / entries.Count;
                            foreach (ZipStorer.ZipFileEntry entry in entries)
                            {
                                progress_Decompress = TaskRunner.TaskRunnerInstance.AddProgressTask(progress_div);
                                // Each entry lands under its own relative path in the extraction
                                // folder (images under campaign ID\ad group ID\file name). An entry
                                // whose path would leave that folder is skipped.
                                filePath_Extrac = Path.Combine(BeidouBackupExtractPath, entry.FilenameInZip);
                                if (IsWithinFolder(filePath_Extrac, BeidouBackupExtractPath))
                                    zipStorer.ExtractFile(entry, filePath_Extrac);
                                TaskRunner.TaskRunnerInstance.EndProgressTask(progress_Decompress);
                            }
                            // The archive is closed before desc.txt is read from the extracted
                            // files.
                            zipStorer.Close();

                            // Opening throws when the archive had no desc.txt at its root.
                            using (StreamReader sr = new StreamReader(Path.Combine(BeidouBackupExtractPath, BackupDescFileName)))
                            {
                                string line = null;
                                // Until the first tag, records are read as campaigns; a file that
                                // starts with a tag sets the type from that tag instead.
                                string currType = CampaignTag;
                                SEMObjectDetailType realType;
                                SEMObjectBase Parent = null;
                                Stack<SEMObjectBase> Parents = new Stack<SEMObjectBase>();
                                ProgressTask progress;
                                progress = TaskRunner.TaskRunnerInstance.AddProgressTask(0.1);
                                while ((line = sr.ReadLine()) != null)
                                {
                                    // Each line is first tried as a record of the current type,
                                    // and a null result makes the line the current tag. Example:
                                    // "campaign", record, "adgroup", record, "wordAd", record:
                                    // each tag yields null and switches the type, and each record
                                    // yields an object.
                                    realType = this.GetTypeByTag(currType);
                                    var Object = this.GetObjectFromString(line, realType);
                                    if (Object != null)
                                    {
                                        // The stack holds the open campaign and ad group. Popping
                                        // compares SEMObjectDetailType values: entries whose value
                                        // is not below the new record's are removed, and the top
                                        // that remains becomes Parent. With campaign below ad
                                        // group, and ad group below the other types, a campaign
                                        // record clears the stack and is pushed, an ad group finds
                                        // its campaign, and other records find their ad group.
                                        if (Parents.Count == 0)
                                        {
                                            Parents.Push(Object);
                                        }
                                        else
                                        {
                                            while (Parents.Count > 0 && Parents.Peek().ObjectDetailType >= realType)
                                            {
                                                Parents.Pop();
                                            }
                                            if (Parents.Count > 0)
                                            {
                                                Parent = Parents.Peek();
                                            }
                                            else
                                            {
                                                Parents.Push(Object);
                                            }
                                        }
                                        // Campaigns are not queued; they are collected for
                                        // CreateCampaignTree, and their ad groups reach them
                                        // through insertQueue.
                                        if (realType == SEMObjectDetailType.BeidouCampaign)
                                        {
                                            camps.Add(Object);
                                        }
                                        else
                                        {
                                            // Each distinct parent gets one list, created the
                                            // first time one of its children is read.
                                            if (!insertQueue.ContainsKey(Parent))
                                            {
                                                var PList = new List<SEMObjectBase>();
                                                insertQueue.Add(Parent, PList);
                                            }
                                            insertQueue[Parent].Add(Object);
                                            // Only ad groups are pushed after being queued, so the
                                            // records after them find that ad group as parent
                                            // until the next ad group or campaign pops it.
                                            if (realType == SEMObjectDetailType.BeidouAdGroup)
                                            {
                                                Parents.Push(Object);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        currType = line;
                                    }
                                }
                                sr.Close();
                                TaskRunner.TaskRunnerInstance.EndProgressTask(progress);

                                // An archive without any campaign record leaves res null and
                                // attaches nothing.
                                if (camps.Count <= 0)
                                {
                                    return;
                                }
                                // Static lists used to link restored trades and interests to their
                                // reference entries by ID.
                                var StaticTradeList = BeidouTradeEngine.Instance.StaticTradeList;
                                // Attaching shares 0.2 of the bar across parents; an empty queue
                                // gives 0.
                                double _divide = insertQueue.Count > 0 ? 0.2 / insertQueue.Count : 0;
                                foreach (var Pair in insertQueue)
                                {
                                    progress = TaskRunner.TaskRunnerInstance.AddProgressTask(_divide);
                                    var children = Pair.Value;
                                    if (children != null && children.Count > 0)
                                    {
                                        foreach (var child in children)
                                        {
                                            // Each child gets its parent object here. The switch
                                            // uses the object's own ObjectDetailType rather than
                                            // the tag, so an excluded-people record read under the
                                            // vt tag goes to whichever case its own type names.
                                            child.Parent = Pair.Key;
                                            var childType = child.ObjectDetailType;
                                            switch (childType)
                                            {
                                                // Ad groups go into the campaign's Children. Word
                                                // ads go into the ad group's Children, while image
                                                // ads go into ImageCreatives.
                                                case SEMObjectDetailType.BeidouAdGroup:
                                                    Pair.Key.Children.Add(child);
                                                    break;
                                                // The stored campaign\ad group\file path is replaced
                                                // by the path that GetImageURI copied the image to,
                                                // relative to PathBeidouImage. It becomes null when
                                                // the file is missing or cannot be copied.
                                                case SEMObjectDetailType.BeidouWordAd:
                                                    (child as BeidouCreative).ImageURI = GetImageURI(Pair.Key, (child as BeidouCreative).ImageURI, 0);
                                                    Pair.Key.Children.Add(child);
                                                    break;
                                                case SEMObjectDetailType.BeidouImageAd:
                                                    (child as BeidouCreative).ImageURI = GetImageURI(Pair.Key, (child as BeidouCreative).ImageURI, 0);
                                                    ((BeidouAdGroup)Pair.Key).ImageCreatives.Add(child as BeidouImageCreative);
                                                    break;
                                                // Interests are linked to the static interest with
                                                // the same ID. An ID that is not found leaves
                                                // Interest unset, but the entry is still added.
                                                case SEMObjectDetailType.BeidouInterest:
                                                    var _IntrstBak = child as BeidouInterest;
                                                    BeidouStaticInterest _Intrst = null;
                                                    if (BeidouInterestEngine.Instance.StaticInterestDict.TryGetValue(_IntrstBak.InterestID, out _Intrst))
                                                    {
                                                        _IntrstBak.Interest = _Intrst;
                                                    }
                                                    ((BeidouAdGroup)Pair.Key).AdgroupInterest.Add(child as BeidouInterest);
                                                    break;
                                                case SEMObjectDetailType.BeidouExcludeInterest:
                                                    var _ExclIntrstBak = child as BeidouExcludeInterest;
                                                    BeidouStaticInterest _ExclIntrst = null;
                                                    if (BeidouInterestEngine.Instance.StaticInterestDict.TryGetValue(_ExclIntrstBak.InterestID, out _ExclIntrst))
                                                    {
                                                        _ExclIntrstBak.Interest = _ExclIntrst;
                                                    }
                                                    ((BeidouAdGroup)Pair.Key).AdgroupExcludeInterest.Add(child as BeidouExcludeInterest);
                                                    break;
                                                // SingleOrDefault gives null when no static trade
                                                // has the ID and throws when more than one has it.
                                                case SEMObjectDetailType.BeidouTrade:
                                                    ((BeidouAdGroup)Pair.Key).AdgroupTrade.Add(child as BeidouTrade);
                                                    var _trade = child as BeidouTrade;
                                                    _trade.Trade = StaticTradeList.Where(x => x.ID == (child as BeidouTrade).TradeID).SingleOrDefault();
                                                    break;
                                                case SEMObjectDetailType.BeidouSiteAdd:
                                                    ((BeidouAdGroup)Pair.Key).AdgroupSite.Add(child as BeidouSite);
                                                    break;
                                                case SEMObjectDetailType.BeidouExcludeSite:
                                                    ((BeidouAdGroup)Pair.Key).AdgroupExcludeSite.Add(child as BeidouExcludeSite);
                                                    break;
                                                case SEMObjectDetailType.BeidouQTWord:
                                                    ((BeidouAdGroup)Pair.Key).AdGroupQTTarget.Add(child as BeidouQTWord);
                                                    break;
                                                case SEMObjectDetailType.BeidouExcludeWord:
                                                    ((BeidouAdGroup)Pair.Key).AdGroupExWordTarget.Add(child as BeidouExcludeWord);
                                                    break;
                                                case SEMObjectDetailType.BeidouRTRelation:
                                                    ((BeidouAdGroup)Pair.Key).AdGroupRT.Add(child as BeidouRTRelation);
                                                    break;
                                                case SEMObjectDetailType.BEIDOU_VT:
                                                    ((BeidouAdGroup)Pair.Key).AdGroupPeople.Add(child as BeidouPeople);
                                                    break;
                                                case SEMObjectDetailType.BeidouExcludePeople:
                                                    ((BeidouAdGroup)Pair.Key).AdgroupExcludePeople.Add(child as BeidouExcludePeople);
                                                    break;
                                            }
                                        }
                                    }
                                    // A cancel during attaching returns before CreateCampaignTree,
                                    // so nothing has been created at that point.
                                    if (TaskRunner.TaskRunnerInstance.IsCancelPending)
                                    {
                                        return;
                                    }
                                    TaskRunner.TaskRunnerInstance.EndProgressTask(progress);
                                }
                                progress = TaskRunner.TaskRunnerInstance.AddProgressTask(0.3);
                                if (TaskRunner.TaskRunnerInstance.IsCancelPending)
                                {
                                    return;
                                }
                                // Creates the restored campaigns with everything attached above. A
                                // cancel seen right after this deletes the just-created campaigns
                                // again.
                                SEMObjectManagementManager.Manager.CreateCampaignTree(camps);
                                if (TaskRunner.TaskRunnerInstance.IsCancelPending)
                                {
                                    SEMObjectManagementManager.Manager.DeleteObjects(camps);
                                    return;
                                }
                                TaskRunner.TaskRunnerInstance.EndProgressTask(progress);
                                // res becomes true only here, after creation and with no cancel
                                // pending.
                                res = true;
                                TaskRunner.TaskRunnerInstance.EndNewLevelProgressTask();
                                TaskRunner.TaskRunnerInstance.EndAllProgressTasks();
                            }

                        }, true, true, "正在导入副本", 0, true);
                        return res;
                    }
                    catch (Exception ex)
                    {
                        // Only the stack trace is logged, and the caller gets false.
                        LogUtil.Error(ex.StackTrace);
                        return false;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Writes the campaigns and ad groups from source to a .bwb zip chosen by the user,
        /// including local images of creatives when isIncludeImg is set. Returns null when the
        /// dialog is cancelled and false when an exception reaches the catch. Otherwise it returns
        /// res, which is true only when every step finished without a cancel.
        /// </summary>
        public bool? Export(ExportSource source, bool isIncludeImg)
        {
            bool? res = null;
            // The default file name is the account name, a fixed label and the current time as
            // yyyyMMddHHmmss.
            string filename = SEMObjectManagementManager.Manager.CurrentAccount.Name + "_网盟物料备份_" + DateTime.Now.ToString("yyyyMMddHHmmss");
            using (SaveFileDialog savedlg = new SaveFileDialog())
            {
                // Cleared on every call, even when the dialog is then cancelled, so images queued
                // by earlier serializations are dropped.
                imgFileDirs.Clear();
                savedlg.Filter = " bwb files(*.bwb)|*.bwb";
                savedlg.FileName = filename;
                savedlg.Title = "导出副本";
                if (savedlg.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        // The temp folder is recreated before desc.txt is opened in it.
                        this.DirectoryPreProcess(true);
                        var descFileName = System.IO.Path.Combine(BeidouBackupTempPath, BackupDescFileName);
                        // Opened outside the lambda and closed near its end. Every write below is
                        // a pair of a tag followed by the record for that type.
                        StreamWriter myStream = new StreamWriter(descFileName);
                        BeidouAdGroup adgroup = null;
                        TaskRunner.TaskRunnerInstance.RunAction2(() =>
                        {
                            TaskRunner.TaskRunnerInstance.BeginAllProgressTasks();
                            TaskRunner.TaskRunnerInstance.BeginNewLevelProgressTask();

                            TaskRunner.TaskRunnerInstance.EndProgressTask(TaskRunner.TaskRunnerInstance.AddProgressTask(0.1));
                            var progress = TaskRunner.TaskRunnerInstance.AddProgressTask(0.1);
                            // Order for each campaign: the campaign record, then each ad group's
                            // record followed by its child lists. Import depends on this order,
                            // because it attaches children to the last ad group read.
                            foreach (var campaign in source.GetCampaigns<SEMCampaignBase>())
                            {

                                myStream.WriteLine(CampaignTag);
                                myStream.WriteLine(this.GetObjectSaveString(campaign));
                                if (TaskRunner.TaskRunnerInstance.IsCancelPending)
                                {
                                    return;
                                }
                                foreach (var ad in source.GetAdGroups<SEMAdGroupBase>(campaign))
                                {
                                    myStream.WriteLine(AdgroupTag);
                                    myStream.WriteLine(this.GetObjectSaveString(ad));
                                    // The source must yield BeidouAdGroup objects; the as-cast
                                    // gives null for anything else, and the next member access
                                    // throws.
                                    adgroup = (ad as BeidouAdGroup);
                                    // Image ads are written only when images were requested.
                                    if (isIncludeImg)
                                    {
                                        foreach (var imgAd in adgroup.ImageCreatives)
                                        {
                                            myStream.WriteLine(ImageAdTag);
                                            myStream.WriteLine(this.GetObjectSaveString(imgAd));
                                        }
                                    }
                                    // Word ads are written only when the display type includes the
                                    // Text flag, so a display type without that bit writes none.
                                    if ((adgroup.DisplayType & AdgroupDisplayTypes.Text) == AdgroupDisplayTypes.Text)
                                    {
                                        foreach (var wordAd in adgroup.Children)
                                        {
                                            myStream.WriteLine(WordAdTag);
                                            myStream.WriteLine(this.GetObjectSaveString(wordAd));
                                        }
                                    }
                                    // Only the list that matches the target type is written, for
                                    // example query targets for Query; the other target lists are
                                    // left out even if they are filled.
                                    switch (adgroup.AdGroupTargetType)
                                    {
                                        case AdgroupTargetInfoType.Query:
                                            foreach (var qTarget in adgroup.AdGroupQTTarget)
                                            {
                                                myStream.WriteLine(QtTag);
                                                myStream.WriteLine(this.GetObjectSaveString(qTarget));
                                            }
                                            break;
                                        case AdgroupTargetInfoType.Retargeting:
                                            foreach (var rtTarget in adgroup.AdGroupRT)
                                            {
                                                myStream.WriteLine(RtTag);
                                                myStream.WriteLine(this.GetObjectSaveString(rtTarget));
                                            }
                                            break;
                                        case AdgroupTargetInfoType.Visiting:
                                            foreach (var PeopleTarget in adgroup.AdGroupPeople)
                                            {
                                                myStream.WriteLine(VtTag);
                                                myStream.WriteLine(this.GetObjectSaveString(PeopleTarget));
                                            }
                                            break;
                                    }
                                    // Excluded people are written for every target type and share
                                    // VtTag; their record ends in 1, so ProcessVt builds the
                                    // exclude type.
                                    foreach (var ExPeopleTarget in adgroup.AdgroupExcludePeople)
                                    {
                                        myStream.WriteLine(VtTag);
                                        myStream.WriteLine(this.GetObjectSaveString(ExPeopleTarget));
                                    }
                                    // Sites and trades are written only for a Custom range. Sites
                                    // are skipped when the campaign device is OnlyM, and trades
                                    // are skipped for SLIDE display.
                                    if (adgroup.TargetRangeType == AdgroupTargetRangeType.Custom)
                                    {
                                        if (adgroup.CampDevice != DeviceType.OnlyM)
                                        {
                                            foreach (var site in adgroup.AdgroupSite)
                                            {
                                                myStream.WriteLine(SiteTag);
                                                myStream.WriteLine(this.GetObjectSaveString(site));
                                            }
                                        }
                                        if (adgroup.DisplayType != AdgroupDisplayTypes.SLIDE)
                                        {
                                            foreach (var trade in adgroup.AdgroupTrade)
                                            {
                                                myStream.WriteLine(TradeTag);
                                                myStream.WriteLine(this.GetObjectSaveString(trade));
                                            }
                                        }
                                    }
                                    foreach (var excludeSite in adgroup.AdgroupExcludeSite)
                                    {
                                        myStream.WriteLine(ExcludeSiteTag);
                                        myStream.WriteLine(this.GetObjectSaveString(excludeSite));
                                    }
                                    foreach (var excludeQT in adgroup.AdGroupExWordTarget)
                                    {
                                        myStream.WriteLine(ExcludeQtTag);
                                        myStream.WriteLine(this.GetObjectSaveString(excludeQT));
                                    }
                                    // Interests are written only when the interest type is All;
                                    // excluded interests are always written.
                                    if (adgroup.AdGroupInterestType == AdgroupInterestInfoType.All)
                                    {
                                        foreach (var Intrst in adgroup.AdgroupInterest)
                                        {
                                            myStream.WriteLine(IntrstTag);
                                            myStream.WriteLine(this.GetObjectSaveString(Intrst));
                                        }
                                    }
                                    foreach (var ExIntrst in adgroup.AdgroupExcludeInterest)
                                    {
                                        myStream.WriteLine(ExcludeIntrstTag);
                                        myStream.WriteLine(this.GetObjectSaveString(ExIntrst));
                                    }
                                    if (TaskRunner.TaskRunnerInstance.IsCancelPending)
                                    {
                                        return;
                                    }
                                }

                            }
                            TaskRunner.TaskRunnerInstance.EndProgressTask(progress);
                            // Flushed and closed before zipping, so every record is in the file
                            // that goes into the archive.
                            myStream.Flush();
                            myStream.Close();
                            ZipStorer zipstorer = ZipStorer.Create(savedlg.FileName, string.Empty);
                            // Entry names are written as UTF-8, so non-ASCII file names keep their
                            // characters.
                            zipstorer.EncodeUTF8 = true;
                            progress = TaskRunner.TaskRunnerInstance.AddProgressTask(0.1);
                            // This and each later cancel check close the zip and delete the partly
                            // written archive.
                            if (TaskRunner.TaskRunnerInstance.IsCancelPending)
                            {
                                zipstorer.Close();
                                if (File.Exists(savedlg.FileName))
                                {
                                    File.Delete(savedlg.FileName);
                                }
                                return;
                            }
                            // desc.txt is stored at the root of the archive under its bare name,
                            // where Import opens it.
                            zipstorer.AddFile(ZipStorer.Compression.Deflate, descFileName, Path.GetFileName(descFileName), string.Empty);
                            if (TaskRunner.TaskRunnerInstance.IsCancelPending)
                            {
                                zipstorer.Close();
                                if (File.Exists(savedlg.FileName))
                                {
                                    File.Delete(savedlg.FileName);
                                }
                                return;
                            }
                            TaskRunner.TaskRunnerInstance.EndProgressTask(progress);
                            // Images share 0.6 of the bar. With none queued the share is infinite,
                            // but the loop does not run.
                            var img_analyze_progress = 0.6 / imgFileDirs.Count;
                            foreach (var dr in imgFileDirs)
                            {
                                if (TaskRunner.TaskRunnerInstance.IsCancelPending)
                                {
                                    zipstorer.Close();
                                    if (File.Exists(savedlg.FileName))
                                    {
                                        File.Delete(savedlg.FileName);
                                    }
                                    return;
                                }
                                progress = TaskRunner.TaskRunnerInstance.AddProgressTask(img_analyze_progress);
                                if (File.Exists(dr.Value))
                                {
                                    // Images are stored under the relative path the import rebuilds
                                    // from their record, where GetImageURI looks for them after
                                    // extraction. Queued files that no longer exist are skipped.
                                    zipstorer.AddFile(ZipStorer.Compression.Deflate, dr.Value, dr.Key, string.Empty);
                                }
                                TaskRunner.TaskRunnerInstance.EndProgressTask(progress);
                            }
                            // Closing writes the archive's central directory; Import reads the
                            // entries back from it.
                            zipstorer.Close();
                            TaskRunner.TaskRunnerInstance.EndNewLevelProgressTask();
                            TaskRunner.TaskRunnerInstance.EndAllProgressTasks();
                            res = true;

                        }, false, true, "正在导出推广计划和推广组", 0, true, "导出副本");
                    }
                    catch (Exception ex)
                    {
                        LogUtil.Error(ex.StackTrace);
                        return false;
                    }
                    return res;
                }
            }
            return null;
        }

        /// <summary>
        /// Maps a tag line to the object type whose parser reads the records after it. Both people
        /// kinds map to BEIDOU_VT, and any other text gives Unknown, for which GetObjectFromString
        /// returns null.
        /// </summary>
        private SEMObjectDetailType GetTypeByTag(string tag)
        {
            if (tag == CampaignTag)
            {
                return SEMObjectDetailType.BeidouCampaign;
            }
            else if (tag == AdgroupTag)
            {
                return SEMObjectDetailType.BeidouAdGroup;
            }
            else if (tag == ExcludeSiteTag)
            {
                return SEMObjectDetailType.BeidouExcludeSite;
            }
            else if (tag == SiteTag)
            {
                return SEMObjectDetailType.BeidouSiteAdd;
            }
            else if (tag == TradeTag)
            {
                return SEMObjectDetailType.BeidouTrade;
            }
            else if (tag == QtTag)
            {
                return SEMObjectDetailType.BeidouQTWord;
            }
            else if (tag == ExcludeQtTag)
            {
                return SEMObjectDetailType.BeidouExcludeWord;
            }
            else if (tag == RtTag)
            {
                return SEMObjectDetailType.BeidouRTRelation;
            }
            else if (tag == VtTag)
            {
                return SEMObjectDetailType.BEIDOU_VT;
            }
            else if (tag == ExcludeIntrstTag)
            {
                return SEMObjectDetailType.BeidouExcludeInterest;
            }
            else if (tag == IntrstTag)
            {
                return SEMObjectDetailType.BeidouInterest;
            }
            else if (tag == ImageAdTag)
            {
                return SEMObjectDetailType.BeidouImageAd;
            }
            else if (tag == WordAdTag)
            {
                return SEMObjectDetailType.BeidouWordAd;
            }
            else
            {
                return SEMObjectDetailType.Unknown;
            }
        }
        /// <summary>
        /// Deletes and recreates the export temp folder (true) or the import extraction folder
        /// (false), with everything in it, so each run starts empty.
        /// </summary>
        private void DirectoryPreProcess(bool isExport)
        {
            if (isExport)
            {
                if (Directory.Exists(BeidouBackupTempPath))
                {
                    Directory.Delete(BeidouBackupTempPath, true);
                }
                Directory.CreateDirectory(BeidouBackupTempPath);
            }
            else
            {
                if (Directory.Exists(BeidouBackupExtractPath))
                {
                    Directory.Delete(BeidouBackupExtractPath, true);
                }
                Directory.CreateDirectory(BeidouBackupExtractPath);
            }

        }

        /// <summary>
        /// Copies on the calling thread, so the file exists when this returns. A missing source
        /// file is skipped silently.
        /// </summary>
        private void CopyImage(string orgPath, string destPath)
        {
            // File.Copy without overwrite throws when destPath already exists; GetImageURI picks a
            // free name first and catches what is still thrown.
            if (File.Exists(orgPath)) File.Copy(orgPath, destPath);
        }
        /// <summary>
        /// Copies an extracted image into the current account's image folder and returns its path
        /// relative to LocationInstance.PathBeidouImage. It returns null when the name is empty,
        /// the file is not found in the extraction folder, the target would leave the account
        /// folder, or the copy fails.
        /// </summary>
        private string GetImageURI(SEMObjectBase parent, string fileName, double progress)
        {
            if (string.IsNullOrEmpty(fileName))
            {
                return null;
            }

            // The folder part of the stored path is kept and placed under the account folder. The
            // file is looked up at the stored path in the extraction folder, and by its bare name
            // where it is not there (backups written before stored images flat by file name).
            string orgFileDir = Path.GetDirectoryName(fileName);
            string orgFile = Path.Combine(BeidouBackupExtractPath, fileName);
            fileName = Path.GetFileName(fileName);

            if (!File.Exists(orgFile))
                orgFile = Path.Combine(BeidouBackupExtractPath, fileName);
            if (!File.Exists(orgFile))
            {
                return null;
            }

            // The target keeps the stored folders under the account ID. Example: account 5 and
            // stored 7\42\a.png give 5\7\42 as the relative folder and
            // PathBeidouImage\5\7\42\a.png as the target.
            string targetFileDir = Path.Combine(SEMObjectManagementManager.Manager.CurrentAccount.ID.ToString(), orgFileDir);
            string orgFileCommonName = Path.GetFileNameWithoutExtension(orgFile);//fileName不包含路径的部分
            string extension = Path.GetExtension(orgFile);
            string fileDir = Path.Combine(LocationInstance.PathBeidouImage, targetFileDir);
            string accountImageDir = Path.Combine(LocationInstance.PathBeidouImage, SEMObjectManagementManager.Manager.CurrentAccount.ID.ToString());
            // A target that resolves outside PathBeidouImage\<account ID>, for example a stored
            // path starting with ..\.., yields null before any folder is created.
            if (!IsWithinFolder(fileDir, accountImageDir))
            {
                return null;
            }
            if (!Directory.Exists(fileDir))
                Directory.CreateDirectory(fileDir);
            string fullName = Path.Combine(fileDir, fileName);//fileName不包含路径的部分

            string res = null;
            // When the name is already taken, the next free number is appended. Example: a.png,
            // a_1.png and a_3.png exist; their base names a, a_1 and a_3 give numbers 1 and 3 ("a"
            // has no '_' and is skipped), so the copy becomes a_4.png.
            if (!string.IsNullOrEmpty(fullName) && File.Exists(fullName))
            {
                //fileName already existed
                var fileNames = Directory.GetFiles(fileDir, orgFileCommonName + "*").ToList();
                fileNames = fileNames.Select(each => Path.GetFileNameWithoutExtension(each)).ToList();
                int lastIndex = 0;
                int maxNum = 0;
                foreach (var name in fileNames)
                {
                    lastIndex = name.LastIndexOf('_');
                    // Names without '_', or ending in '_', carry no number. A suffix that is not
                    // an integer counts as -1 and never raises the maximum.
                    if (lastIndex == -1 || lastIndex == name.Length - 1) continue;
                    string numStr = name.Substring(lastIndex + 1, name.Length - lastIndex - 1);
                    try
                    {
                        lastIndex = Convert.ToInt32(numStr);
                    }
                    catch
                    {
                        lastIndex = -1;
                    }
                    if (lastIndex > maxNum) maxNum = lastIndex;
                }
                // With no numbered copies yet, maxNum is still 0 here, so the first clash gives
                // the suffix _1.
                maxNum = maxNum + 1;
                res = Path.Combine(targetFileDir, orgFileCommonName + "_" + maxNum + extension);
            }
            else if (string.IsNullOrEmpty(fullName))
            {
                return null;
            }
            else
            {
                // The name is free, so the file keeps its own name.
                res = Path.Combine(targetFileDir, Path.GetFileName(fullName));
            }

            // The copy goes under PathBeidouImage, the same base that export reads images from.
            string targetFile = Path.Combine(LocationInstance.PathBeidouImage, res);
            try
            {
                // The copy finishes before this returns, so the file exists when the path is
                // used. File.Copy does not overwrite, which is why the name clash is
                // resolved first.
                this.CopyImage(orgFile, targetFile);
                return res;
            }
            catch
            {
                // Any copy failure, such as a name taken between the check and the copy, gives
                // null, and the creative gets no image.
                return null;
            }

        }

        /// <summary>
        /// True when path is the folder itself or lies inside it, after both are resolved to full
        /// paths. The trailing separator added to each keeps a sibling with a longer name out: with
        /// folder C:\t\x, the path C:\t\x2\f becomes C:\t\x2\f\, which does not start with C:\t\x\.
        /// The comparison ignores case.
        /// </summary>
        private static bool IsWithinFolder(string path, string folder)
        {
            string fullFolder = Path.GetFullPath(folder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string fullPath = Path.GetFullPath(path).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            return fullPath.StartsWith(fullFolder, StringComparison.OrdinalIgnoreCase);
        }

        private const char ELEM_SPLITOR = '_';
        /// <summary>
        /// Read afresh on each use, so every parsed campaign and creative asks BeidouMobileUtil
        /// again. It decides whether mobile fields are restored, not whether they are exported.
        /// </summary>
        private bool _isWhiteAcc
        {
            get
            {
                return BeidouMobileUtil.IsMobileWhiteList();
            }
        }
        /// <summary>
        /// Joins OS IDs with '_' and no trailing separator, so {1, 3} gives "1_3". Null or empty
        /// input gives an empty string as the last campaign field.
        /// </summary>
        private string GetMobileOSStr(long[] mOS)
        {
            if (mOS == null || mOS.Length == 0)
            {
                return string.Empty;
            }
            StringBuilder builder = new StringBuilder();
            for (int i = 0; i < mOS.Length; i++)
            {
                builder.Append(mOS[i].ToString());
                if (i < mOS.Length - 1)
                {
                    builder.Append(elemSplit);
                }
            }
            return builder.ToString();
        }
        /// <summary>
        /// Reverse of GetMobileOSStr. Empty text gives null. Empty pieces are skipped, and pieces
        /// that fail to parse are logged as warnings and skipped, so "1__x_3" gives {1, 3}.
        /// </summary>
        private long[] GetMobileOS(string osStr)
        {
            if (string.IsNullOrEmpty(osStr))
            {
                return null;
            }
            string[] strs = osStr.Split(ELEM_SPLITOR);
            var list = new List<long>();
            foreach (var str in strs)
            {
                if (!string.IsNullOrEmpty(str))
                {
                    try
                    {
                        list.Add(long.Parse(str));
                    }
                    catch (System.Exception e)
                    {
                        LogUtil.Warn(e.StackTrace);
                    }
                }
            }
            return list.ToArray();
        }

    }
}
