/*
 * Supplies a key read once from appSettings, under "PKey" or a caller-chosen name; both getters
 * return that cached string, and a missing setting gives null.
 */
using System.Configuration;
using System.Threading.Tasks;

namespace Pellanex.Core.Security
{
    public class AppConfigStrategy : IKeyStrategy
    {
        private string _key;

        public AppConfigStrategy()
        {
            this._key = ConfigurationManager.AppSettings["PKey"];
        }

        public AppConfigStrategy(string keyname)
        {
            this._key = ConfigurationManager.AppSettings[keyname];
        }

        public string GetKey()
        {
            return _key;
        }

        public Task<string> GetKeyAsync()
        {
            return Task.FromResult<string>(this._key);
        }
    }
}
