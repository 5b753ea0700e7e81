/*
 * Adds a plugins-menu button that opens the keyboard test screen and registers one shared cache.
 * It also supplies an empty set of log tags.
 */
using System.Collections.Generic;
using System.Reactive.Disposables;
using Autofac;
using LazyCache;
using Plugin.App.Wpf.ViewModels;
using Plugin.Sdk.Interfaces;
using Plugin.Sdk.Wpf.Extensions;

namespace Plugin
{
    public class FrontPlugin : IFrontPlugin
    {
        public Dictionary<string, string> GetTags(IComponentContext context) => new Dictionary<string, string>()
        {
        };

        public void Configuration(ContainerBuilder builder)
        {
            // SingleInstance makes every resolution of IAppCache return the same CachingService.
            builder.Register(context => new CachingService()).As<IAppCache>().SingleInstance();
        }

        public void Run(IContainer container, CompositeDisposable subscription)
        {
            // A new view model is resolved on each click, with viewManager passed as a typed
            // parameter. The button's registration is added to the shared subscription and
            // disposed with it.
            Resto.Front.Api.PluginContext.Operations.AddButtonToPluginsMenu("Keyboard test", viewManager => ScreenExtensions.ShowScreen(
                () => container.Resolve<KeyboardTestViewModel>(TypedParameter.From(viewManager)), viewModel => viewModel.CloseCommand)).DisposeWith(subscription);
        }

        public void Stop(IContainer container)
        {
        }
    }
}
