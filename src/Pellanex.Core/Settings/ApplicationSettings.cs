/*
 * Holds the process-wide current environment and exposes its name and connection strings, read
 * from it on every access. Until an environment is set, the EmptyEnvironment from the static
 * constructor answers with placeholder text.
 */
using System;
using System.Threading.Tasks;

namespace Pellanex.Core.Settings
{
    public static class ApplicationSettings
    {
        const string SharedModelMetadata = "SHAREDDBMODEL";

        /// <summary>
        /// Setting this to null makes every forwarding property throw NullReferenceException.
        /// </summary>
        public static IApplicationEnvironment CurrentEnvironment { get; set; }

        public static string EnvironmentName {
            get { return CurrentEnvironment.EnvironmentName; }
        }

        public static string CoreDbConnection
        {
            get
            {
                return CurrentEnvironment.CoreDbConnection;
            }
        }

        public static string ProjectDbConnection
        {
            get
            {
                return CurrentEnvironment.ProjectDbConnection;
            }
        }

        public static string StorageConnection
        {
            get
            {
                return CurrentEnvironment.StorageConnection;
            }
        }

        static ApplicationSettings()
        {
            CurrentEnvironment = new EmptyEnvironment();
        }

        /// <summary>
        /// The setter stays public, so assigning CurrentEnvironment directly skips the null check
        /// and Activate. Await the returned activation before relying on the connection strings.
        /// </summary>
        public static Task SetEnvironment(IApplicationEnvironment environment)
        {
            if (environment == null)
            {
                throw new ArgumentNullException("Environment cannot be null");
            }
            // The environment is stored before Activate runs, so if activation throws or its task
            // fails, the new environment stays current.
            CurrentEnvironment = environment;
            return CurrentEnvironment.Activate();
        }
    }
}
