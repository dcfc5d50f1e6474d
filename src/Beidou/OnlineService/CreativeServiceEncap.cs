/*
 * Wraps the ad service proxy for one user and account, sending creations, edits, status changes
 * and deletions in batches no larger than the configured size. Each public method copies its input
 * and walks it in slices [start, end). For each slice it converts the objects to API objects,
 * calls the proxy, and passes the response header to ErrorUtil, which records failures in a shared
 * error map and message buffer. A call that throws marks every object in its slice with the same
 * message, and the later slices are still sent. After the loop, the collected failures are raised
 * as one exception that carries the map.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Services.Protocols;
using GarveRel.Beidou.Entity;
using GarveRel.Beidou.MaterialStatus;

using GarveRel.Beidou.OnlineService.Proxy;
using GarveRel.Beidou.OnlineService.Util;
using ErrorUtil = GarveRel.Beidou.OnlineService.Util.ErrorUtil;
using GarveRel.PhoenixManagementObjects.OnlineService;
using GarveRel.SEMObjects;
using GarveRel.Shared;

namespace GarveRel.Beidou.OnlineService
{
	/// <summary>
	/// 创意服务类
	/// </summary>
	public class CreativeServiceEncap
	{
		private int _timeout;
		private BeidouUser _user;
		private BeidouAccount _account;
		/// <summary>
		/// One proxy instance serves every call, and ResHeaderValue is read right after each call,
		/// so it holds that call's response header.
		/// </summary>
		private AdService2 service;
		/// <summary>
		/// Upper bound on objects per service call: with 250 objects and 100 here, the slices are
		/// [0,100), [100,200) and [200,250).
		/// </summary>
		private int _batchMaxNumber;

		public CreativeServiceEncap(int timeOut, BeidouUser user, BeidouAccount account, int batchMaxNumber)
		{
			this._timeout = timeOut;
			this._user = user;
			this._account = account;
			this._batchMaxNumber = batchMaxNumber;
			// The proxy is built once here, so a null user fails construction with
			// ArgumentException rather than failing on the first call.
			service = GetService();
		}

		/// <summary>
		/// 返回创意服务
		/// </summary>
		AdService2 GetService()
		{
			if (_user == null)
			{
				throw new ArgumentException();
			}
			// Every request carries the auth header built from the user and account, along with
			// the given timeout.
			return new AdService2
			{
				AuthHeaderValue = CommonUtil.GetAuthHeader(this._user, this._account),
				Timeout = _timeout
			};
		}

		public virtual IEnumerable<long> CreateObjects(SEMObjectBase parent, IEnumerable<SEMObjectBase> objects,
													   out List<int> successfulAds)
		{
			// objList is the copy used to attribute errors to objects, while creativeList is the
			// typed view sent to the service; Cast throws InvalidCastException if any element is
			// not a BeidouCreative.
			List<SEMObjectBase> objList = new List<SEMObjectBase>(objects);
			var exceptionData = new Dictionary<SEMObjectBase, string>(objList.Count);
			var errorMsg = new System.Text.StringBuilder(1024);
			var newId = new List<long>(objList.Count);
			successfulAds = new List<int>(objList.Count);
			int startIdx = 0;
			var creativeList = (from creative in objects.Cast<BeidouCreative>() select creative).ToList();

			while (startIdx < creativeList.Count)
			{
				int end = Math.Min(startIdx + this._batchMaxNumber, creativeList.Count);
				try
				{
					// New ads are converted with null as the second argument, whereas
					// UpdateObjects passes the matching entry from originalObjects.
					AdType[] creatives = (from adgroup in creativeList.GetRange(startIdx, end - startIdx)
										  select adgroup.ToAPIObject(null)).ToArray();

					// addAd takes the array by ref, so after the call creatives holds the array
					// the service returned, or null.
					CommonUtil.DoProcedureCall(() => service.addAd(ref creatives));

					ErrorUtil.CollectErrorMessage(service.ResHeaderValue, exceptionData, errorMsg, objList, startIdx, this._batchMaxNumber);	

					var result = creatives == null ? null : (from creative in creatives select creative.adId).ToArray();

					if (result != null)
					{
						ErrorUtil.AnalyzeCreateObjectsResults(result, exceptionData, errorMsg, objList, startIdx);
					}
					
					if (result != null)
					{
						// An id of zero or less counts as not created: only positive ids enter
						// newId, and only ads with positive ids add a status code to
						// successfulAds.
						newId.AddRange((from c in result where c > 0 select c).ToList());
						// The status enum name is mapped to a code string and parsed as int; if
						// the code is not numeric, the catch below marks the whole slice as
						// failed.
						successfulAds.AddRange((from x in creatives where (x.adId > 0) select int.Parse(MaterialStatusEngine.ConvertAdStatusApiValue2Code(x.status.ToString()))));
					}
				}
				catch (SoapHeaderException ex)
				{
					ExceptionHandler.LogError(ex);
					// The SOAP fault code name is parsed as a numeric error code to look up the
					// message, and each object in the failed slice gets that same message.
					errorMsg.Append("\r\n").Append(ErrorUtil.GetErrorMessage(int.Parse(ex.Code.Name), string.Empty));
					foreach (var ad in objList.GetRange(startIdx, end - startIdx))
					{
						exceptionData.Add(ad, ErrorUtil.GetErrorMessage(int.Parse(ex.Code.Name), string.Empty));
					}
				}

				catch (Exception ex)
				{
					ExceptionHandler.LogError(ex);
					// Any other failure uses code -1 together with the exception text.
					errorMsg.Append("\r\n").Append(ErrorUtil.GetErrorMessage(-1, ex.Message));
					foreach (var ad in objList.GetRange(startIdx, end - startIdx))
					{
						exceptionData.Add(ad, ErrorUtil.GetErrorMessage(-1, ex.Message));
					}
				}

				// Moving on to end even after a failure lets the remaining slices still be sent.
				startIdx = end;
			}

			if (exceptionData.Count > 0)
			{
				// Messages appended in the catch blocks start with a line break, and removing the
				// first two characters drops the one before the first message.
				errorMsg.Remove(0, 2);
				// Create failures are judged by the error map, and the exception also carries
				// newId, so ads created in other slices still reach the caller.
				throw new SEMObjectOnlineServiceCreateException(exceptionData, newId, errorMsg.ToString(), null);
			}
			return newId;
		}

		public virtual void UpdateObjects(IEnumerable<SEMObjectBase> objects, List<SEMObjectBase> originalObjects, out List<KeyValuePair<long, int>> successfulAds)
		{
			List<SEMObjectBase> objList = new List<SEMObjectBase>(objects);
			var exceptionData = new Dictionary<SEMObjectBase, string>(objList.Count);
			var errorMsg = new System.Text.StringBuilder(1024);
			var creativeList = new List<AdType>(objList.Count);
			successfulAds = new List<KeyValuePair<long, int>>();

			int startIdx = 0;
			while (startIdx < objList.Count)
			{
				creativeList.Clear();
				int end = Math.Min(startIdx + this._batchMaxNumber, objList.Count);
				// originalObjects must line up index by index with objects and be at least as
				// long. Conversion runs outside the try, so an exception here leaves the method at
				// once instead of being recorded for the slice.
				for (int i = startIdx; i < end; i++)
				{
					var oldCreative = originalObjects[i] as BeidouCreative;
					var creative = objList[i] as BeidouCreative;
					creativeList.Add(creative.ToAPIObject(oldCreative));
				}
				try
				{
					AdType[] creativeTemp = creativeList.ToArray();
					// updateAd replaces creativeTemp with the array the service returned.
					CommonUtil.DoProcedureCall(() => service.updateAd(ref creativeTemp));
					ErrorUtil.CollectErrorMessage(service.ResHeaderValue, exceptionData, errorMsg, objList, startIdx, this._batchMaxNumber);

					// Every returned ad is paired with its status code, without the positive-id
					// filter that CreateObjects applies.
					if (creativeTemp != null && creativeTemp.Length > 0)
						successfulAds.AddRange(Array.ConvertAll(creativeTemp, adtype =>
										new KeyValuePair<long, int>(adtype.adId, int.Parse(MaterialStatusEngine.ConvertAdStatusApiValue2Code(adtype.status.ToString())))));
				}
				catch (SoapHeaderException ex)
				{
					ExceptionHandler.LogError(ex);
					errorMsg.Append("\r\n").Append(ErrorUtil.GetErrorMessage(int.Parse(ex.Code.Name), string.Empty));
					foreach (var ad in objList.GetRange(startIdx, end - startIdx))
					{
						exceptionData.Add(ad, ErrorUtil.GetErrorMessage(int.Parse(ex.Code.Name), string.Empty));
					}
				}

				catch (Exception ex)
				{
					ExceptionHandler.LogError(ex);
					errorMsg.Append("\r\n").Append(ErrorUtil.GetErrorMessage(-1, ex.Message));
					foreach (var ad in objList.GetRange(startIdx, end - startIdx))
					{
						exceptionData.Add(ad, ErrorUtil.GetErrorMessage(-1, ex.Message));
					}
				}

				startIdx = end;
			}

			// Unlike CreateObjects, this decides whether to throw by whether any message text was
			// collected.
			if (errorMsg.Length > 0)
			{
				errorMsg.Remove(0, 2);
				throw new SEMObjectOnlineServiceException(exceptionData, errorMsg.ToString(), null);
			}
		}

		public virtual void UpdateObjectsStatus(IEnumerable<SEMObjectBase> objects, out List<KeyValuePair<long, int>> successfulAds, bool isForceValid)
		{
			List<SEMObjectBase> objList = new List<SEMObjectBase>(objects);
			var exceptionData = new Dictionary<SEMObjectBase, string>(objList.Count);
			var errorMsg = new System.Text.StringBuilder(1024);
			var creativeList = new List<StatusType>(objList.Count);
			successfulAds = new List<KeyValuePair<long, int>>();
			int startIdx = 0;
			while (startIdx < objList.Count)
			{
				creativeList.Clear();
				int end = Math.Min(startIdx + this._batchMaxNumber, objList.Count);
				for (int i = startIdx; i < end; i++)
				{
					var beidouCreative = objList[i] as BeidouCreative;
					
					// isForceValid chooses ToAPIValidStatusObject over ToAPIStatusObject for every
					// creative in the call.
					if (isForceValid)
					{
						creativeList.Add(beidouCreative.ToAPIValidStatusObject());
					}
					else
					{
						creativeList.Add(beidouCreative.ToAPIStatusObject());
					}
				}
				try
				{
					StatusType[] creativeTemp = creativeList.ToArray();
					// setAdStatus takes the array by value, so creativeTemp still holds the
					// submitted status objects, and successfulAds reports the requested statuses.
					CommonUtil.DoProcedureCall(() => service.setAdStatus(creativeTemp));
					ErrorUtil.CollectErrorMessage(service.ResHeaderValue, exceptionData, errorMsg, objList, startIdx, this._batchMaxNumber);

					if (creativeTemp != null && creativeTemp.Length > 0)
						successfulAds.AddRange(Array.ConvertAll(creativeTemp, adtype => new KeyValuePair<long, int>(adtype.adId, int.Parse(MaterialStatusEngine.ConvertAdStatusApiValue2Code(adtype.status.ToString())))));
				}
				catch (SoapHeaderException ex)
				{
					ExceptionHandler.LogError(ex);
					errorMsg.Append("\r\n").Append(ErrorUtil.GetErrorMessage(int.Parse(ex.Code.Name), string.Empty));
					foreach (var ad in objList.GetRange(startIdx, end - startIdx))
					{
						exceptionData.Add(ad, ErrorUtil.GetErrorMessage(int.Parse(ex.Code.Name), string.Empty));
					}
				}

				catch (Exception ex)
				{
					ExceptionHandler.LogError(ex);
					errorMsg.Append("\r\n").Append(ErrorUtil.GetErrorMessage(-1, ex.Message));
					foreach (var ad in objList.GetRange(startIdx, end - startIdx))
					{
						exceptionData.Add(ad, ErrorUtil.GetErrorMessage(-1, ex.Message));
					}
				}

				startIdx = end;
			}

			if (errorMsg.Length > 0)
			{
				errorMsg.Remove(0, 2);
				throw new SEMObjectOnlineServiceException(exceptionData, errorMsg.ToString(), null);
			}
		}

		public virtual void DeleteObjects(IEnumerable<SEMObjectBase> objects)
		{
			int startIdx = 0;
			List<SEMObjectBase> objList = new List<SEMObjectBase>(objects);
			var exceptionData = new Dictionary<SEMObjectBase, string>(objList.Count);
			var errorMsg = new System.Text.StringBuilder(1024);

			while (startIdx < objList.Count)
			{
				int end = Math.Min(startIdx + this._batchMaxNumber, objList.Count);
				try
				{
					// Only the IDs of the objects in the slice are sent.
					CommonUtil.DoProcedureCall(() =>
													service.deleteAd(
														(from adgroup in objList.GetRange(startIdx, end - startIdx)
														 select adgroup.ID).ToArray()));
					ErrorUtil.CollectErrorMessage(service.ResHeaderValue, exceptionData, errorMsg, objList, startIdx, this._batchMaxNumber);
				}
				catch (SoapHeaderException ex)
				{
					ExceptionHandler.LogError(ex);
					errorMsg.Append("\r\n").Append(ErrorUtil.GetErrorMessage(int.Parse(ex.Code.Name), string.Empty));
					foreach (var ad in objList.GetRange(startIdx, end - startIdx))
					{
						exceptionData.Add(ad, ErrorUtil.GetErrorMessage(int.Parse(ex.Code.Name), string.Empty));
					}
				}

				catch (Exception ex)
				{
					ExceptionHandler.LogError(ex);
					errorMsg.Append("\r\n").Append(ErrorUtil.GetErrorMessage(-1, ex.Message));
					foreach (var ad in objList.GetRange(startIdx, end - startIdx))
					{
						exceptionData.Add(ad, ErrorUtil.GetErrorMessage(-1, ex.Message));
					}
				}

				startIdx = end;
			}

			// Deletion returns nothing: success is silent, and any collected failure surfaces as
			// one exception.
			if (errorMsg.Length > 0)
			{
				errorMsg.Remove(0, 2);
				throw new SEMObjectOnlineServiceException(exceptionData, errorMsg.ToString(), null);
			}
		}
	}
}
