/*
 * xUnit tests that start the plugin through EntryPoint and use the container it places in the
 * SDK's PluginContext. They check the lifetime of the plugins-menu button and that dark mode
 * survives a save and a reload.
 */
using System.IO;
using System.Reactive.Linq;
using System.Threading.Tasks;
using Autofac;
using LazyCache;
using Plugin.App.Services;
using Plugin.App.Wpf.ViewModels;
using Resto.Front.Api.UI;
using Xunit;

namespace Plugin.Tests
{
    public class PluginTests
    {
        [Fact]
        public void StartAddsTheButtonAndStopRemovesIt()
        {
            var menu = Resto.Front.Api.PluginContext.Operations.PluginsMenu;
            using (new EntryPoint())
            {
                Assert.NotNull(Sdk.Wpf.PluginContext.Container.Resolve<IAppCache>());
                Assert.Equal(new[] { "Keyboard test" }, menu.Keys);
            }
            // Disposing must remove the button from the shared static menu again.
            Assert.Empty(menu);
        }

        [Fact]
        public async Task ContinueSavesTheTheme()
        {
            using (new EntryPoint())
            {
                var container = Sdk.Wpf.PluginContext.Container;
                // With no file present, the first view model starts from defaults, so DarkMode is
                // false.
                File.Delete(container.Resolve<GeneralConstantsService>().ConfigPath);
                var viewModel = container.Resolve<KeyboardTestViewModel>(TypedParameter.From<IViewManager>(null));
                Assert.False(viewModel.DarkMode);
                viewModel.DarkMode = true;
                await viewModel.SaveConfigCommand.Execute();
                // A fresh view model rereads the file written by the awaited save.
                Assert.True(container.Resolve<KeyboardTestViewModel>(TypedParameter.From<IViewManager>(null)).DarkMode);
            }
        }
    }
}
