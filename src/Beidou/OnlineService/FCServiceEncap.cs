/*
 * Wraps the FCService proxy with query calls for the campaigns and units of one account. Each
 * method runs its proxy call through CommonUtil.DoFunctionCall, then checks the proxy's response
 * header with ErrorUtil.CheckResHeaderAndThrow, passing the account as the only affected object.
 * The result is returned only after that check. The constructor builds the proxy once with the
 * user's auth header and timeout, and every method reuses it.
 */
using System;
using GarveRel.Beidou.Entity;
using GarveRel.Beidou.OnlineService.Proxy;
using GarveRel.Beidou.OnlineService.Util;
using ErrorUtil = GarveRel.Beidou.OnlineService.Util.ErrorUtil;
using GarveRel.PhoenixManagementObjects.OnlineService;
using GarveRel.SEMObjects;

namespace GarveRel.Beidou.OnlineService
{
	public class FCServiceEncap
	{
		private int _timeout;
		private BeidouUser _user;
		private BeidouAccount _account;
		/// <summary>
		/// A single proxy is shared by all methods, and each method reads ResHeaderValue right
		/// after its own call, so the header belongs to that call.
		/// </summary>
		private FCService fcService;

		public FCServiceEncap(int timeOut, BeidouUser user, BeidouAccount account)
		{
			this._timeout = timeOut;
			this._user = user;
			this._account = account;
			// The proxy is built here, so a null user fails with ArgumentException at construction
			// rather than on the first query.
			this.fcService = GetService();
		}

		/// <summary>
		/// 设置Service的AuthHeaderValue属性
		/// </summary>
		FCService GetService()
		{
			if (_user == null)
			{
				throw new ArgumentException();
			}
			return new FCService
			{
				AuthHeaderValue = CommonUtil.GetAuthHeader(this._user, this._account),
				Timeout = _timeout
			};
		}

		/// <summary>
		/// 获取所有的计划
		/// </summary>
		public FCCampaignType[] GetAllCampaign()
		{
			FCCampaignType[] result = CommonUtil.DoFunctionCall(() => fcService.getFCCampaign());
			// Checking the header after the call means that errors reported only in the response
			// header still throw, and the result is returned only if the check passes.
			ErrorUtil.CheckResHeaderAndThrow(new SEMObjectBase[] { _account }, fcService.ResHeaderValue, _account);
			return result;
		}

		/// <summary>
		/// 根据计划id列表获取计划列表
		/// </summary>
		public FCCampaignType[] getFCCampaignByFCCampaignId(long[] campIds)
		{
			// This follows the same call-then-check sequence as GetAllCampaign, and campIds is
			// passed to the service as given.
			FCCampaignType[] result = CommonUtil.DoFunctionCall(() => fcService.getFCCampaignByFCCampaignId(campIds));
			ErrorUtil.CheckResHeaderAndThrow(new SEMObjectBase[] { _account }, fcService.ResHeaderValue, _account);
			return result;
		}
		/// <summary>
		/// 获取当天用户名下的所有计划Id
		/// </summary>
		public long[] getFCCampaignId()
		{
			long[] result = CommonUtil.DoFunctionCall(() => fcService.getFCCampaignId());
			ErrorUtil.CheckResHeaderAndThrow(new SEMObjectBase[] { _account }, fcService.ResHeaderValue, _account);
			return result;
		}

		/// <summary>
		/// 根据计划Id获取当天的单元
		/// </summary>
		public FCUnitType[] GetFCUnitByFCCampaignId(long campId)
		{
			// A single campaign ID is sent; GetFCUnitByFCCampaignIds is the form that takes
			// several.
			FCUnitType[] result = CommonUtil.DoFunctionCall(() => fcService.getFCUnitByFCCampaignId(campId));
			ErrorUtil.CheckResHeaderAndThrow(new SEMObjectBase[] { _account }, fcService.ResHeaderValue, _account);
			return result;
		}

		/// <summary>
		/// 根据单元Id列表获取单元列表
		/// </summary>
		public FCUnitType[] GetFCUnitByFCUnitId(long[] unitIds)
		{
			FCUnitType[] result = CommonUtil.DoFunctionCall(() => fcService.getFCUnitByFCUnitId(unitIds));
			ErrorUtil.CheckResHeaderAndThrow(new SEMObjectBase[] { _account }, fcService.ResHeaderValue, _account);
			return result;
		}

		/// <summary>
		/// 根据计划ID获取当天单元Id列表
		/// </summary>
		public long[] GetFCUnitIdByFCCampaignId(long campID)
		{
			long[] result = CommonUtil.DoFunctionCall(() => fcService.getFCUnitIdByFCCampaignId(campID));
			ErrorUtil.CheckResHeaderAndThrow(new SEMObjectBase[] { _account }, fcService.ResHeaderValue, _account);
			return result;
		}

		/// <summary>
		/// 根据计划Id列表获取单元列表
		/// </summary>
		public FCCampaignUnitType[] GetFCUnitByFCCampaignIds(long[] campaignIds)
		{
			// Several campaign IDs go in one call, and the result type is FCCampaignUnitType
			// rather than the FCUnitType returned by the single-ID form.
			FCCampaignUnitType[] result = CommonUtil.DoFunctionCall(() => fcService.getFCUnitByFCCampaignIds(campaignIds));
			ErrorUtil.CheckResHeaderAndThrow(new SEMObjectBase[] { _account }, fcService.ResHeaderValue, _account);
			return result;
		}
	}
}
