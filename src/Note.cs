/*
 * Holds one note's text for the notes grid and the "Note:" lines of the sheet. BeginEdit, EndEdit
 * and CancelEdit are empty, so no copy of the old description is kept.
 */
namespace JayTranslator
{
    internal class Note:System.ComponentModel.IEditableObject
    {
        string name;
        string description;

        public string Description
        {
            get
            {
                return description;
            }

            set
            {
                description = value;
            }
        }

        public void BeginEdit()
        {
            
        }

        public void EndEdit()
        {
            
        }

        public void CancelEdit()
        {
            
        }
    }
}
