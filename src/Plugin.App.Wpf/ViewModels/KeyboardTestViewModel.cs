/*
 * Backs a keyboard-test screen and keeps its dark-mode choice in an XML config file. The
 * constructor loads that file from the path given by GeneralConstantsService, falls back to
 * defaults when the file is absent, and copies the stored flag into both DarkMode and the shared
 * ResourceService. Saving runs the other way on a background task and rewrites the whole file. The
 * text properties are plain auto-properties that raise no change notifications.
 */
using System.IO;
using System.Reactive;
using System.Threading.Tasks;
using System.Xml.Serialization;
using Plugin.App.Models;
using Plugin.App.Services;
using Plugin.Sdk.Wpf.Services;
using ReactiveUI;
using Resto.Front.Api.UI;

namespace Plugin.App.Wpf.ViewModels
{
    public class KeyboardTestViewModel : ReactiveObject
    {
        private readonly string _configPath;
        private readonly ResourceService _resourceService;
        private readonly XmlSerializer _serializer = new XmlSerializer(typeof(Config));
        private bool _darkMode;

        public KeyboardTestViewModel(IViewManager viewManager, GeneralConstantsService constants, ResourceService resourceService)
        {
            ViewManager = viewManager;
            _configPath = constants.ConfigPath;
            _resourceService = resourceService;
            LoadConfigCommand = ReactiveCommand.Create(LoadConfig);
            // Task.Run moves the file write off the calling thread, and awaiting Execute, as the
            // tests do, waits for the write to finish.
            SaveConfigCommand = ReactiveCommand.CreateFromTask(() => Task.Run(SaveConfig));
            CloseCommand = ReactiveCommand.Create(() => { });
            LoadConfig();
        }

        public IViewManager ViewManager { get; }
        public string IikoInput { get; set; }
        public string IikoInputPassword { get; set; }
        public string IikoInputLimited { get; set; }
        public string IikoInputPincode { get; set; }
        public string IikoInputDate { get; set; }
        public string IikoInputPhoneNumber { get; set; }
        public string Input { get; set; }
        public string Password { get; set; }
        public string Limited { get; set; }
        public string Pincode { get; set; }
        public string Date { get; set; }
        public string PhoneNumber { get; set; }

        public bool DarkMode
        {
            get => _darkMode;
            set => this.RaiseAndSetIfChanged(ref _darkMode, value);
        }

        public Config ConfigTemp { get; private set; }
        public ReactiveCommand<Unit, Unit> LoadConfigCommand { get; }
        public ReactiveCommand<Unit, Unit> SaveConfigCommand { get; }
        public ReactiveCommand<Unit, Unit> CloseCommand { get; }

        private void LoadConfig()
        {
            // Defaults come first, so a missing file leaves ConfigTemp non-null with
            // UpdatesPickupPeriod 60 and DarkMode false.
            ConfigTemp = new Config();
            if (File.Exists(_configPath))
            {
                using (var stream = File.OpenRead(_configPath))
                {
                    ConfigTemp = (Config)_serializer.Deserialize(stream);
                }
            }
            DarkMode = _resourceService.DarkMode = ConfigTemp.DarkMode;
        }

        private void SaveConfig()
        {
            // Only DarkMode comes from the screen, and UpdatesPickupPeriod is written back as it
            // was loaded.
            ConfigTemp.DarkMode = _resourceService.DarkMode = DarkMode;
            using (var stream = File.Create(_configPath))
            {
                _serializer.Serialize(stream, ConfigTemp);
            }
        }
    }
}
