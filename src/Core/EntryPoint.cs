/*
 * Starts the plugin when the host creates this class and shuts it down in order on disposal. The
 * constructor builds an Autofac container in one chained call. Workers, handlers, payment
 * processors and the cheque task processor are registered from the executing assembly, all with
 * one shared CompositeDisposable. The chain then builds the container, hands it to the WPF plugin
 * context and ends with RunPlugin. Dispose stops the plugin, then disposes the container and the
 * shared subscriptions, then flushes Serilog.
 */
using System;
using System.Reactive.Disposables;
using System.Runtime.InteropServices;
using Autofac;
using Plugin.App.Services;
using Plugin.Sdk.Extensions.Builder;
using Plugin.Sdk.Extensions.Container;
using Plugin.Sdk.Wpf.Extensions;
using Resto.Front.Api;
using Resto.Front.Api.Attributes;
using Serilog;

namespace Plugin
{
    [PluginLicenseModuleId(21016318)]
    public sealed class EntryPoint : IFrontPlugin, IDisposable
    {
        private readonly IContainer _container;
        private readonly Sdk.Interfaces.IFrontPlugin _frontPlugin;
        private readonly CompositeDisposable _subscription;

        public EntryPoint()
        {
            try
            {
                var assembly = System.Reflection.Assembly.GetExecutingAssembly();

                _subscription = new CompositeDisposable();

                // Created before the container chain, because GetTags, AddPluginConfigurations and
                // RunPlugin all take this instance.
                _frontPlugin = new FrontPlugin();

                // Each registration that takes _subscription attaches its disposables to it, so
                // they are released together in Dispose. SetContainerToLocator comes right after
                // Build, because it needs the built container.
                _container = new ContainerBuilder()
                    .AddIiko()
                    .AddLogger(() => new LoggerConfiguration(), _frontPlugin.GetTags)
                    .AddAndRegisterWorkers(assembly, _subscription)
                    .AddAndRegisterHandlers(assembly, _subscription)
                    .AddGeneralConstantsService<GeneralConstantsService>()
                    .AddAndRegisterPaymentProcessors(assembly, _subscription)
                    .AddAndRegisterChequeTaskProcessor(assembly, _subscription)
                    .RegisterScreens(assembly)
                    .RegisterServices(assembly)
                    .AddPluginConfigurations(_frontPlugin)
                    .Build()
                    .SetContainerToLocator(Sdk.Wpf.PluginContext.SetContainer)
                    .SetReactiveLifetimeScope()
                    .CreateAllWithPrecreationAttribute()
                    .RunPlugin(_frontPlugin, _subscription);
            }
            catch (Exception e)
            {
                // The exception is logged and not rethrown, so a failed start does not throw out
                // of the constructor.
                PluginContext.Log.Error(e.Message, e);
            }
        }

        public void Dispose()
        {
            // Each step has its own try, so a failure in one still lets the others run.
            // InvalidComObjectException is logged only as a warning. The plugin is stopped while
            // the container is still alive and can resolve services.
            try { _frontPlugin.Stop(_container); } catch (InvalidComObjectException e) { PluginContext.Log.Warn(e.Message); } catch (Exception e) { PluginContext.Log.Error(e.Message, e); }
            try { _container.Dispose(); } catch (InvalidComObjectException e) { PluginContext.Log.Warn(e.Message); } catch (Exception e) { PluginContext.Log.Error(e.Message, e); }
            try { _subscription.Dispose(); } catch (InvalidComObjectException e) { PluginContext.Log.Warn(e.Message); } catch (Exception e) { PluginContext.Log.Error(e.Message, e); }
            Log.CloseAndFlush();
            PluginContext.Log.Info("Plugin stopped.");
        }
    }
}
