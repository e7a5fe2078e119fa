/*
 * Renders a main button, a toggle and, while open, a list of Items, all in one wrapper. The main
 * button passes the current Item to OnClickCallback, and the toggle flips isOpen. Choosing a list
 * entry makes it Item, closes the list and raises ItemChanged. The main button's content comes
 * from ContentTemplate, else from TextMapper(Item); list entries use ItemTemplate, else
 * TextMapper.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace MelsaLin.Blazor.Components {
    /// <summary>
    /// The main part acts on Item; the toggle opens a list of Items whose choice becomes Item.
    /// </summary>
    public class MdiSplitButton<TItem> : ComponentBase {
        /// <summary>
        /// Local to this component: it starts closed, and only the toggle and a choice change it.
        /// </summary>
        private bool isOpen;

        [Parameter]
        public string ListWidth { get; set; }

        [Parameter]
        public IEnumerable<TItem> Items { get; set; }

        [Parameter]
        public TItem Item { get; set; }

        [Parameter]
        public EventCallback<TItem> ItemChanged { get; set; }

        /// <summary>
        /// A plain Action rather than an EventCallback, so invoking it does not by itself re-render
        /// the parent.
        /// </summary>
        [Parameter]
        public Action<TItem> OnClickCallback { get; set; }

        [Parameter]
        public RenderFragment<TItem> TextMapper { get; set; }

        [Parameter]
        public RenderFragment ContentTemplate { get; set; }

        [Parameter]
        public RenderFragment<TItem> ItemTemplate { get; set; }

        /// <summary>
        /// Clicks stop at the wrapper: the host (a scheduler cell) does not handle them too.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder) {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "mdi-split-button");
            builder.AddEventStopPropagationAttribute(2, "onclick", true);
            builder.OpenElement(3, "button");
            builder.AddAttribute(4, "type", "button");
            builder.AddAttribute(5, "class", "mdi-split-main");
            builder.AddAttribute(6, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => OnClickCallback?.Invoke(Item)));
            // With both set, ContentTemplate wins and TextMapper is used only in the list; with
            // neither, the main button is empty.
            if (ContentTemplate != null)
            {
                builder.AddContent(7, ContentTemplate);
            }else if (TextMapper != null)
            {
                builder.AddContent(8, TextMapper(Item));
            }
            builder.CloseElement();
            builder.OpenElement(9, "button");
            builder.AddAttribute(10, "type", "button");
            builder.AddAttribute(11, "class", "mdi-split-toggle");
            builder.AddAttribute(12, "aria-expanded", isOpen ? "true" : "false");
            builder.AddAttribute(13, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => isOpen = !isOpen));
            builder.AddContent(14, "▾");
            builder.CloseElement();
            // A null Items hides the list even when isOpen is true.
            if (isOpen && Items != null)
            {
                builder.OpenElement(15, "ul");
                builder.AddAttribute(16, "class", "mdi-split-list");
                // ListWidth is used as given, so it needs to be a CSS length such as "12rem".
                builder.AddAttribute(17, "style", "width: " + ListWidth);
                RenderFragment<TItem> template = ItemTemplate ?? TextMapper;
                foreach (TItem item in Items)
                {
                    builder.OpenElement(18, "li");
                    builder.AddAttribute(19, "class", "mdi-split-item");
                    // foreach gives each iteration its own item, so each entry's handler chooses
                    // the entry it shows.
                    builder.AddAttribute(20, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => Choose(item)));
                    if (template != null) builder.AddContent(21, template(item));
                    builder.CloseElement();
                }
                builder.CloseElement();
            }
            builder.CloseElement();
        }

        private async Task Choose(TItem item) {
            // Item changes before ItemChanged is raised, so the main button shows the choice even
            // if the parent does not bind Item.
            Item = item;
            isOpen = false;
            await ItemChanged.InvokeAsync(item);
        }
    }
}
