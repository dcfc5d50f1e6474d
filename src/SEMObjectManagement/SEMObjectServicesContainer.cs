/*
 * Holds one lazily built, process-wide service container that maps the object management
 * interfaces to their implementations, choosing the Phoenix or Beidou set from IsPhoenixEditor at
 * build time. The static constructor adds all validation rules to the shared validation engine
 * before any container exists, and the getter then registers that same engine for both validation
 * interfaces. Building also pushes sandbox or live host addresses from the user configuration into
 * the Beidou and Phoenix online services, and registers the container with the data service
 * factory. The Clear methods null the cached fields so that the next GeneralServiceContainer read
 * builds a fresh one.
 */
using System;
using System.ComponentModel.Design;
using GarveRel.SEMObjects;
using GarveRel.DataAccess;
using System.Windows.Forms;
using GarveRel.Shared.ConfigManage;
using GarveRel.OptionConfig;
using static GarveRel.Beidou.OnlineService.Manager.BeidouOnlineService;
using GarveRel.SEMObjectManagement.OperationValidation;


namespace GarveRel.SEMObjectManagement
{
	public sealed class SEMObjectServicesContainer : ServiceContainer
	{
		private static object syncObject = new object();

		private static SEMObjectServicesContainer generalServiceContainer = null;
		private static SEMObjectServicesContainer phoenixServiceContainer = null;
		private static SEMObjectServicesContainer beidouContainer = null;

		/// <summary>
		/// Shared by every container built, so it outlives the Clear calls; only
		/// ClearAllServiceContainer drops its event subscriptions.
		/// </summary>
		private static SEMObjectChangeServiceCore changeService = new SEMObjectChangeServiceCore();

		private static bool isPhoenixEditor = true;

		/// <summary>
		/// Read only when the container is built, so a change after the first
		/// GeneralServiceContainer access does not alter the registered services until the
		/// container is cleared; the setter also switches the display type between the new and old
		/// UI.
		/// </summary>
		public static bool IsPhoenixEditor
		{
			get { return isPhoenixEditor; }
			set
			{
				isPhoenixEditor = value;
				if (value)
				{
					GarveRel.Shared.Util.ProfileInfo.CurrentDisplayType = Shared.Util.DisplayType.NewUI;
				}
				else
				{
					GarveRel.Shared.Util.ProfileInfo.CurrentDisplayType = Shared.Util.DisplayType.OldUI;
				}
			}
		}

		private SEMObjectServicesContainer()
		{
		}

		/// <summary>
		/// Runs once before first use of the type. The Beidou syntax and semantic rules are added
		/// before the general ones, which sets their order within each type's rule list.
		/// </summary>
		static SEMObjectServicesContainer()
		{
			SEMObjectValidationEngine valEngin = SEMObjectValidationEngine.ValidationEngine;

			SEMObjectValidationRuleBuilder.BuildBeidouSyntaxValidationRules(valEngin);
			SEMObjectValidationRuleBuilder.BuildBeidouSemanticValidationRules(valEngin);

			SEMObjectValidationRuleBuilder.BuildSyntaxValidationRules(valEngin);
			SEMObjectValidationRuleBuilder.BuildSemanticValidationRules(valEngin);
		}

		private SEMObjectServicesContainer(IServiceProvider parentProvider)
			: base(parentProvider)
		{
		}

		public static SEMObjectServicesContainer GeneralServiceContainer
		{
			get
			{
				// Double-checked creation: the outer check keeps later reads off the lock, and the
				// inner check stops a second thread from building again once it gets the lock.
				if (generalServiceContainer == null)
				{
					lock (syncObject)
					{
						if (generalServiceContainer == null)
						{
							SEMObjectServicesContainer container;
							if (!IsPhoenixEditor)
							{
								container = new SEMObjectServicesContainer();

								container.AddService(typeof(ISEMObjectSyntaxValidation), SEMObjectValidationEngine.ValidationEngine);
								container.AddService(typeof(ISEMObjectSemanticValidation), SEMObjectValidationEngine.ValidationEngine);

								container.AddService(typeof(ISEMObjectChangeService), changeService);

								// Both management interfaces are registered from GetUniqueInstance
								// with the container itself, so the manager is handed the provider
								// it is registered in.
								container.AddService(typeof(ISEMObjectManagement), SEMObjectManagementManager.GetUniqueInstance(container));

								container.AddService(typeof(ISEMObjectManagementExt), SEMObjectManagementManager.GetUniqueInstance(container));

								container.AddService(typeof(ISEMObjectConversion), new SEMObjectConversionManager(SearchEngineType.Beidou));

							}
							else
							{
								// Unlike the Beidou branch, the Phoenix branch also registers
								// operation validation and the online service.
								container = new SEMObjectServicesContainer();

								container.AddService(typeof(ISEMObjectSyntaxValidation), SEMObjectValidationEngine.ValidationEngine);
								container.AddService(typeof(ISEMObjectSemanticValidation), SEMObjectValidationEngine.ValidationEngine);

								container.AddService(typeof(ISEMObjectChangeService), changeService);

								container.AddService(typeof(ISEMObjectManagement), SEMObjectManagementManager.GetUniqueInstance(container));

								container.AddService(typeof(ISEMObjectManagementExt), SEMObjectManagementManager.GetUniqueInstance(container));

								container.AddService(typeof(ISEMObjectConversion), new SEMObjectConversionManager(SearchEngineType.Phoenix));

								container.AddService(typeof(ISEMObjectOperationValidation), SEMObjectOperationValidationEngine.Instance);

								container.AddService(typeof(ISEMOnlineService), GarveRel.PhoenixManagementObjects.PhoenixOnlineService.OnlineService);

							}
							//加载沙箱服务地址
							IFileConfig fileConfig = ConfigService.GetConfigService<IFileConfig>();
							// The host addresses are left as they were when there is no file
							// config service or no sandbox section.
							EngineSandBoxSection sandbox = null;
							if (fileConfig != null)
							{
								sandbox = fileConfig.GetUserConfig<EngineSandBoxSection>();
							}
							if (sandbox != null)
							{
								// Each mapping's UseSandBox picks SandBoxUrl over Url, and
								// AllMappings must hold at least six entries. For example, if
								// entry 2 has UseSandBox true, LoginHostUrl becomes entry 2's
								// SandBoxUrl.
								GarveRel.Beidou.OnlineService.Manager.BeidouOnlineService.OnlineService.UseSandBox = sandbox.AllMappings[1].UseSandBox;
								GarveRel.Beidou.OnlineService.Manager.BeidouOnlineService.OnlineService.HostUrl = OnlineService.UseSandBox ? sandbox.AllMappings[1].SandBoxUrl : sandbox.AllMappings[1].Url;
								GarveRel.PhoenixManagementObjects.PhoenixOnlineService.OnlineService.UseSandBox = sandbox.AllMappings[0].UseSandBox;
								GarveRel.PhoenixManagementObjects.PhoenixOnlineService.OnlineService.HostUrl = GarveRel.PhoenixManagementObjects.PhoenixOnlineService.OnlineService.UseSandBox ? sandbox.AllMappings[0].SandBoxUrl : sandbox.AllMappings[0].Url;
								GarveRel.PhoenixManagementObjects.PhoenixOnlineService.OnlineService.LoginHostUrl = sandbox.AllMappings[2].UseSandBox ? sandbox.AllMappings[2].SandBoxUrl : sandbox.AllMappings[2].Url;
								GarveRel.PhoenixManagementObjects.PhoenixOnlineService.OnlineService.AOHostUrl = sandbox.AllMappings[3].UseSandBox ? sandbox.AllMappings[3].SandBoxUrl : sandbox.AllMappings[3].Url;
								// Unlike the other entries, entry 4 is chosen by entry 0's sandbox
								// flag, which is set two lines above.
								GarveRel.PhoenixManagementObjects.PhoenixOnlineService.OnlineService.HostUrlV3 = GarveRel.PhoenixManagementObjects.PhoenixOnlineService.OnlineService.UseSandBox ? sandbox.AllMappings[4].SandBoxUrl : sandbox.AllMappings[4].Url;
								GarveRel.PhoenixManagementObjects.PhoenixOnlineService.OnlineService.JSONHostUrl = sandbox.AllMappings[5].UseSandBox ? sandbox.AllMappings[5].SandBoxUrl : sandbox.AllMappings[5].Url;
							}
							generalServiceContainer = container;
						}
						// Runs under the lock each time the outer check saw no container, so the
						// factory is registered again after every rebuild that follows a Clear.
						DataServiceFactroy.Register(generalServiceContainer);
					}
				}
				return generalServiceContainer;
			}
		}

		/// <summary>
		/// Returns the same instance as GeneralServiceContainer, so both properties share one
		/// cache.
		/// </summary>
		public static SEMObjectServicesContainer PhoenixServiceContainer
		{
			get
			{
				return GeneralServiceContainer;
			}
		}

		/// <summary>
		/// After this call, the next GeneralServiceContainer read rebuilds the container using the
		/// current IsPhoenixEditor value.
		/// </summary>
		public static void ClearGeneralServiceContainer()
		{
			if (generalServiceContainer != null)
			{
				generalServiceContainer = null;
			}
		}

		public static void ClearPhoenixServiceContainer()
		{
			if (phoenixServiceContainer != null)
			{
				phoenixServiceContainer = null;
			}
		}

		public static void ClearBeidouServiceContainer()
		{
			if (beidouContainer != null)
			{
				beidouContainer = null;
			}
		}

		public static void ClearAllServiceContainer()
		{
			// Event subscriptions are dropped first, because changeService itself is kept and
			// reused by the next build.
			changeService.ClearAllEvent();
			ClearBeidouServiceContainer();
			ClearPhoenixServiceContainer();
			ClearGeneralServiceContainer();
		}
	}
}
