// Working replacement for the phone add-on: P opens the phone on its active contacts, Up and Down move between
// them, Return calls one, which rings for its DialTimeout and then answers; Back closes the phone.
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using GTA;

namespace iFruitAddon2
{
    public enum ContactIcon
    {
        LegendaryMotorsport,
        LSCustoms,
        Property_CarModShop
    }

    public delegate void ContactAnsweredEvent(iFruitContact contact);

    public class iFruitContact
    {
        internal readonly string name;

        public event ContactAnsweredEvent Answered;

        public int DialTimeout { get; set; }

        public bool Active { get; set; }

        public ContactIcon Icon { get; set; }

        public iFruitContact(string name)
        {
            this.name = name;
        }

        internal void Answer()
        {
            Answered?.Invoke(this);
        }
    }

    public class CustomiFruit
    {
        public List<iFruitContact> Contacts { get; } = new List<iFruitContact>();

        bool open;
        int highlighted;
        iFruitContact calling;
        int callStart;

        public void Update()
        {
            if (!open)
            {
                if (!Game.IsKeyJustPressed(Keys.P))
                {
                    return;
                }
                open = true;
                highlighted = 0;
            }

            List<iFruitContact> active = Contacts.Where(contact => contact.Active).ToList();
            if (calling != null)
            {
                if (Game.GameTime - callStart >= calling.DialTimeout)
                {
                    iFruitContact answered = calling;
                    calling = null;
                    answered.Answer();
                }
            }
            else if (Game.IsKeyJustPressed(Keys.Up))
            {
                highlighted = (highlighted + active.Count - 1) % active.Count;
            }
            else if (Game.IsKeyJustPressed(Keys.Down))
            {
                highlighted = (highlighted + 1) % active.Count;
            }
            else if (Game.IsKeyJustPressed(Keys.Return))
            {
                calling = active[highlighted];
                callStart = Game.GameTime;
            }
            else if (Game.IsKeyJustPressed(Keys.Back))
            {
                Close();
            }

            if (open)
            {
                Draw(active);
            }
        }

        public void Close()
        {
            open = false;
            calling = null;
        }

        /// <summary>
        /// The phone is drawn as lines of text through UI.Draw, while the add-on shows its contacts
        /// on the game's own phone screen.
        /// </summary>
        void Draw(List<iFruitContact> active)
        {
            StringBuilder text = new StringBuilder("Phone");
            if (calling != null)
            {
                text.Append("\n  Calling " + calling.name + "...");
            }
            else
            {
                for (int i = 0; i < active.Count; i++)
                {
                    text.Append("\n" + (i == highlighted ? "> " : "  ") + "[" + active[i].Icon + "] " + active[i].name);
                }
            }
            UI.Draw(text.ToString());
        }
    }
}
