// Stand-in for the plugin SDK.
using System.Windows.Controls;
using System.Windows.Input;
using Resto.Front.Api.UI;

namespace Plugin.Sdk.Wpf.Controls
{
    public class TouchInputWithDescription : TextBox
    {
        public IViewManager ViewManager { get; set; }

        protected override void OnPreviewMouseUp(MouseButtonEventArgs e)
        {
            base.OnPreviewMouseUp(e);
            if (ViewManager != null)
            {
                Text = ViewManager.ShowKeyboard(Text) ?? Text;
            }
        }
    }
}
