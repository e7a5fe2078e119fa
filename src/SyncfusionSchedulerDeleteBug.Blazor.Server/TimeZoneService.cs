using SyncfusionSchedulerDeleteBug.Business.Interfaces;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace SyncfusionSchedulerDeleteBug.Blazor.Server {
    public sealed partial class TimeZoneService {
        /// <summary>
        /// True once the user's offset has been detected.
        /// </summary>
        public bool DetectedTimeZoneOffset { get; set; }
        /// <summary>
        /// The user's offset from UTC; zero until one is detected.
        /// </summary>
        public TimeSpan DetectedDateOffset { get; set; }
        /// <summary>
        /// Looks up the offset only while DetectedTimeZoneOffset is false, then converts the
        /// current UTC instant to that offset.
        /// </summary>
        public async ValueTask<DateTimeOffset> GetLocalDateTime() {
            if (!DetectedTimeZoneOffset) {
                await GetUserOffset();
            }
            return DateTimeOffset.UtcNow.ToOffset(DetectedDateOffset);
        }
        /// <summary>
        /// Clears the detection flag and returns the stored offset as it is.
        /// </summary>
        public async ValueTask<TimeSpan?> GetUserOffset() {
            DetectedTimeZoneOffset = false;
            return DetectedDateOffset;
        }
        /// <summary>
        /// The offset is refreshed only for a non-empty list, but ApplyUserOffset runs on every
        /// list, including an empty one.
        /// </summary>
        public async Task ApplyOffset(IHoldOffsetDates list) {
            if (list.Any()) {
                await GetUserOffset();
            }
            list.ApplyUserOffset(DetectedDateOffset);
        }
    }
}
