using System;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Syncfusion.Blazor.SplitButtons;
using SyncfusionSchedulerDeleteBug.Blazor.Server.Shared;

namespace SyncfusionSchedulerDeleteBug.Blazor.Server.Pages {
    public partial class Index {
        [Inject]
        private NavigationManager Navigation { get; set; }

        /// <summary>
        /// The time chosen in the picker; empty until one is chosen.
        /// </summary>
        public DateTime? DefaultTimeValue { get; set; }

        /// <summary>
        /// Time-zone source of the picker, like Calendar's.
        /// </summary>
        public string[] GroupData;

        public SfProgressButton LoginButton { get; set; }
        public Error ErrorComponent { get; set; }

        /// <summary>
        /// Goes to the calendar.
        /// </summary>
        public void LoginClick(MouseEventArgs args) {
            Navigation.NavigateTo("/calendar");
        }
    }
}
