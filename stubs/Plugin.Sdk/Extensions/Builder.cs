// Stand-in for the plugin SDK; this plug-in has no workers, handlers or processors.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Disposables;
using System.Reflection;
using Autofac;
using Plugin.Sdk.Interfaces;
using Serilog;

namespace Plugin.Sdk.Extensions.Builder
{
    public static class ContainerBuilderExtensions
    {
        public static ContainerBuilder AddIiko(this ContainerBuilder builder)
        {
            builder.RegisterInstance(Resto.Front.Api.PluginContext.Log);
            builder.RegisterInstance(Resto.Front.Api.PluginContext.Operations);
            return builder;
        }

        public static ContainerBuilder AddLogger(this ContainerBuilder builder, Func<LoggerConfiguration> configuration, Func<IComponentContext, Dictionary<string, string>> getTags)
        {
            builder.Register(context => Log.Logger = getTags(context).Aggregate(configuration(), (config, tag) => config.Enrich.WithProperty(tag.Key, tag.Value)).CreateLogger()).As<ILogger>().SingleInstance().AutoActivate();
            return builder;
        }

        public static ContainerBuilder AddGeneralConstantsService<T>(this ContainerBuilder builder)
        {
            builder.RegisterType<T>().AsSelf().AsImplementedInterfaces().SingleInstance();
            return builder;
        }

        public static ContainerBuilder RegisterServices(this ContainerBuilder builder, Assembly assembly)
        {
            var types = assembly.LoadableTypes().Concat(typeof(ContainerBuilderExtensions).Assembly.LoadableTypes());
            builder.RegisterTypes(types.Where(type => type.Namespace?.EndsWith(".Services") == true).ToArray()).AsSelf().AsImplementedInterfaces().SingleInstance();
            return builder;
        }

        public static ContainerBuilder AddPluginConfigurations(this ContainerBuilder builder, IFrontPlugin plugin)
        {
            plugin.Configuration(builder);
            return builder;
        }

        public static ContainerBuilder AddAndRegisterWorkers(this ContainerBuilder builder, Assembly assembly, CompositeDisposable subscription) => builder;

        public static ContainerBuilder AddAndRegisterHandlers(this ContainerBuilder builder, Assembly assembly, CompositeDisposable subscription) => builder;

        public static ContainerBuilder AddAndRegisterPaymentProcessors(this ContainerBuilder builder, Assembly assembly, CompositeDisposable subscription) => builder;

        public static ContainerBuilder AddAndRegisterChequeTaskProcessor(this ContainerBuilder builder, Assembly assembly, CompositeDisposable subscription) => builder;

        internal static Type[] LoadableTypes(this Assembly assembly)
        {
            try
            {
                return assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                return e.Types.Where(type => type != null).ToArray();
            }
        }
    }
}
