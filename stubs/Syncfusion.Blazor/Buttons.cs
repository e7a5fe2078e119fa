// Stand-in for Syncfusion's Blazor library, which the registry here does not serve.
// Buttons (enums), SplitButtons (progress button and its settings) and Navigations (ClickEventArgs).
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Syncfusion.Blazor.Buttons;

namespace Syncfusion.Blazor.Buttons {
    public enum ContentType { Text, IconOnly, TextAndImage }

    public enum ImagePosition { Left, Right, Top, Bottom }
}

namespace Syncfusion.Blazor.Navigations {
    /// <summary>
    /// Has no members in this stub, unlike Syncfusion's toolbar ClickEventArgs, which carries the
    /// clicked Item and a Cancel flag.
    /// </summary>
    public class ClickEventArgs {
    }
}

namespace Syncfusion.Blazor.SplitButtons {
    /// <summary>
    /// A button holding its child content (the image span); while OnClick runs it is disabled and
    /// shows the progress Content of its ButtonProgressSettings.
    /// </summary>
    public class SfProgressButton : ComponentBase {
        private bool _busy;
        private bool _active;

        [Parameter] public bool IsToggle { get; set; }
        [Parameter] public ContentType ContentType { get; set; }
        [Parameter] public EventCallback<MouseEventArgs> OnClick { get; set; }
        [Parameter] public RenderFragment ChildContent { get; set; }

        internal ButtonProgressSettings Progress { get; set; }

        private async Task ClickAsync(MouseEventArgs args) {
            if (_busy) {
                return;
            }
            if (IsToggle) {
                _active = !_active;
            }
            // The busy, disabled state lasts exactly as long as the OnClick handler runs here,
            // whereas Syncfusion's progress button runs its progress for a set Duration.
            _busy = true;
            try {
                await OnClick.InvokeAsync(args);
            } finally {
                _busy = false;
            }
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder) {
            builder.OpenElement(0, "button");
            builder.AddAttribute(1, "type", "button");
            builder.AddAttribute(2, "class", "e-btn e-progress-btn" + (_busy ? " e-progress-active" : "") + (_active ? " e-active" : ""));
            builder.AddAttribute(3, "disabled", _busy);
            builder.AddAttribute(4, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ClickAsync));
            builder.OpenComponent<CascadingValue<SfProgressButton>>(5);
            builder.AddAttribute(6, "Value", this);
            builder.AddAttribute(7, "IsFixed", true);
            builder.AddAttribute(8, "ChildContent", ChildContent);
            builder.CloseComponent();
            if (_busy && Progress != null) {
                builder.OpenElement(9, "span");
                builder.AddAttribute(10, "class", "e-btn-content e-progress");
                builder.AddContent(11, Progress.Content);
                builder.CloseElement();
            }
            builder.CloseElement();
        }
    }

    /// <summary>Progress settings of the enclosing SfProgressButton; renders nothing.</summary>
    public class ButtonProgressSettings : ComponentBase {
        [CascadingParameter] private SfProgressButton Button { get; set; }

        [Parameter] public string Target { get; set; }
        [Parameter] public string Content { get; set; }
        [Parameter] public bool Indeterminate { get; set; }
        [Parameter(CaptureUnmatchedValues = true)] public Dictionary<string, object> UnmatchedValues { get; set; }

        protected override void OnInitialized() {
            if (Button != null) {
                Button.Progress = this;
            }
        }
    }

    /// <summary>The button's image: a span with the IconCss classes.</summary>
    public class ButtonImageSettings : ComponentBase {
        [Parameter] public ImagePosition Position { get; set; }
        [Parameter] public string IconCss { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder) {
            builder.OpenElement(0, "span");
            builder.AddAttribute(1, "class", "e-btn-icon e-icon-" + Position.ToString().ToLowerInvariant() + " " + IconCss);
            builder.CloseElement();
        }
    }
}
