/*
 * Stores only a name, which stays null until set and is returned unchanged.
 */
namespace JayTranslator
{
    internal class Status
    {
        string name;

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
    }
}
