/*
 * Wires the Unity container at startup. It registers the view models and managers with a
 * container-controlled lifetime, so each resolves to one shared instance per container. It also
 * registers a logger and a products repository that is loaded up front. It then publishes the
 * container through CommonServiceLocator so that code can resolve from ServiceLocator.Current.
 */
using Talralor.DotNETLibrary.Log;
using Talralor.UniversalRemoteControlLibrary.Product;
using Selderex.Models.Gateways;
using CommonServiceLocator;
using System.Reflection;
using Unity;
using Unity.ServiceLocation;

namespace Selderex
{
	public static class Bootstrap
	{
		

		/// <summary>
		/// Delayed init to be manually called. Must be called before the ServiceLocator is
		/// accessed and must be called exactly once.
		/// </summary>
		public static IUnityContainer Init(IUnityContainer container)
		{
            // Loaded before registration so that every consumer is handed this same repository
            // instance.
            ProductsRepository repo = ProductsRepository.LoadOrCreate();
			container
				.RegisterType<MainViewModel>(new Unity.Lifetime.ContainerControlledLifetimeManager())
				.RegisterType<PresetsModel>(new Unity.Lifetime.ContainerControlledLifetimeManager())
				.RegisterType<SettingsViewModel>(new Unity.Lifetime.ContainerControlledLifetimeManager())
                .RegisterInstance<ILog>(LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType))
				.RegisterType<ProductSettingsManager>(new Unity.Lifetime.ContainerControlledLifetimeManager())
                .RegisterInstance(repo, new Unity.Lifetime.ContainerControlledLifetimeManager())
				.RegisterType<GatewayManager>(new Unity.Lifetime.ContainerControlledLifetimeManager());
			
            var locator = new UnityServiceLocator(container);

			// From here on ServiceLocator.Current resolves from this container; PresetsModel
			// depends on that in its constructor.
			ServiceLocator.SetLocatorProvider(() => locator);

			return container;
		}
	}
}
