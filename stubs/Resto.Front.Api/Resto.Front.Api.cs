// Stand-in for iikoFront's plugin API.
using System;
using System.Collections.Generic;
using System.Reactive.Disposables;
using Resto.Front.Api.UI;

namespace Resto.Front.Api
{
    public interface IFrontPlugin
    {
    }

    public static class PluginContext
    {
        public static ConsoleLog Log { get; } = new ConsoleLog();
        public static PluginOperations Operations { get; } = new PluginOperations();
    }

    public class ConsoleLog
    {
        public void Info(string message) => Console.WriteLine(message);
        public void Warn(string message) => Console.WriteLine(message);
        public void Error(string message, Exception e) => Console.WriteLine(e);
    }

    public class PluginOperations
    {
        public Dictionary<string, Action<IViewManager>> PluginsMenu { get; } = new Dictionary<string, Action<IViewManager>>();

        public IDisposable AddButtonToPluginsMenu(string caption, Action<IViewManager> callback)
        {
            PluginsMenu.Add(caption, callback);
            return Disposable.Create(() => PluginsMenu.Remove(caption));
        }
    }
}

namespace Resto.Front.Api.Attributes
{
    public class PluginLicenseModuleIdAttribute : Attribute
    {
        public PluginLicenseModuleIdAttribute(int moduleId)
        {
        }
    }
}

namespace Resto.Front.Api.UI
{
    public interface IViewManager
    {
        string ShowKeyboard(string initialText);
    }
}
