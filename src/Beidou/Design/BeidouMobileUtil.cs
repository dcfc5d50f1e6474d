/*
 * Turns Beidou campaign, ad group and creative settings into the text and UI choices the editor
 * shows. Device types are mapped to and from localized strings. The per-object text methods feed
 * multi-selection methods, which merge differing values into the multi-selected marker.
 * IsDeviceAllColumnNeeded reads the quick editor's current parent. GetUIMode asks the mobile
 * whitelist service on each call and then checks the creatives it is given.
 */
using GarveRel.Beidou.Entity;
using GarveRel.SEMObjectManagement;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;
using System;
using System.Linq;
using System.Collections.Generic;

namespace GarveRel.Beidou.Design
{
	/// <summary>
	/// 北斗 移动白名单工具类
	/// </summary>
	public class BeidouMobileUtil
	{
        /// <summary>
        /// Lower and upper limits of the mobile price ratio, exposed as public constants for
        /// callers.
        /// </summary>
        public const double Min_MobilePriceRatio = 0.1;
        public const double Max_MobilePriceRatio = 1.0;
        /// <summary>
        /// 切换推广类型提示信息
        /// </summary>
        public static string SwitchDeviceTip = "推广类型从“所有功能”调整为“仅移动”时，系统会根据设置自动进行以下处理：\n\n1.若推广组的行为设置了“到访过特定网页”和“点击过搜索推广”，将调整为“不使用”。\n2.若投放网络为“自选”且展现类型仅“贴片”，将调整为“固定+悬浮+贴片”。";
        /// <summary>
        /// Same processing steps as SwitchDeviceTip, without its opening clause about switching
        /// from all features to mobile only.
        /// </summary>
        public static string SwitchDeviceTipForCopy = "系统会根据设置自动进行以下处理：\n\n1.若推广组的行为设置了“到访过特定网页”和“点击过搜索推广”，将调整为“不使用”。\n2.若投放网络为“自选”且展现类型仅“贴片”，将调整为“固定+悬浮+贴片”。";
        /// <summary>
        /// 是否是白名单用户
        /// </summary>
        /// <returns></returns>
        public static bool IsMobileWhiteList()
        {
            // Nothing is cached here, so each call goes to the whitelist service singleton again.
            return BeidouMobileWhiteListService.Instance.IsMobileList();
        }

        #region 设备类型

        /// <summary>
        /// 获取推广设备类型文本
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static string GetCampaignDevice(DeviceType type)
        {
            // Any value other than OnlyM, including values added to the enum later, falls back to
            // the All text.
            switch (type)
            {
                case DeviceType.All:
                    return SR.Campaign_Type_All;
                case DeviceType.OnlyM:
                    return SR.Campaign_Type_OnlyM;
                default:
                    return SR.Campaign_Type_All;
            }
        }
        /// <summary>
        /// 获取推广设备类型文本
        /// </summary>
        /// <returns></returns>
        public static DeviceType GetCampaignDevice(string type)
        {
            // Only an exact match with the OnlyM text gives OnlyM; null, empty or any other string
            // gives All. Text produced by the other overload therefore maps back to the same
            // value.
            if (!string.IsNullOrEmpty(type) && type.Equals(SR.Campaign_Type_OnlyM))
            {
                return DeviceType.OnlyM;
            }
            return DeviceType.All;
        }

        /// <summary>
        /// 获取推广设备文本
        /// </summary>
        /// <param name="selectObj"></param>
        /// <returns></returns>
        public static string GetCampaignDeviceText(SelectedObject selectObj)
        {
            if (selectObj == null || selectObj.SEMObjects ==null || selectObj.SEMObjects.Count == 0)
            {
                return null;
            }
            // Each selected object is treated as a BeidouCampaign, and GetMutiDisplayText merges
            // their device texts into one display value.
            string display = BeidouObjectUtils.GetMutiDisplayText(selectObj.SEMObjects
                                                                  .Select(x => GetCampaignDevice((x as BeidouCampaign).Device)).ToArray());
            //如果为"——"，则主界面和表格默认为空；点击后如果可设置，多行时显示为""，单行时显示UI界面默认值
            if (display.Equals(SR.Editor_MultiSelected_Value))
            {
                return null;
            }
            return display;
        }

        //移动出价比
        public static string GetCampaignMobilePriceRatio(SEMObjectBase obj)
        {
            var camp = obj as BeidouCampaign;
            if (camp == null)
            {
                return string.Empty;
            }
            // A mobile-only campaign has no mobile ratio, so it shows "-"; a ratio of -1 is shown
            // the same way. A ratio of 0 shows as empty, and any other value, such as 0.5, is
            // formatted by GetPrice.
            if (camp.Device == DeviceType.OnlyM || camp.MobilePriceRatio == -1)
            {
                return "-";
            }
            if (camp.MobilePriceRatio == 0)
            {
                return string.Empty;
            }
            return BeidouObjectUtils.GetPrice(camp.MobilePriceRatio);
        }

        //推广的移动出价比列显示文本
        public static string GetCampaignMobilePriceRatio(SelectedObject selectObj)
        {
            if (selectObj == null || selectObj.SEMObjects == null || selectObj.SEMObjects.Count == 0)
            {
                return string.Empty;
            }
            // The first object's text is the reference. As soon as a later object differs, the
            // marker is returned; for example, "-" and "0.5" give the multi-selected marker. A
            // single object returns its own text.
            string display = GetCampaignMobilePriceRatio(selectObj.SEMObjects[0]);
            for (int i = 1; i < selectObj.SEMObjects.Count; i++)
            {
                string text = GetCampaignMobilePriceRatio(selectObj.SEMObjects[i]);
                if (!text.Equals(display))
                {
                    return SR.Editor_MultiSelected_Value;
                }
            }
            return display;
        }

        //移动设备选项显示文本
        public static string GetCampaignMobileDevice(SEMObjectBase obj)
        {
            var camp = obj as BeidouCampaign;
            if (camp == null)
            {
                return string.Empty;
            }
            // The mobile device option applies only to campaigns that are not All-device, so those
            // show "-". The rest show All or Custom, depending on MobileDevice.
            if (camp.Device == DeviceType.All)
            {
                return "-";
            }
            if (camp.MobileDevice == MobileDevices.All)
            {
                return SR.All;
            }
            return SR.Custom;
        }

        /// <summary>
        /// 推广组的定向层级为只推移动
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static bool CanSelectOnlyPatch(SEMObjectBase obj)
        {
            var adgroup = obj as BeidouAdGroup;
            if (adgroup == null)
            {
                return false;
            }
            // Gives false for non-ad-groups, and for ad groups whose campaign is mobile-only with
            // the All target range; every other ad group gives true.
            return !(adgroup.CampDevice == DeviceType.OnlyM && adgroup.TargetRangeType == AdgroupTargetRangeType.All);
        }

        //移动设备选项值是否一致
        public static bool IsEqualMobileDevice(List<SEMObjectBase> objs)
        {
            if (objs == null || objs.Count == 0)
            {
                return false;
            }
            // The first entry must be a campaign whose device is not All, or the result is false
            // at once. Each later campaign is compared with it.
            var firstCamp = objs[0] as BeidouCampaign;
            if (firstCamp == null || firstCamp.Device == DeviceType.All)
            {
                return false;
            }
            for (int i = 1; i < objs.Count; i++)
            {
                var camp = objs[i] as BeidouCampaign;
                if (camp == null || firstCamp.Device == DeviceType.All)
                {
                    continue;
                }
                // Both the MobileDevice choice and the MobileOS list must match. The OS lists are
                // compared ignoring order, so [iOS, Android] equals [Android, iOS]. Null entries
                // are skipped, and a one-item list that passes the first check returns true.
                if (camp.MobileDevice != firstCamp.MobileDevice)
                {
                    return false;
                }
                if (!ObjectListUtility.CompareArrayWithOutOrder(camp.MobileOS, firstCamp.MobileOS))
                {
                    return false;
                }
            }
            return true;
        }
        #endregion 设备类型

        #region 设备类型支持所有 改UI
        /// <summary>
        /// 是否需要增加所有设备类型支持
        /// </summary>
        /// <returns></returns>
        public static bool IsDeviceAllColumnNeeded()
        {
            var currentview = QuickEditorSourceObject.Instance.CurrentViewMode;
            var semobject = QuickEditorSourceObject.Instance.CurrentParent;
            if (semobject == null)
            {
                return false;
            }
            List<SEMObjectBase> listBOther = new List<SEMObjectBase>();

            // At account level every campaign of the current account is checked. Otherwise only
            // the campaign above the current parent is checked.
            if (semobject.ObjectDetailType == SEMObjectDetailType.BeidouAccount)
            {
                var semobjectManager = GarveRel.SEMObjectManagement.SEMObjectManagementManager.Manager;
                var account = semobjectManager.CurrentAccount;
                listBOther.AddRange(semobjectManager.GetChildObjects(account, SEMObjectDetailType.BeidouCampaign, null));
            }
            else
            {
                //暂时只支持这一种根据子对象进行推广设备支持的取值
                var parentcamp = semobject.GetParentByParentType(SEMObjectType.Campaign);
                if (parentcamp != null)
                {
                    listBOther.Add(parentcamp);
                }
            }

            // The column is needed when at least one collected campaign uses DeviceType.All. An
            // empty collection gives false.
            if (listBOther.Count > 0)
            {
                //唯一支持所有设备类型是推广且为所有设备
                var campaignDevices = from cam in listBOther
                                      select (cam as BeidouCampaign).Device;
                if (campaignDevices != null)
                {
                    return campaignDevices.Any((d) => d == DeviceType.All);
                }
                return false;
            }
            return false;
        }
        #endregion

        public static UIMode GetUIMode(IEnumerable<SEMObjectBase> semObjs)
        {
            // Without the whitelist the mode is Common. With it, the default is DeviceAll.
            UIMode result = UIMode.Common;
            if (IsMobileWhiteList())//移动白名单开通
            {
                result = UIMode.DeviceAll;
                if (semObjs != null && semObjs.Count() > 0)
                {
                    SEMObjectBase testObj = semObjs.First();
                    // Only the first object's type is checked, so a list that starts with an image
                    // or word ad is expected to hold only BeidouCreative objects for the Cast
                    // below.
                    if (testObj.ObjectType == SEMObjectType.ImageAd || testObj.ObjectType == SEMObjectType.WordAd)
                    {
                        bool isHasAll = semObjs.Cast<BeidouCreative>().Any(ad => ad.CampDevice == DeviceType.All);
                        // When none of the creatives belongs to an All-device campaign, for
                        // example all of them are mobile-only, the mode narrows to DeviceM.
                        if (!isHasAll)
                        {
                            result = UIMode.DeviceM;
                        }
                    }

                }
            }
            else
            {
                result = UIMode.Common;
            }
            return result;
        }
	}
}
