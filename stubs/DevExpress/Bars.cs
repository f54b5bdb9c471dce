/*
 * Stand-in for DevExpress WinForms bars (not served here): at EndInit the bar manager builds its
 * bars as Windows Forms strips (main menu, toolbars with caption and image, status bar) inside the
 * dock controls, and raises ItemClick when an item is clicked.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
    public enum BarCanDockStyle { All, Bottom, Top, Left, Right, Floating }

    public enum BarDockStyle { None, Left, Top, Right, Bottom, Standalone }

    public enum BarItemPaintStyle { Standard, Caption, CaptionInMenu, CaptionGlyph }

    public enum BarLinkUserDefines { None, Caption, PaintStyle }

    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item)
        {
            this.Item = item;
        }

        public BarItem Item { get; }
    }

    public class LinkPersistInfo
    {
        public LinkPersistInfo(BarItem item, bool beginGroup = false)
        {
            this.Item = item;
            this.BeginGroup = beginGroup;
        }

        /// <summary>
        /// This stub ignores the user-defines and paint-style arguments, so the link uses the
        /// item's own caption and style, whereas in DevExpress they give the link its own paint
        /// style.
        /// </summary>
        public LinkPersistInfo(BarLinkUserDefines userDefine, BarItem item, BarItemPaintStyle paintStyle)
            : this(item)
        {
        }

        public bool BeginGroup { get; }
        public BarItem Item { get; }
    }

    public class BarItem : Component
    {
        private readonly List<ToolStripItem> _links = new List<ToolStripItem>();
        private bool _enabled = true;

        public event ItemClickEventHandler ItemClick;

        public string Caption { get; set; }
        public int Id { get; set; }
        public int ImageIndex { get; set; } = -1;
        public int ImageIndexDisabled { get; set; } = -1;
        public string Name { get; set; }
        public BarItemPaintStyle PaintStyle { get; set; }

        public bool Enabled
        {
            get { return _enabled; }
            set
            {
                _enabled = value;
                _links.ForEach(l => l.Enabled = value);
            }
        }

        internal virtual ToolStripItem CreateLink(BarManager manager, bool inMenu)
        {
            ToolStripItem link = inMenu ? (ToolStripItem)new ToolStripMenuItem(this.Caption) : new ToolStripButton(this.Caption);
            var images = manager.Images as ImageList;
            // Images appear only on toolbar buttons in this stub, and ImageIndexDisabled is
            // ignored; DevExpress also shows item images in menus.
            if (!inMenu && images != null && this.ImageIndex >= 0 && this.ImageIndex < images.Images.Count)
            {
                link.Image = images.Images[this.ImageIndex];
                link.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
            }
            link.Click += (s, e) => this.ItemClick?.Invoke(manager, new ItemClickEventArgs(this));
            return this.AddLink(link);
        }

        protected ToolStripItem AddLink(ToolStripItem link)
        {
            link.Name = this.Name;
            link.Enabled = _enabled;
            _links.Add(link);
            return link;
        }
    }

    public class BarButtonItem : BarItem
    {
    }

    public class BarSubItem : BarItem
    {
        public List<LinkPersistInfo> LinksPersistInfo { get; } = new List<LinkPersistInfo>();

        internal override ToolStripItem CreateLink(BarManager manager, bool inMenu)
        {
            var menu = new ToolStripMenuItem(this.Caption);
            menu.DropDownItems.AddRange(manager.CreateLinks(this.LinksPersistInfo, true));
            return this.AddLink(menu);
        }
    }

    public class BarOptions
    {
        public bool AllowQuickCustomization { get; set; }
        public bool DisableClose { get; set; }
        public bool DisableCustomization { get; set; }
        public bool DrawDragBorder { get; set; }
        public bool UseWholeRow { get; set; }
    }

    public class Bar
    {
        public string BarName { get; set; }
        public BarCanDockStyle CanDockStyle { get; set; }
        public int DockCol { get; set; }
        public int DockRow { get; set; }
        public BarDockStyle DockStyle { get; set; }
        public List<LinkPersistInfo> LinksPersistInfo { get; } = new List<LinkPersistInfo>();
        public BarOptions OptionsBar { get; } = new BarOptions();
        public string Text { get; set; }
    }

    public class BarDockControl : Control
    {
    }

    public class BarManager : Component, ISupportInitialize
    {
        public BarManager()
        {
        }

        public BarManager(IContainer container)
        {
            container.Add(this);
        }

        public List<Bar> Bars { get; } = new List<Bar>();
        public List<BarDockControl> DockControls { get; } = new List<BarDockControl>();
        public Control Form { get; set; }
        public object Images { get; set; }
        public List<BarItem> Items { get; } = new List<BarItem>();
        public Bar MainMenu { get; set; }
        public int MaxItemId { get; set; }
        public Bar StatusBar { get; set; }

        public void BeginInit()
        {
        }

        /// <summary>Builds each bar as a strip in the dock control of its side, row 0 outermost.</summary>
        public void EndInit()
        {
            foreach (Bar bar in this.Bars.OrderByDescending(b => b.DockRow))
            {
                ToolStrip strip = bar == this.MainMenu ? new MenuStrip() : bar == this.StatusBar ? new StatusStrip() : new ToolStrip();
                strip.Text = bar.Text;
                strip.Items.AddRange(this.CreateLinks(bar.LinksPersistInfo, bar == this.MainMenu));
                // Only top and bottom docking exist here: a bar docked Left, Right, None or
                // Standalone goes to the top, and DockCol is ignored, so each bar takes its own
                // row. DevExpress places bars on their own side and lets bars share a row.
                DockStyle side = bar.DockStyle == BarDockStyle.Bottom ? DockStyle.Bottom : DockStyle.Top;
                strip.Dock = side;
                BarDockControl dock = this.DockControls.First(d => d.Dock == side);
                dock.Controls.Add(strip);
                dock.Height = dock.Controls.Cast<Control>().Sum(c => c.Height);
            }
        }

        internal ToolStripItem[] CreateLinks(IEnumerable<LinkPersistInfo> links, bool inMenu)
        {
            var items = new List<ToolStripItem>();
            foreach (LinkPersistInfo link in links)
            {
                if (link.BeginGroup)
                    items.Add(new ToolStripSeparator());
                items.Add(link.Item.CreateLink(this, inMenu));
            }
            return items.ToArray();
        }
    }
}
