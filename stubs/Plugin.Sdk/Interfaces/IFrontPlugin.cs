// Stand-in for the plugin SDK.
using System.Collections.Generic;
using System.Reactive.Disposables;
using Autofac;

namespace Plugin.Sdk.Interfaces
{
    public interface IFrontPlugin
    {
        Dictionary<string, string> GetTags(IComponentContext context);

        void Configuration(ContainerBuilder builder);

        void Run(IContainer container, CompositeDisposable subscription);

        void Stop(IContainer container);
    }
}
