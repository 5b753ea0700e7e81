/*
 * Code-behind for the keyboard test screen, which links its input controls, theme radios and
 * buttons to KeyboardTestViewModel through ReactiveUI bindings. Once the control loads, the view
 * model's ViewManager is handed to six input controls and the view model's configuration is
 * loaded. The bindings are set up each time the view is activated and are released through the
 * CompositeDisposable that WhenActivated supplies.
 */
using System.Diagnostics;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using Plugin.App.Wpf.ViewModels;
using Plugin.Sdk.Wpf.Convention;
using Plugin.Sdk.Wpf.Converters;
using Plugin.Sdk.Wpf.Services;
using ReactiveUI;
using Splat;

// ReSharper disable ArrangeTypeModifiers

namespace Plugin.App.Wpf.Views
{
    public partial class KeyboardTestView : UserControl, IViewFor<KeyboardTestViewModel>
    {
        /// <summary>
        /// Storing ViewModel in a dependency property lets WPF bindings and ReactiveUI observe
        /// changes to it.
        /// </summary>
        public static readonly DependencyProperty ViewModelProperty = DependencyProperty.Register(nameof(ViewModel), typeof(KeyboardTestViewModel), typeof(KeyboardTestView));

        public KeyboardTestView()
        {
            InitializeComponent();
            this.WhenActivated(Bind);
            // The theme is applied only when a locator exists and a ResourceService is registered
            // in it; otherwise the call is skipped.
            Locator.Current?.GetService<ResourceService>()?.SetTheme(Resources);
        }

        public KeyboardTestViewModel ViewModel
        {
            get => (KeyboardTestViewModel)GetValue(ViewModelProperty);
            set => SetValue(ViewModelProperty, value);
        }

        object IViewFor.ViewModel
        {
            get => ViewModel;
            // A value of any type other than KeyboardTestViewModel throws InvalidCastException
            // here, while null is accepted.
            set => ViewModel = (KeyboardTestViewModel)value;
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // This needs ViewModel to be set before Loaded fires, since each line dereferences it.
            IikoInput.ViewManager = ViewModel.ViewManager;
            IikoInputPassword.ViewManager = ViewModel.ViewManager;
            IikoInputLimited.ViewManager = ViewModel.ViewManager;
            IikoInputPincode.ViewManager = ViewModel.ViewManager;
            IikoInputDate.ViewManager = ViewModel.ViewManager;
            IikoInputPhoneNumber.ViewManager = ViewModel.ViewManager;
            // RunAsync subscribes to the command right away, but its result is not awaited, so
            // loading runs without blocking the Loaded handler.
            Observable.RunAsync(ViewModel.LoadConfigCommand.Execute(), CancellationToken.None);
        }
        
        private void Bind(CompositeDisposable disposable)
        {
            // Two-way bindings: the first six link properties to controls of the same name, and
            // the next six link to differently named input controls.
            this.Bind(ViewModel, x => x.IikoInput, x => x.IikoInput.Text).DisposeWith(disposable);
            this.Bind(ViewModel, x => x.IikoInputPassword, x => x.IikoInputPassword.Text).DisposeWith(disposable);
            this.Bind(ViewModel, x => x.IikoInputLimited, x => x.IikoInputLimited.Text).DisposeWith(disposable);
            this.Bind(ViewModel, x => x.IikoInputPincode, x => x.IikoInputPincode.Text).DisposeWith(disposable);
            this.Bind(ViewModel, x => x.IikoInputDate, x => x.IikoInputDate.Text).DisposeWith(disposable);
            this.Bind(ViewModel, x => x.IikoInputPhoneNumber, x => x.IikoInputPhoneNumber.Text).DisposeWith(disposable);
            this.Bind(ViewModel, x => x.Input, x => x.Input.Text).DisposeWith(disposable);
            this.Bind(ViewModel, x => x.Password, x => x.PasswordInput.Text).DisposeWith(disposable);
            this.Bind(ViewModel, x => x.Limited, x => x.LimitedInput.Text).DisposeWith(disposable);
            this.Bind(ViewModel, x => x.Pincode, x => x.PincodeInput.Text).DisposeWith(disposable);
            this.Bind(ViewModel, x => x.Date, x => x.DateInput.Text).DisposeWith(disposable);
            this.Bind(ViewModel, x => x.PhoneNumber, x => x.PhoneNumberInput.Text).DisposeWith(disposable);
            
            // Two radios share one bool. DarkMode false gives DarkRadio unchecked and LightRadio
            // checked. Checking LightRadio writes back !true, which is false, so DarkMode stays
            // false. A null IsChecked counts as dark.
            this.Bind(ViewModel, x => x.DarkMode, x => x.DarkRadio.IsChecked, x => x, x => x ?? true).DisposeWith(disposable);
            this.Bind(ViewModel, x => x.DarkMode, x => x.LightRadio.IsChecked, x => !x, x => !(x ?? true)).DisposeWith(disposable);
            
            this.BindCommand(ViewModel, x => x.SaveConfigCommand, x => x.ContinueButton).DisposeWith(disposable);
            // While SaveConfigCommand runs, its IsExecuting value sets the whole view's Visibility
            // through TrueToHiddenConverter.
            this.WhenAnyObservable(x => x.ViewModel.SaveConfigCommand.IsExecuting).BindTo(this, x => x.Visibility, null, new TrueToHiddenConverter()).DisposeWith(disposable);
            this.BindCommand(ViewModel, x => x.CloseCommand, x => x.CloseButton).DisposeWith(disposable);

            // Debug.Write is compiled only in DEBUG builds. It runs on every activation and
            // dereferences ConfigTemp.
            Debug.Write(ViewModel.ConfigTemp.UpdatesPickupPeriod);
        }
    }
}
