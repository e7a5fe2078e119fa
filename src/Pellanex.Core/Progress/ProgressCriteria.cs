using System;
using System.Threading;

namespace Pellanex.Core.Progress
{
    /// <summary>
    /// Used within API and business model processing functions to
    /// simplify use of the various objects used in Task progression.
    /// </summary>
    [Serializable]
    public class ProgressCriteria
    {
        public IProgress<ProgressTask> Progress { get; private set; }
        public ProgressTask Arguments { get; private set; }
        public CancellationToken CT { get; private set; }

        public ProgressCriteria(IProgress<ProgressTask> progress, ProgressTask args, CancellationToken ct)
        {
            this.Progress = progress;
            Arguments = args;
            CT = ct;
        }

        /// <summary>
        /// Reports the same Arguments instance every time, so its fields should be updated before
        /// each call. Progress must not be null.
        /// </summary>
        public void Report()
        {
            Progress.Report(Arguments);
        }
    }
}
