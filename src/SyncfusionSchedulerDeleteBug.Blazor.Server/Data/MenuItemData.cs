/*
 * A menu entry: a title, an icon class, a type that defaults to Other, an optional value and
 * nested children. HasValue is true when Value isn't null.
 */
using System;
using System.Collections.Generic;

namespace SyncfusionSchedulerDeleteBug.Blazor.Server.Data {
    public class MenuItemData {
        public string Title { get; set; }
        public string IconCss { get; set; }
        public MenuType Type { get; set; } = MenuType.Other;
        public object Value { get; set; }
        public bool HasValue => Value != null;
        public IList<MenuItemData> Children { get; set; }
    }
}
