/*
 * Copies Phoenix campaigns, ad groups, keywords, ads, sublink ads, folders and monitors into new
 * objects, so they can be pasted under a parent or turned into monitors. Each public ConvertTo
 * overload looks up a private converter by the source object's own detail type and passes it the
 * target parent and target type. Sources that are null, locally deleted or of an unregistered type
 * yield null. Campaign and folder converters hand their children to ConvertChildren, while ad
 * groups convert their keywords, ads and sublink ads back through ConvertTo, so nested objects
 * take the same dispatch path.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using GarveRel.PhoenixManagementObjects;
using GarveRel.PhoenixManagementObjects.MaterialStatus;
using GarveRel.SEMObjects;
namespace GarveRel.SEMObjectManagement
{
	internal sealed class PhoenixObjectConversionEngine : BaseObjectConversionEngine
	{
		private delegate SEMObjectBase SEMObjectConverter(SEMObjectBase from, SEMObjectBase toParent, SEMObjectDetailType targetType, bool includeChildren);
		/// <summary>
		/// Filled once in the constructor and keyed by the source's detail type, not the requested
		/// target type. A source type with no entry makes every single-object ConvertTo return
		/// null.
		/// </summary>
		private Dictionary<SEMObjectDetailType, PhoenixObjectConversionEngine.SEMObjectConverter> converters = new Dictionary<SEMObjectDetailType, PhoenixObjectConversionEngine.SEMObjectConverter>();
		public PhoenixObjectConversionEngine()
		{
			this.converters.Add(SEMObjectDetailType.PhoenixCampaign, new PhoenixObjectConversionEngine.SEMObjectConverter(this.FromPhoenixCampaign));
			this.converters.Add(SEMObjectDetailType.PhoenixAdGroup, new PhoenixObjectConversionEngine.SEMObjectConverter(this.FromPhoenixAdGroup));
			this.converters.Add(SEMObjectDetailType.PhoenixKeyword, new PhoenixObjectConversionEngine.SEMObjectConverter(this.FromPhoenixKeyword));
			this.converters.Add(SEMObjectDetailType.PhoenixAd, new PhoenixObjectConversionEngine.SEMObjectConverter(this.FromPhoenixAd));
			this.converters.Add(SEMObjectDetailType.PhoenixFolder, new PhoenixObjectConversionEngine.SEMObjectConverter(this.FromPhoenixFolder));
			this.converters.Add(SEMObjectDetailType.PhoenixMonitor, new PhoenixObjectConversionEngine.SEMObjectConverter(this.FromPhoenixMonitor));
			this.converters.Add(SEMObjectDetailType.PhoenixSublinkAd, new PhoenixObjectConversionEngine.SEMObjectConverter(this.FromPhoenixSublinkAd));
		}
		public override IEnumerable<SEMObjectBase> ConvertTo(IEnumerable<SEMObjectBase> from, SEMObjectBase toParent, SEMObjectDetailType targetType, bool includeChildren)
		{
			List<SEMObjectBase> results = new List<SEMObjectBase>();
			List<SEMObjectBase> sources;
			// A batch is treated as monitors only when its first element is a PhoenixMonitor, and
			// then every element is cast to PhoenixMonitor. A mixed batch would fail that cast.
			if (from != null && from.Count<SEMObjectBase>() > 0 && from.First<SEMObjectBase>().ObjectDetailType == SEMObjectDetailType.PhoenixMonitor)
			{
				sources = new List<SEMObjectBase>();
				foreach (IGrouping<long, SEMObjectBase> group in from.GroupBy((SEMObjectBase x) =>
				{
					return ((PhoenixMonitor)x).MaterialId;
				}))
				{
					// LINQ GroupBy keeps first-occurrence order, so monitors with MaterialIds 5,
					// 5, 7 produce two sources: the first 5 and the 7.
					sources.Add(group.First<SEMObjectBase>());
				}
			}
			else
			{
				sources = new List<SEMObjectBase>(from);
			}
			foreach (SEMObjectBase source in sources)
			{
				SEMObjectBase converted = this.ConvertTo(source, toParent, targetType, includeChildren);
				// Converters return null for skipped items, such as deleted sources, duplicate
				// monitors or monitors with no object, and those are left out of the result.
				if (converted != null)
				{
					results.Add(converted);
				}
			}
			return results;
		}
		public override SEMObjectBase ConvertTo(SEMObjectBase from, bool includeChildren)
		{
			SEMObjectBase result = null;
			// Locally deleted objects are never copied, whichever overload is used.
			if (from != null && from.LocalStatus != SEMObjectStatus.Deleted)
			{
				PhoenixObjectConversionEngine.SEMObjectConverter converter;
				if (this.converters.TryGetValue(from.ObjectDetailType, out converter))
				{
					// With no explicit target, the source's own detail type is the target, so
					// keyword and monitor sources are copied as their own type rather than turned
					// into monitors.
					result = converter(from, null, from.ObjectDetailType, includeChildren);
				}
			}
			return result;
		}
		public override SEMObjectBase ConvertTo(SEMObjectBase from, SEMObjectDetailType targetType, bool includeChildren)
		{
			SEMObjectBase result = null;
			if (from != null && from.LocalStatus != SEMObjectStatus.Deleted)
			{
				PhoenixObjectConversionEngine.SEMObjectConverter converter;
				if (this.converters.TryGetValue(from.ObjectDetailType, out converter))
				{
					result = converter(from, null, targetType, includeChildren);
				}
			}
			return result;
		}
		public override SEMObjectBase ConvertTo(SEMObjectBase from, SEMObjectBase toParent, SEMObjectDetailType targetType, bool includeChildren)
		{
			SEMObjectBase result = null;
			if (from != null && from.LocalStatus != SEMObjectStatus.Deleted)
			{
				PhoenixObjectConversionEngine.SEMObjectConverter converter;
				if (this.converters.TryGetValue(from.ObjectDetailType, out converter))
				{
					result = converter(from, toParent, targetType, includeChildren);
				}
			}
			return result;
		}
		/// <summary>
		/// Builds a new campaign marked with the "new" status code and copies the settings from the
		/// source; toParent and targetType are not used.
		/// </summary>
		private SEMObjectBase FromPhoenixCampaign(SEMObjectBase from, SEMObjectBase toParent, SEMObjectDetailType targetType, bool includeChildren)
		{
			if (from == null)
			{
				return null;
			}
			PhoenixCampaign phoenixCampaign = new PhoenixCampaign();
			PhoenixCampaign sourceCampaign = (PhoenixCampaign)from;
			phoenixCampaign.Name = sourceCampaign.Name;
			phoenixCampaign.Budget = sourceCampaign.Budget;
			phoenixCampaign.ShowProb = sourceCampaign.ShowProb;
			phoenixCampaign.Pause = sourceCampaign.Pause;
			phoenixCampaign.Status = MaterialStatusEngine.GetCampaignStatusCode(SR.Property_Status_New);
			phoenixCampaign.Device = sourceCampaign.Device;
			phoenixCampaign.MobilePriceRatio = sourceCampaign.MobilePriceRatio;
			// A mobile-only campaign is widened when the account cannot use mobile-only devices.
			// For example, OnlyM with ratio 2.5 becomes All with ratio 1.0.
			if (sourceCampaign.Device == DeviceStatus.OnlyM && !MobilePhoenixManager.Manager.CanAccessMobileOnlyDevice())
			{
				phoenixCampaign.Device = DeviceStatus.All;
				phoenixCampaign.MobilePriceRatio = 1.0;
			}
			// List-like settings are copied only when non-empty; otherwise the new campaign keeps
			// whatever its constructor set.
			if (sourceCampaign.ExcludeWord != null && sourceCampaign.ExcludeWord.Length > 0)
			{
				phoenixCampaign.ExcludeWord = sourceCampaign.ExcludeWord;
			}
			if (sourceCampaign.ExactNegativeWord != null && sourceCampaign.ExactNegativeWord.Length > 0)
			{
				phoenixCampaign.ExactNegativeWord = sourceCampaign.ExactNegativeWord;
			}
			if (sourceCampaign.ExcludeIp != null && sourceCampaign.ExcludeIp.Length > 0)
			{
				phoenixCampaign.ExcludeIp = sourceCampaign.ExcludeIp;
			}
			if (sourceCampaign.RegionTarget != null && sourceCampaign.RegionTarget.Length > 0)
			{
				phoenixCampaign.RegionTarget = sourceCampaign.RegionTarget;
			}
			if (sourceCampaign.Schedule != null && sourceCampaign.Schedule.Length > 0)
			{
				phoenixCampaign.Schedule = sourceCampaign.Schedule;
			}
			// Children are copied only on request and go through ConvertChildren.
			if (phoenixCampaign != null && includeChildren)
			{
				this.ConvertChildren(from, phoenixCampaign);
			}
			return phoenixCampaign;
		}
		private SEMObjectBase FromPhoenixAdGroup(SEMObjectBase from, SEMObjectBase toParent, SEMObjectDetailType targetType, bool includeChildren)
		{
			PhoenixAdGroup phoenixAdGroup = new PhoenixAdGroup();
			PhoenixAdGroup sourceAdGroup = (PhoenixAdGroup)from;
			// Parent is set before any children are converted, because the keyword and ad
			// converters below read this new group's ParentCampaign.Device for their URL handling.
			phoenixAdGroup.Parent = toParent;
			phoenixAdGroup.Name = sourceAdGroup.Name;
			phoenixAdGroup.MaxPrice = sourceAdGroup.MaxPrice;
			phoenixAdGroup.Pause = sourceAdGroup.Pause;
			phoenixAdGroup.Status = MaterialStatusEngine.GetAdGroupStatusCode(SR.Property_Status_New);
			if (sourceAdGroup.ExcludeWord != null && sourceAdGroup.ExcludeWord.Length > 0)
			{
				phoenixAdGroup.ExcludeWord = sourceAdGroup.ExcludeWord;
			}
			if (sourceAdGroup.ExactNegativeWord != null && sourceAdGroup.ExactNegativeWord.Length > 0)
			{
				phoenixAdGroup.ExactNegativeWord = sourceAdGroup.ExactNegativeWord;
			}
			if (includeChildren)
			{
				if (sourceAdGroup.Keywords != null && sourceAdGroup.Keywords.Count > 0)
				{
					// Each child collection is created only when the source has items, so an empty
					// source collection leaves the new group's collection as its constructor set
					// it.
					phoenixAdGroup.Keywords = new SEMObjectCollection<SEMOrderItemBase>(phoenixAdGroup);
					foreach (SEMOrderItemBase keyword in sourceAdGroup.Keywords)
					{
						// Children are converted with includeChildren false and this new group as
						// parent. Any that return null are skipped.
						PhoenixOrderItem phoenixOrderItem = this.ConvertTo(keyword, phoenixAdGroup, SEMObjectDetailType.PhoenixKeyword, false) as PhoenixOrderItem;
						if (phoenixOrderItem != null)
						{
							phoenixAdGroup.Keywords.Add(phoenixOrderItem);
						}
					}
				}
				if (sourceAdGroup.Ads != null && sourceAdGroup.Ads.Count > 0)
				{
					phoenixAdGroup.Ads = new SEMObjectCollection<SEMObjectBase>(phoenixAdGroup);
					foreach (SEMAdBase ad in sourceAdGroup.Ads)
					{
						PhoenixAd phoenixAd = this.ConvertTo(ad, phoenixAdGroup, SEMObjectDetailType.PhoenixAd, false) as PhoenixAd;
						if (phoenixAd != null)
						{
							phoenixAdGroup.Ads.Add(phoenixAd);
						}
					}
				}
				if (sourceAdGroup.SublinkAds != null && sourceAdGroup.SublinkAds.Count > 0)
				{
					phoenixAdGroup.SublinkAds = new SEMObjectCollection<PhoenixSublinkAd>(phoenixAdGroup);
					foreach (PhoenixSublinkAd sublinkAd in sourceAdGroup.SublinkAds)
					{
						// Sublink ads go through the two-argument overload, so they get no parent
						// and keep their own type as target.
						PhoenixSublinkAd phoenixSublinkAd = this.ConvertTo(sublinkAd, false) as PhoenixSublinkAd;
						if (phoenixSublinkAd != null)
						{
							phoenixAdGroup.SublinkAds.Add(phoenixSublinkAd);
						}
					}
				}
			}
			return phoenixAdGroup;
		}
		/// <summary>
		/// Returns the device setting of the campaign that owns the target ad group. Throws
		/// ArgumentException when the parent is any other type, so keyword and ad copies require an
		/// ad group parent.
		/// </summary>
		private DeviceStatus GetTargetCampaignDevice(SEMObjectBase toParent)
		{
			if (toParent.ObjectDetailType != SEMObjectDetailType.PhoenixAdGroup)
			{
				throw new ArgumentException("目标父物料，必为 单元");
			}
			return (toParent as PhoenixAdGroup).ParentCampaign.Device;
		}
		/// <summary>
		/// Falls back to the desktop URL only when DeviceManager.IsDeviceAllToM reports true for
		/// the device pair, the mobile URL is empty and the desktop URL is not. For example, a null
		/// mobile URL and a desktop URL "x" give "x" when the check passes; otherwise the null is
		/// kept.
		/// </summary>
		private string GetAvailableMobileUrl(DeviceStatus fromDevice, DeviceStatus toDevice, string mobileUrl, string defaultUrl)
		{
			if (DeviceManager.IsDeviceAllToM(fromDevice, toDevice) && string.IsNullOrEmpty(mobileUrl) && !string.IsNullOrEmpty(defaultUrl))
			{
				return defaultUrl;
			}
			return mobileUrl;
		}
		/// <summary>
		/// With a monitor target, the keyword is wrapped in a monitor and no copy of the keyword is
		/// made. Any other target makes a fresh keyword with "new" status under an ad group parent.
		/// </summary>
		private SEMObjectBase FromPhoenixKeyword(SEMObjectBase from, SEMObjectBase toParent, SEMObjectDetailType targetType, bool includeChildren)
		{
			if (targetType == SEMObjectDetailType.PhoenixMonitor)
			{
				if (toParent != null && toParent.Children != null && toParent.ObjectDetailType == SEMObjectDetailType.PhoenixFolder)
				{
					// Every child of the folder is cast to PhoenixMonitor. A live monitor already
					// watching this keyword ID means nothing is added, so a folder never gets two
					// live monitors for one keyword.
					if (toParent.Children.Where((SEMObjectBase x) => ((PhoenixMonitor)x).MaterialId == from.ID && x.LocalStatus != SEMObjectStatus.Deleted && x.ServerStatus != SEMObjectServerStatus.Deleted).Count<SEMObjectBase>() > 0)
					{
						return null;
					}
					// A keyword the object manager cannot find by ID and type is not monitored.
					// This check runs only when the parent is a folder with children.
					if (SEMObjectManagementManager.Manager.GetObject(from.ID, from.ObjectDetailType) == null)
					{
						return null;
					}
				}
				// A null parent, or one that is not a folder with children, skips both checks
				// above, so a monitor is always returned.
				return new PhoenixMonitor
				{
					MonitorObject = from,
					MaterialId = from.ID
				};
			}
			PhoenixOrderItem phoenixOrderItem = new PhoenixOrderItem();
			PhoenixOrderItem sourceKeyword = (PhoenixOrderItem)from;
			phoenixOrderItem.Name = sourceKeyword.Name;
			phoenixOrderItem.LinkUrl = sourceKeyword.LinkUrl;
			// A keyword with no parent is treated as coming from an all-devices campaign.
			DeviceStatus fromDevice = (sourceKeyword.Parent != null) ? sourceKeyword.CampaignDevice : DeviceStatus.All;
			DeviceStatus targetCampaignDevice = this.GetTargetCampaignDevice(toParent);
			phoenixOrderItem.MobileLinkUrl = this.GetAvailableMobileUrl(fromDevice, targetCampaignDevice, sourceKeyword.MobileLinkUrl, sourceKeyword.LinkUrl);
			phoenixOrderItem.Price = sourceKeyword.Price;
			phoenixOrderItem.MatchType = sourceKeyword.MatchType;
			phoenixOrderItem.Pause = sourceKeyword.Pause;
			phoenixOrderItem.Status = MaterialStatusEngine.GetKeywordStatusCode(SR.Property_Status_New);
			return phoenixOrderItem;
		}
		/// <summary>
		/// Copies an ad under an ad group parent with "new" status. Mobile URLs use the same device
		/// fallback as keywords.
		/// </summary>
		private SEMObjectBase FromPhoenixAd(SEMObjectBase from, SEMObjectBase toParent, SEMObjectDetailType targetType, bool includeChildren)
		{
			PhoenixAd phoenixAd = new PhoenixAd();
			PhoenixAd sourceAd = (PhoenixAd)from;
			phoenixAd.Name = sourceAd.Name;
			phoenixAd.LinkUrl = sourceAd.LinkUrl;
			phoenixAd.ShowUrl = sourceAd.ShowUrl;
			DeviceStatus fromDevice = (sourceAd.Parent != null) ? sourceAd.CampaignDevice : DeviceStatus.All;
			DeviceStatus targetCampaignDevice = this.GetTargetCampaignDevice(toParent);
			phoenixAd.MobileLinkUrl = this.GetAvailableMobileUrl(fromDevice, targetCampaignDevice, sourceAd.MobileLinkUrl, sourceAd.LinkUrl);
			// The show URL gets the same fallback as the link URL, each paired with its own
			// desktop counterpart.
			phoenixAd.MobileShowUrl = this.GetAvailableMobileUrl(fromDevice, targetCampaignDevice, sourceAd.MobileShowUrl, sourceAd.ShowUrl);
			phoenixAd.Title = sourceAd.Title;
			phoenixAd.Pause = sourceAd.Pause;
			phoenixAd.Status = MaterialStatusEngine.GetAdStatusCode(SR.Property_Status_New);
			// Null descriptions are not copied, leaving the new ad's defaults in place.
			if (sourceAd.Description1 != null)
			{
				phoenixAd.Description1 = sourceAd.Description1;
			}
			if (sourceAd.Description2 != null)
			{
				phoenixAd.Description2 = sourceAd.Description2;
			}
			return phoenixAd;
		}
		/// <summary>
		/// Copies the five sublink texts and URLs, the pause flag and a "new" status; parent and
		/// target type are not used.
		/// </summary>
		private SEMObjectBase FromPhoenixSublinkAd(SEMObjectBase from, SEMObjectBase toParent, SEMObjectDetailType targetType, bool includeChildren)
		{
			PhoenixSublinkAd phoenixSublinkAd = new PhoenixSublinkAd();
			PhoenixSublinkAd sourceSublinkAd = from as PhoenixSublinkAd;
			phoenixSublinkAd.Sublink1 = sourceSublinkAd.Sublink1;
			phoenixSublinkAd.Sublink2 = sourceSublinkAd.Sublink2;
			phoenixSublinkAd.Sublink3 = sourceSublinkAd.Sublink3;
			phoenixSublinkAd.Sublink4 = sourceSublinkAd.Sublink4;
			phoenixSublinkAd.Sublink5 = sourceSublinkAd.Sublink5;
			phoenixSublinkAd.Sublink1URL = sourceSublinkAd.Sublink1URL;
			phoenixSublinkAd.Sublink2URL = sourceSublinkAd.Sublink2URL;
			phoenixSublinkAd.Sublink3URL = sourceSublinkAd.Sublink3URL;
			phoenixSublinkAd.Sublink4URL = sourceSublinkAd.Sublink4URL;
			phoenixSublinkAd.Sublink5URL = sourceSublinkAd.Sublink5URL;
			phoenixSublinkAd.Pause = sourceSublinkAd.Pause;
			phoenixSublinkAd.Status = MaterialStatusEngine.GetSublinkAdStatusCode(SR.Property_Status_New);
			return phoenixSublinkAd;
		}
		/// <summary>
		/// Copies only the name and account ID. Monitors inside the folder come across only through
		/// ConvertChildren when includeChildren is set.
		/// </summary>
		private SEMObjectBase FromPhoenixFolder(SEMObjectBase from, SEMObjectBase toParent, SEMObjectDetailType targetType, bool includeChildren)
		{
			PhoenixFolder phoenixFolder = new PhoenixFolder();
			PhoenixFolder sourceFolder = (PhoenixFolder)from;
			phoenixFolder.Name = sourceFolder.Name;
			phoenixFolder.AccountId = sourceFolder.AccountId;
			if (includeChildren)
			{
				this.ConvertChildren(from, phoenixFolder);
			}
			return phoenixFolder;
		}
		/// <summary>
		/// A monitor either becomes another monitor with the same watched object, or it is replaced
		/// by a copy of the keyword it watches.
		/// </summary>
		private SEMObjectBase FromPhoenixMonitor(SEMObjectBase from, SEMObjectBase toParent, SEMObjectDetailType targetType, bool includeChildren)
		{
			if (targetType == SEMObjectDetailType.PhoenixMonitor)
			{
				if (toParent != null && toParent.Children != null && toParent.ObjectDetailType == SEMObjectDetailType.PhoenixFolder)
				{
					// A folder that already holds a live monitor for the same MaterialId gets no
					// second one; returning null lets the batch ConvertTo skip it.
					if (toParent.Children.Where((SEMObjectBase x) => ((PhoenixMonitor)x).MaterialId == ((PhoenixMonitor)from).MaterialId && x.LocalStatus != SEMObjectStatus.Deleted && x.ServerStatus != SEMObjectServerStatus.Deleted).Count<SEMObjectBase>() > 0)
					{
						return null;
					}
				}
				PhoenixMonitor phoenixMonitor = new PhoenixMonitor();
				PhoenixMonitor sourceMonitor = (PhoenixMonitor)from;
				phoenixMonitor.MonitorObject = sourceMonitor.MonitorObject;
				phoenixMonitor.MaterialId = sourceMonitor.MaterialId;
				phoenixMonitor.AccountId = sourceMonitor.AccountId;
				return phoenixMonitor;
			}
			// For any target other than a monitor, the watched object is copied as a keyword, so
			// MonitorObject must be a PhoenixOrderItem and toParent an ad group.
			PhoenixOrderItem phoenixOrderItem = new PhoenixOrderItem();
			PhoenixMonitor monitor = (PhoenixMonitor)from;
			// A monitor whose watched object is not loaded yields nothing.
			if (monitor.MonitorObject == null)
			{
				return null;
			}
			PhoenixOrderItem sourceKeyword = (PhoenixOrderItem)monitor.MonitorObject;
			phoenixOrderItem.Name = sourceKeyword.Name;
			phoenixOrderItem.LinkUrl = sourceKeyword.LinkUrl;
			DeviceStatus fromDevice = (sourceKeyword.Parent != null) ? sourceKeyword.CampaignDevice : DeviceStatus.All;
			DeviceStatus targetCampaignDevice = this.GetTargetCampaignDevice(toParent);
			phoenixOrderItem.MobileLinkUrl = this.GetAvailableMobileUrl(fromDevice, targetCampaignDevice, sourceKeyword.MobileLinkUrl, sourceKeyword.LinkUrl);
			phoenixOrderItem.Price = sourceKeyword.Price;
			phoenixOrderItem.MatchType = sourceKeyword.MatchType;
			phoenixOrderItem.Pause = sourceKeyword.Pause;
			phoenixOrderItem.Status = MaterialStatusEngine.GetKeywordStatusCode(SR.Property_Status_New);
			return phoenixOrderItem;
		}
	}
}
