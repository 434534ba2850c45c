/*
 * Groups a character's items, statuses, skills and notes as four lists. Each list sits behind a
 * property whose setter replaces the list instance itself rather than copying its contents.
 */
using System.Collections.Generic;

namespace JayTranslator
{
    internal class Character
    {
        /// <summary>
        /// Starts with one item named "sad", so Items is never empty on a new Character.
        /// </summary>
        List<Item> items = new List<Item>()
        {
            new Item()
            {
                Name="sad"
            }
        };

        /// <summary>
        /// Getter and setter hand out and take the same list, so callers share it with this object.
        /// </summary>
        internal List<Item> Items
        {
            get
            {
                return items;
            }

            set
            {
                items = value;
            }
        }

        List<Status> statuses = new List<Status>();

        public List<Status> Statuses
        {
            get
            {
                return statuses;
            }

            set
            {
                statuses = value;
            }
        }

        List<Skill> skills = new List<Skill>();

        internal List<Skill> Skills
        {
            get
            {
                return skills;
            }

            set
            {
                skills = value;
            }
        }

        List<Note> notes = new List<Note>();

        internal List<Note> Notes
        {
            get
            {
                return notes;
            }

            set
            {
                notes = value;
            }
        }
    }
}
