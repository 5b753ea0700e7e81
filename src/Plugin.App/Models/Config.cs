/*
 * Settings saved as XML: a pickup period defaulting to 60 and a dark-mode flag.
 */
namespace Plugin.App.Models
{
    public class Config
    {
        public int UpdatesPickupPeriod { get; set; } = 60;

        public bool DarkMode { get; set; }
    }
}
