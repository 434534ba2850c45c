/*
 * Stores a name and a level as a plain mutable record with no validation.
 */
namespace JayTranslator
{
    internal class Skill
    {
        string name;
        int level;

        public string Name
        {
            get
            {
                return name;
            }

            set
            {
                name = value;
            }
        }

        /// <summary>
        /// Any int is kept as given; no range is enforced.
        /// </summary>
        public int Level
        {
            get
            {
                return level;
            }

            set
            {
                level = value;
            }
        }
    }
}
