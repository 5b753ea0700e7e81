using System.Collections.Generic;
using System.Reactive.Disposables;
using Autofac;
using LazyCache;
using Plugin.Sdk.Interfaces;

namespace Plugin
{
    public class FrontPlugin : IFrontPlugin
    {
        public Dictionary<string, string> GetTags(IComponentContext context) => new Dictionary<string, string>()
        {
        };

        public void Configuration(ContainerBuilder builder)
        {
            builder.Register(context => new CachingService()).As<IAppCache>().SingleInstance();
        }

        public void Run(IContainer container, CompositeDisposable subscription)
        {
        }

        public void Stop(IContainer container)
        {
        }
    }
}
