/*
 * Points to config.xml in the folder of the assembly that holds this class.
 */
using System.IO;

namespace Plugin.App.Services
{
    public class GeneralConstantsService
    {
        public string ConfigPath { get; } = Path.Combine(Path.GetDirectoryName(typeof(GeneralConstantsService).Assembly.Location), "config.xml");
    }
}
