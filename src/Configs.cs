/*
 * Exposes the CodeFolder and CodeFile values from the application's appSettings configuration.
 */
using System.Configuration;

namespace Configs
{
    class Configs
    {
        public string CodeFolder => ConfigurationManager.AppSettings["CodeFolder"];
        public string CodeFile => ConfigurationManager.AppSettings["CodeFile"];
    }
}
