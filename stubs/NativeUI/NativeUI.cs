// Working replacement for the menu library: menus in pools that take the key just pressed and draw as text.
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using GTA;

namespace NativeUI
{
    public delegate void ItemSelectEvent(UIMenu sender, UIMenuItem selectedItem, int index);

    public delegate void MenuCloseEvent(UIMenu sender);

    public class Sprite
    {
        internal readonly string textureName;

        /// <summary>
        /// Only the texture name is kept, and position, size and dictionary are ignored. NativeUI's
        /// Sprite draws the texture; this one draws nothing, and the menu prints the name in
        /// brackets in place of its title.
        /// </summary>
        public Sprite(string textureDict, string textureName, Point position, Size size)
        {
            this.textureName = textureName;
        }
    }

    public class UIMenuItem
    {
        public string Text { get; set; }

        internal string rightLabel = "";

        public UIMenuItem(string text)
        {
            Text = text;
        }

        /// <summary>
        /// The description is dropped here, while NativeUI keeps it in the item's Description and
        /// shows it under the menu.
        /// </summary>
        public UIMenuItem(string text, string description) : this(text)
        {
        }

        public void SetRightLabel(string text)
        {
            rightLabel = text;
        }
    }

    public class UIMenu
    {
        readonly string title;
        readonly string subtitle;
        readonly List<UIMenuItem> items = new List<UIMenuItem>();
        Sprite banner;
        bool visible;
        int shownFrame;
        int highlighted;

        public event ItemSelectEvent OnItemSelect;
        public event MenuCloseEvent OnMenuClose;

        /// <summary>
        /// Stored but never read in this stub, while NativeUI uses it to turn mouse control of the
        /// menu on or off.
        /// </summary>
        public bool MouseControlsEnabled { get; set; }

        public UIMenu(string title, string subtitle)
        {
            this.title = title;
            this.subtitle = subtitle;
        }

        // Setting this from code raises no event. A menu shown during a frame takes keys from the next one on.
        public bool Visible
        {
            get { return visible; }
            set
            {
                if (value && !visible)
                {
                    shownFrame = Game.FrameCount;
                }
                visible = value;
            }
        }

        public void AddItem(UIMenuItem item)
        {
            items.Add(item);
        }

        public void SetBannerType(Sprite sprite)
        {
            banner = sprite;
        }

        internal void Process()
        {
            if (shownFrame != Game.FrameCount && items.Count > 0)
            {
                if (Game.IsKeyJustPressed(Keys.Up))
                {
                    highlighted = (highlighted + items.Count - 1) % items.Count;
                }
                else if (Game.IsKeyJustPressed(Keys.Down))
                {
                    highlighted = (highlighted + 1) % items.Count;
                }
                else if (Game.IsKeyJustPressed(Keys.Return))
                {
                    OnItemSelect?.Invoke(this, items[highlighted], highlighted);
                }
                else if (Game.IsKeyJustPressed(Keys.Back))
                {
                    visible = false;
                    OnMenuClose?.Invoke(this);
                }
            }

            if (visible)
            {
                Draw();
            }
        }

        void Draw()
        {
            StringBuilder text = new StringBuilder();
            text.AppendLine(banner != null ? "[" + banner.textureName + "]" : title);
            text.AppendLine(subtitle);
            for (int i = 0; i < items.Count; i++)
            {
                text.AppendLine((i == highlighted ? "> " : "  ") + items[i].Text + (items[i].rightLabel != "" ? " | " + items[i].rightLabel : ""));
            }
            UI.Draw(text.ToString().TrimEnd());
        }
    }

    public class MenuPool
    {
        readonly List<UIMenu> menus = new List<UIMenu>();

        public void Add(UIMenu menu)
        {
            menus.Add(menu);
        }

        public void ProcessMenus()
        {
            foreach (UIMenu menu in menus)
            {
                if (menu.Visible)
                {
                    menu.Process();
                }
            }
        }
    }
}
