/*
 * Placeholder environment: its name is "Empty" and every connection property returns the text
 * "Environment is empty" rather than a usable connection string.
 */
using System;
using System.Threading.Tasks;

namespace Pellanex.Core.Settings
{
    public class EmptyEnvironment : IApplicationEnvironment
    {
        public string EnvironmentName
        {
            get
            {
                return "Empty";
            }
        }

        public string CoreDbConnection
        {
            get
            {
                return "Environment is empty";
            }
        }

        public string ProjectDbConnection
        {
            get
            {
                return "Environment is empty";
            }
        }

        public string StorageConnection
        {
            get
            {
                return "Environment is empty";
            }
        }

        /// <summary>
        /// Throws synchronously, so passing this to ApplicationSettings.SetEnvironment throws after
        /// it has already been stored as current.
        /// </summary>
        public Task Activate()
        {
            throw new NotImplementedException("Empty environment cannot be activated");
        }
    }
}
