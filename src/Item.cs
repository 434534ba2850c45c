/*
 * Stores a name and a count as a plain mutable record with no validation.
 */
namespace JayTranslator
{
    internal class Item
    {
        string name;
        int quantity;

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
        /// Accepts any int, including zero or negative, since the setter stores it unchanged.
        /// </summary>
        public int Quantity
        {
            get
            {
                return quantity;
            }

            set
            {
                quantity = value;
            }
        }
    }
}
