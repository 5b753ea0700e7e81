// Stand-in for the plugin SDK.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Plugin.Sdk.Wpf.Services
{
    public class ResourceService
    {
        public bool DarkMode { get; set; }

        public void SetTheme(ResourceDictionary resources)
        {
            var background = DarkMode ? Brushes.Black : Brushes.White;
            resources[SystemColors.WindowBrushKey] = background;
            resources[SystemColors.ControlTextBrushKey] = DarkMode ? Brushes.White : Brushes.Black;
            resources[typeof(Grid)] = Style(typeof(Grid), Panel.BackgroundProperty, background);
            resources[typeof(Button)] = Style(typeof(Button), Control.BackgroundProperty, DarkMode ? Brushes.DimGray : Brushes.Gainsboro);
        }

        private static Style Style(Type type, DependencyProperty property, Brush brush) => new Style(type) { Setters = { new Setter(property, brush) } };
    }
}
