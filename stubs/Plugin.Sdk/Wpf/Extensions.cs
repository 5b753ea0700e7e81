// Stand-in for the plugin SDK.
using System;
using System.Linq;
using System.Reactive;
using System.Reactive.Concurrency;
using System.Reflection;
using System.Threading;
using System.Windows;
using Autofac;
using Plugin.Sdk.Extensions.Builder;
using ReactiveUI;

namespace Plugin.Sdk.Wpf.Extensions
{
    public static class ScreenExtensions
    {
        public static ContainerBuilder RegisterScreens(this ContainerBuilder builder, Assembly assembly)
        {
            var types = assembly.LoadableTypes();
            builder.RegisterTypes(types).AsClosedTypesOf(typeof(IViewFor<>));
            builder.RegisterTypes(types.Where(type => type.Name.EndsWith("ViewModel")).ToArray());
            builder.RegisterType<Convention.WpfConvention>().As<IActivationForViewFetcher, ICreatesObservableForProperty>().SingleInstance();
            return builder;
        }

        public static void ShowScreen<T>(Func<T> createViewModel, Func<T, IObservable<Unit>> close)
        {
            var thread = new Thread(() =>
            {
                RxApp.MainThreadScheduler = DispatcherScheduler.Current;
                var viewModel = createViewModel();
                var view = ViewLocator.Current.ResolveView(viewModel);
                view.ViewModel = viewModel;
                var window = new Window { Content = view, SizeToContent = SizeToContent.WidthAndHeight };
                close(viewModel).Subscribe(_ => window.Close());
                window.ShowDialog();
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
        }
    }
}
