/*
 * Creates the plugin entry point, prints the plugins-menu captions it registered, then disposes
 * it.
 */
using System;
using Resto.Front.Api;

namespace Host
{
    public static class Program
    {
        public static void Main()
        {
            using (new Plugin.EntryPoint())
            {
                Console.WriteLine("Plugins menu: " + string.Join(", ", PluginContext.Operations.PluginsMenu.Keys));
            }
        }
    }
}
