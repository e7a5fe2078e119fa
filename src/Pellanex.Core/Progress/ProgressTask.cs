using System;

namespace Pellanex.Core.Progress
{
    /// <summary>
    /// Data object to return business object state to an updating process.
    /// </summary>
    public class ProgressTask
    {
        public string WindowTitle { get; set; }
        public string Title { get; set; }
        public string SubTitle { get; set; }
        /// <summary>
        /// Plain mutable values: nothing here limits the percentages to a range or ties IsComplete
        /// to them.
        /// </summary>
        public int ProgressPercentage { get; set; }
        public int SubProgressPercentage { get; set; }
        public bool IsComplete { get; set; }
        public bool CancelRequested { get; set; }
    }
}
