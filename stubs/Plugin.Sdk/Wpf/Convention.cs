// Stand-in for the plugin SDK.
using System;
using System.ComponentModel;
using System.Reactive.Linq;
using System.Windows;
using ReactiveUI;
using Expression = System.Linq.Expressions.Expression;

namespace Plugin.Sdk.Wpf.Convention
{
    public class WpfConvention : IActivationForViewFetcher, ICreatesObservableForProperty
    {
        public int GetAffinityForView(Type view) => typeof(FrameworkElement).IsAssignableFrom(view) ? 10 : 0;

        public IObservable<bool> GetActivationForView(IActivatableView view)
        {
            return Observable.FromEventPattern(view, "Loaded").Select(_ => true).Merge(Observable.FromEventPattern(view, "Unloaded").Select(_ => false));
        }

        public int GetAffinityForObject(Type type, string propertyName, bool beforeChanged = false) =>
            typeof(DependencyObject).IsAssignableFrom(type) && DependencyPropertyDescriptor.FromName(propertyName, type, type) != null ? 4 : 0;

        public IObservable<IObservedChange<object, object>> GetNotificationForProperty(object sender, Expression expression, string propertyName, bool beforeChanged = false, bool suppressWarnings = false)
        {
            var descriptor = DependencyPropertyDescriptor.FromName(propertyName, sender.GetType(), sender.GetType());
            return Observable.FromEventPattern(h => descriptor.AddValueChanged(sender, h), h => descriptor.RemoveValueChanged(sender, h))
                .Select(_ => new ObservedChange<object, object>(sender, expression, null));
        }
    }
}
