/*
 * Converts between a plain-text character sheet in the jayText box and editable grids. The text
 * has a header line ":Jay: UC <name>" followed by field lines of the form "Key: value;" for items,
 * skills, statuses, notes, names and three currencies. Entering the Characters tab runs
 * ReadJayData, which clears the window's lists, parses the text into them and rebinds the grids.
 * Entering the Jay tab runs WriteJayData, which rebuilds the text from those lists and from the
 * name and currency boxes. Because the grids are bound straight to the lists, grid edits are what
 * the next export writes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace JayTranslator
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window,System.ComponentModel.INotifyPropertyChanged
    {
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Seeded with one item, but ReadJayData clears this list before any export can run (see
        /// lastTab), so the entry never reaches the text.
        /// </summary>
        List<Item> items = new List<Item>()
        {
            new Item()
            {
                Name="sad"
            }
        };
        /// <summary>
        /// These become the grid sources in ReadJayData; grid edits change these same objects, and
        /// the export methods read them back.
        /// </summary>
        List<Status> statuses = new List<Status>();
        List<Skill> skills = new List<Skill>();
        List<Note> notes = new List<Note>();
        List<string> names = new List<string>();
        /// <summary>
        /// Starts as "Jay", so entering the Jay tab exports nothing until the Characters tab has
        /// been entered and parsed once. The check also stops a repeated selection of the same tab
        /// from parsing or exporting again.
        /// </summary>
        string lastTab = "Jay";
        public MainWindow()
        {
            InitializeComponent();
        }

        void TabControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            TabControl send = sender as TabControl;
            if (send != null)
            {
               
                TabItem item = send.SelectedItem as TabItem;
                if (item != null && item.Name == "Characters" && lastTab != "Characters")
                {
                    // Reset before parsing, so a currency or name missing from the text shows as 0
                    // or empty rather than keeping the previous value.
                    this.GoldTextBox.Text = "0";
                    this.CopperTextBox.Text = "0";
                    this.SilverTextBox.Text = "0";
                    this.Name.Text = "";
                    lastTab = "Characters";
                    ReadJayData();
                }

                if (item != null && item.Name == "Jay" && lastTab != "Jay")
                {
                    this.lastTab = "Jay";
                    WriteJayData();
               
                }
            }
        }

        

        private void WriteJayData()
        {
            // Builds a fresh text each time: the header, then items, skills, statuses, notes,
            // names and the three currency lines, e.g. ":Jay: UC Bob \n Skill: Swim lvl 2;\n
            // Currency: 5 gold;\n".
            this.jayText.Text = "";
            // Strips ';' and line breaks from the ends of the name, since a header carrying ';'
            // would be read as a field line on the next parse.
            Name.Text = Name.Text.Trim(new char[] {'\r', ';', '\n' });
            this.jayText.Text += ":Jay: UC " + Name.Text + " \n";
            ExportItems();
            ExportSkills();
            ExportStatuses();
            ExportNotes();
            ExportNames();

            // Currency boxes are written as typed, trimmed but not checked as numbers.
            this.jayText.Text += " Currency: "+GoldTextBox.Text.Trim()+ " gold;\n";

            this.jayText.Text += " Currency: " + SilverTextBox.Text.Trim() + " silver;\n";

            this.jayText.Text += " Currency: " + CopperTextBox.Text.Trim() + " copper;\n";

        }

        private void ExportNames()
        {
            // Each name becomes one " Name: x;" line, which ReadJayData reads back into names
            // through the "name" key.
            foreach (var item in names)
            {
                this.jayText.Text += " Name: " + item.Trim() +";\n";

            }
        }

        private void ExportNotes()
        {
            foreach(var item in notes)
            {
                // Entries with an empty description, such as a blank new grid row, are skipped.
                if (!string.IsNullOrEmpty(item.Description))
                {
                    // Trimming writes back into the stored note itself, not just into the output.
                    item.Description = item.Description.Trim(new char[] { '\r', ';', '\n' });

                    this.jayText.Text += " Note: " + item.Description.Trim() + ";\n";
                }
            }
        }

        private void ExportStatuses()
        {
            foreach (var item in statuses)
            {
                if (!string.IsNullOrEmpty(item.Name))
                {
                    item.Name = item.Name.Trim(new char[] { '\r', ';', '\n' });

                    this.jayText.Text += " Status: " + item.Name.Trim() + ";\n";
                }
            }
        }

        private void ExportSkills()
        {
            foreach(var item in skills)
            {
                if (!string.IsNullOrEmpty(item.Name))
                {
                    item.Name = item.Name.Trim(new char[] { '\r', ';', '\n' });

                    // Written as "Swim lvl 2", which the skill branch of ReadJayData splits back
                    // into a name and a level.
                    this.jayText.Text += " Skill: " + item.Name.Trim()+" lvl "+item.Level+";\n";
                        
                }
            }
        }

        private void ExportItems()
        {
            foreach(var item in this.items)
            {
                if (!string.IsNullOrEmpty(item.Name))
                {
                    item.Name = item.Name.Trim(new char[] { '\r', ';', '\n' });

                    // Written as "Rope(x 3)" so the "(x" branch of ReadJayData reads the quantity
                    // back.
                    this.jayText.Text += " Item: " + item.Name.Trim() + "(x "+item.Quantity+");\n";

                }
            }
        }

        private void ReadJayData()
        {
            // Each parse starts from empty lists, so the text is the only source of what the grids
            // show afterwards.
            items.Clear();
            skills.Clear();
            statuses.Clear();
            notes.Clear();
            names.Clear();
            // Only the first occurrence, the header's, is removed, so "UC " inside a later line
            // stays.
            jayText.Text = new System.Text.RegularExpressions.Regex(":Jay: ").Replace(jayText.Text, "", 1);
            jayText.Text = new System.Text.RegularExpressions.Regex("UC ").Replace(jayText.Text, "", 1);
            // Splits on '\n' only, so "\r\n" text leaves a trailing '\r' on each line, which the
            // later Trim calls strip.
            foreach(var line in jayText.Text.Split(new char[]{'\n'}))
            {
               
                // Failures are caught per line: a bad line shows a message box, parsing continues
                // with the next line, and entries added earlier are kept.
                try
                {
                    // Only lines with ';' are fields. Any other non-blank line becomes the name,
                    // so the last such line wins.
                    if (line.Contains(";"))
                    {
                        // Splits at the first ':' only, so the value keeps its colons. A line with
                        // ';' but no ':' throws and shows the error box.
                        var lines = line.Split(new char[] { ':' }, 2);
                        // Every ';' is dropped from the value, both the terminator and any inner
                        // one.
                        lines[1] = lines[1].Replace(";", "");
                        // The key is matched by substring in this order: item, status, skill,
                        // note, currency, name. The first match wins, and a line matching none is
                        // dropped.
                        if (lines[0].ToLower().Contains("item"))
                        {

                            Item addItem = new Item();
                            lines[1] = lines[1].Trim(new char[] { ';', '\r' });
                            if (lines[1].ToLower().Contains("(x"))
                            {
                                // Splits on "(x" or "(X"; "Rope(x 3)" gives name "Rope" and
                                // quantity 3.
                                var itemQuantity = lines[1].Split(new string[] { "(x", "(X" }, StringSplitOptions.None);

                                addItem.Name = itemQuantity[0];
                                int quantity = 0;
                                // With no digit after "(x", TryParse of the empty string fails and
                                // Quantity keeps its default.
                                if (int.TryParse(GetDigits(itemQuantity[1],ref quantity), out quantity))
                                {
                                    addItem.Quantity = quantity;
                                }
                            }
                            else if (lines[1].ToLower().Contains("x"))
                            {
                                // Reached for any value that has an 'x' but no "(x".
                                var valuePieces = lines[1].ToLower().Split(new char[] { 'x' });
                                int quantity = 0;
                                // Takes the first piece between 'x's that holds a digit, and the
                                // quantity from all of its digits: "arrows x 12" gives 12.
                                string quantityPiece = valuePieces.FirstOrDefault(x => !string.IsNullOrEmpty(GetDigits(x, ref quantity)));
                                if (!string.IsNullOrEmpty(quantityPiece))
                                {
                                    // With "arrows x 12", the piece " 12" is removed and the
                                    // leftover " arrows x" is trimmed of 'x' and spaces to
                                    // "arrows".
                                    addItem.Name = lines[1].Replace(quantityPiece, "").Trim(new char[] { 'x' }).Trim();
                                    // int.Parse throws on digits past the int range, which lands
                                    // in the per-line catch.
                                    addItem.Quantity = int.Parse(GetDigits(quantityPiece, ref quantity));
                                }
                                else
                                {
                                    // A value like "Box" has an 'x' but no digits, so it is kept
                                    // whole with quantity 1.
                                    addItem.Name = lines[1];
                                    addItem.Quantity = 1;
                                }
                            }
                            else
                            {
                                addItem.Name = lines[1];
                                addItem.Quantity = 1;
                            }

                            items.Add(addItem);
                        }
                        else if (lines[0].ToLower().Contains("status"))
                        {
                            Status addStatus = new Status();
                            addStatus.Name = lines[1].Trim();

                            statuses.Add(addStatus);
                        }
                        else if (lines[0].ToLower().Contains("skill"))
                        {
                            Skill addSkill = new Skill();
                            // Any value containing "lv", in any case, is treated as having a
                            // level.
                            if (lines[1].ToLower().Contains("lv"))
                            {
                                int levelStart = lines[1].ToLower().LastIndexOf("lv");
                                addSkill.Name = lines[1].Substring(0, levelStart).Trim();
                                int lvl = 0;
                                // Reads from the last "lv" to the end of the value, so a name such
                                // as "Silver Tongue" keeps its own "lv".
                                string levelText = lines[1].Substring(levelStart);
                                // For " Swim lvl 2" the level text "lvl 2" becomes "l 2" here,
                                // then "2" once "l " is removed, and GetDigits keeps only the
                                // digits.
                                levelText = levelText.Replace("lv", "");
                                levelText = levelText.Replace("l ", "").Trim();
                                levelText = GetDigits(levelText, ref lvl);
                                // No digit after the last "lv" leaves an empty string, so
                                // int.Parse throws and the line is reported.
                                addSkill.Level = int.Parse(levelText);
                            }
                            else
                            {
                                addSkill.Name = lines[1];
                                // Skills without a level marker default to level 1.
                                addSkill.Level = 1;

                            }
                            skills.Add(addSkill);

                        }
                        else if (lines[0].ToLower().Contains("note"))
                        {
                            Note addNote = new Note();
                            // Note text is stored untrimmed here; ExportNotes trims it when
                            // writing.
                            addNote.Description = lines[1];
                            notes.Add(addNote);
                        }
                        else if (lines[0].ToLower().Contains("currency"))
                        {
                            // The unit is chosen from the value, checked gold, then silver, then
                            // copper. Every digit is concatenated, so "1,200 gold" fills the box
                            // with "1200", and a value with no digit leaves it empty.
                            if (lines[1].ToLower().Contains("gold"))
                            {
                                string number="";
                                for (int i = 0; i < lines[1].Length; i++)
                                {
                                    if (Char.IsDigit(lines[1][i]))
                                    {
                                        number += lines[1][i];
                                    }
                                }
                                GoldTextBox.Text = number;
                            }

                            else if (lines[1].ToLower().Contains("silver"))
                            {
                                string number = "";
                                for (int i = 0; i < lines[1].Length; i++)
                                {
                                    if (Char.IsDigit(lines[1][i]))
                                    {
                                        number += lines[1][i];
                                    }
                                }
                                SilverTextBox.Text = number;
                            }
                            else if (lines[1].ToLower().Contains("copper"))
                            {
                                string number = "";
                                for (int i = 0; i < lines[1].Length; i++)
                                {
                                    if (Char.IsDigit(lines[1][i]))
                                    {
                                        number += lines[1][i];
                                    }
                                }
                                CopperTextBox.Text = number;
                            }
                        }
                        else if (lines[0].ToLower().Contains("name"))
                        {
                            names.Add(lines[1].Trim());

                        }

                    }
                    else
                    {
                        if (!string.IsNullOrWhiteSpace(line))
                        {
                            // After the header markers are removed, ":Jay: UC Bob " leaves "Bob ",
                            // which lands here as "Bob".
                            Name.Text = line.Trim();
                        }
                    }
                    
                }
                catch (Exception e)
                {
                    MessageBox.Show("there was an error importing the line "+line);
                }
            }

            // Each grid is cleared before the same list is assigned back. Assigning an identical
            // reference would not change ItemsSource, and plain lists raise no change events, so
            // the new contents would not show.
            try
            {
                
                    //nullLists
                    this.itemsGrid.ItemsSource = null;
                    this.skillsGrid.ItemsSource = null;
                    this.statusGrid.ItemsSource = null;
                    this.notesGrid.ItemsSource = null;
                    this.Names.ItemsSource = null;

                    //add 
                    this.itemsGrid.ItemsSource = items;
                    this.skillsGrid.ItemsSource = skills;
                    this.statusGrid.ItemsSource = statuses;
                    this.notesGrid.ItemsSource = notes;
                    this.Names.ItemsSource = names;
                

            }
            catch(Exception e )
            {
               
            }
        }

        /// <summary>
        /// Collects every digit in the string: "a1b2" gives "12". lastDigit ends as the last digit
        /// parsed, or 0 when the last character is not a digit.
        /// </summary>
        private static string GetDigits(string details,ref int lastDigit)
        {
            string number = "";
            foreach (var item in details)
            {
                if (int.TryParse(item.ToString(),out lastDigit))
                {
                    number += item.ToString();
                }
            }
            return number;
        }

        private void itemsGrid_BeginningEdit(object sender, DataGridBeginningEditEventArgs e)
        {
            
        }

        private void itemsGrid_CellEditEnding(object sender, DataGridCellEditEndingEventArgs e)
        {
            
        }

        private void itemsGrid_RowEditEnding(object sender, DataGridRowEditEndingEventArgs e)
        {
            DataGrid dg=(DataGrid)sender;
            
            if (dg.SelectedItem != null)
            {
                // Detached while committing because CommitEdit ends the row edit and raises
                // RowEditEnding again; without this the handler would re-enter itself.
                dg.RowEditEnding -= itemsGrid_RowEditEnding;

                dg.CommitEdit();
                // Refresh runs only after the commit, since an items view cannot be refreshed
                // during an open edit; it redraws the rows so changed values show.
                dg.Items.Refresh();
                dg.RowEditEnding += itemsGrid_RowEditEnding;

            }
        }

        private void itemsGrid_AddingNewItem(object sender, AddingNewItemEventArgs e)
        {
            
        }

        private void itemsGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            
        }
    }
}
