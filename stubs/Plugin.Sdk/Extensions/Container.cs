// Stand-in for the plugin SDK.
using System;
using System.Linq;
using System.Reactive.Disposables;
using Autofac;
using Autofac.Core;
using Plugin.Sdk.Interfaces;
using Splat;

namespace Plugin.Sdk.Extensions.Container
{
    public static class ContainerExtensions
    {
        public static IContainer SetContainerToLocator(this IContainer container, Action<IContainer> setContainer)
        {
            setContainer(container);
            return container;
        }

        public static IContainer SetReactiveLifetimeScope(this IContainer container)
        {
            foreach (var type in container.ComponentRegistry.Registrations.SelectMany(registration => registration.Services).OfType<TypedService>().Select(service => service.ServiceType))
            {
                Locator.CurrentMutable.Register(() => container.Resolve(type), type);
            }
            return container;
        }

        public static IContainer CreateAllWithPrecreationAttribute(this IContainer container) => container;

        public static IContainer RunPlugin(this IContainer container, IFrontPlugin plugin, CompositeDisposable subscription)
        {
            plugin.Run(container, subscription);
            return container;
        }
    }
}
