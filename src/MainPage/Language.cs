/*
 * Loads a tab-separated translation table from Languages\Language.txt under the application's
 * startup folder into LanguageArray, then uses it to rewrite the visible text of WPF controls.
 * LoadLanguageFile must run before any lookup, because every other method reads LanguageArray. A
 * lookup matches a string against one column and returns the cell in column 0 of the same row. The
 * plain methods match against column 2, and the EX variants match against the column passed as
 * Lan. SetText and SetTextEX walk a UIElementCollection, recurse into Grid, StackPanel and Menu,
 * and replace Content, Text, Header and ToolTip values through PathTextUI or PathTextUIEX.
 */
using System;
using System.Windows.Controls;
using System.Windows;
using System.IO;
using System.Windows.Threading;
using System.Resources;

namespace MainPage {
    partial class Language {                          

        /// <summary>
        /// Static table shared by every method, with one row per line of the loaded file and each
        /// row holding that line's tab-separated cells. It stays null until LoadLanguageFile runs,
        /// so a lookup made before then throws NullReferenceException.
        /// </summary>
        internal static string[][] LanguageArray;        

       
        /// <summary>
        /// Rebuilds LanguageArray from the file on every call. The file must have at least two
        /// lines, otherwise the index Temp1.Length - 2 below is negative and the access throws.
        /// </summary>
        internal static void LoadLanguageFile() {
           
            // ReadAllLines throws if the file or folder is missing, and nothing here catches that,
            // so the exception reaches the caller.
            string[] Temp1 = System.IO.File.ReadAllLines(System.Windows.Forms.Application.StartupPath + "\\Languages\\Language.txt");

            // The last line is appended to the one before it with no separator, and the last slot
            // is emptied. For example, lines A, B, C, D become A, B, CD and an empty string.
            Temp1[Temp1.Length - 2] += Temp1[Temp1.Length - 1];
            Temp1[Temp1.Length - 1] = "";

            // Copies every line except the emptied last one, so the four-line example leaves three
            // lines: A, B, CD.
            string[] Temp2 = new string[Temp1.Length - 1];
            for (int i = 0; Temp2.Length > i; i++) { Temp2[i] = Temp1[i]; }

            // Copies the shortened lines back into a new Temp1 of the same length, so the
            // splitting below never sees the emptied line.
            Temp1 = new string[Temp2.Length];
            for (int i = 0; Temp2.Length > i; i++) { Temp1[i] = Temp2[i]; }

            // Each row's length comes from its own split, so rows can differ in width.
            LanguageArray = new string[Temp1.Length][];   

            LanguageArray[0] = Temp1[0].Split('\t');        

            // Splits each line on tabs. A line that has no tab becomes a one-cell row.
            for (int i = 0; Temp1.Length > i; i++)            
            {
                LanguageArray[i] = Temp1[i].Split('\t');
            }

            // Cleans the cells, using the first row's cell count as the width for every row. A
            // later row with fewer cells throws IndexOutOfRangeException here, and cells past that
            // width in a wider row are left as read.
            for (int i = 0; LanguageArray.Length > i; i++)
            {
                for (int j = 0; LanguageArray[0].Length > j; j++)
                {
                    // The two characters backslash and n, written literally in the file, become a
                    // real line break.
                    LanguageArray[i][j] = LanguageArray[i][j].Replace(@"\n", "\n");
                    // Each double quote becomes a space, so the Trim below removes quotes at
                    // either end of a cell. A cell written as "Open" with its quotes ends up as
                    // Open, while a quote inside the text remains as a space.
                    LanguageArray[i][j] = LanguageArray[i][j].Replace('"', ' ');
                    LanguageArray[i][j] = LanguageArray[i][j].Trim();
                }
            }
        }

        /// <summary>
        /// Returns column 2 of the first row whose column 0 equals Data exactly, using ordinal,
        /// case-sensitive string equality. It returns an empty string when no row matches. A
        /// matching row with fewer than three cells throws IndexOutOfRangeException.
        /// </summary>
        public static string ReturnEnglish(string Data)
        {

            for (int i = 0; LanguageArray.Length > i; i++)
            {

                if (Data == LanguageArray[i][0]) { return LanguageArray[i][2]; }

            }

            return "";
        }


        /// <summary>
        /// Maps the other way from ReturnEnglish: the first row whose column 2 equals Data yields
        /// its column 0. An unmatched string is returned unchanged rather than as an empty string.
        /// Column 2 is read on every row checked, so each of those rows needs at least three cells.
        /// </summary>
        public static string ReturnToolTipMultiLan(string Data) 
        {
            for (int i = 0; LanguageArray.Length > i; i++)
            {

                if (Data == LanguageArray[i][2]) { return LanguageArray[i][0]; }

            }

            return Data;
        }


        /// <summary>
        /// Does the same lookup, but matches against column Lan, so Lan 2 behaves like
        /// ReturnToolTipMultiLan. Lan must be a valid cell index for every row checked before a
        /// match, or the comparison throws. For example, with a row of cells A, B, C and Lan 1,
        /// Data B returns A.
        /// </summary>
        public static string ReturnToolTipMultiLanEX(string Data,int Lan)
        {
             
            for (int i = 0; LanguageArray.Length > i; i++)
            {

                if (Data == LanguageArray[i][Lan]) { return LanguageArray[i][0]; }

            }

            return Data;
        }
        
        /// <summary>
        /// ReturnToolTipMultiLan already returns Text when nothing matches, so the empty check
        /// fires only when the matched row has an empty column 0 or Text is itself empty. In that
        /// case the original text is kept instead of blanking the control.
        /// </summary>
        public static string PathTextUI(string Text) 
        {
            string E = ReturnToolTipMultiLan(Text);
            if (E == "") { return Text; }
            else { return E; }
        }

        /// <summary>
        /// Applies the same fallback to the column-selected lookup: an empty column-0 cell in the
        /// matched row leaves Text as it was.
        /// </summary>
        public static string PathTextUIEX(string Text ,int Lan)
        {
            string E = ReturnToolTipMultiLanEX(Text, Lan);
            if (E == "") { return Text; }
            else { return E; }
        }

        /// <summary>
        /// Updates each child of Control in place, recursing depth-first into Grid and StackPanel
        /// children before moving on to later siblings. Dispatch compares the short name of the
        /// runtime type, so only these exact classes match. A subclass, or any other container such
        /// as a Border or DockPanel, is skipped together with everything inside it.
        /// </summary>
        public static void SetText(System.Windows.Controls.UIElementCollection Control)
        {

            for (int i = 0; Control.Count > i; i++)
            {
                string E = Control[i].GetType().Name;

                if (E == "Grid")
                {
                    SetText(((Grid)Control[i]).Children);
                }
                else if (E == "StackPanel")
                {
                    SetText(((StackPanel)Control[i]).Children);
                }
                else if (E == "ComboBox")
                {
                    ComboBox Combox = (ComboBox)Control[i];

                    if (Combox.Items.Count != 0)
                    {

                        for (int j = 0; Combox.Items.Count > j; j++)
                        {

                            // Only ComboBoxItem entries are translated. Items added as plain
                            // strings or other objects keep their text.
                            if (Combox.Items[j].GetType().Name == "ComboBoxItem")
                            {
                                ComboBoxItem ComboItemString = (ComboBoxItem) Combox.Items[j];

                                // Content is translated without first checking for empty text,
                                // unlike the Label, TextBlock and Button branches.
                                ComboItemString.Content = PathTextUI(ComboItemString.Content.ToString());

                                // An existing tooltip is translated separately. Without one, the
                                // item receives its translated content as its tooltip, unless that
                                // content is empty.
                                if (ComboItemString.ToolTip != null)
                                {
                                    ComboItemString.ToolTip = PathTextUI(ComboItemString.ToolTip.ToString()); ;
                                }
                                else if (ComboItemString.Content.ToString() != "")
                                {
                                    ComboItemString.ToolTip = ComboItemString.Content;
                                }
                            }
                        }
                    }

                }
                else if (E == "ListBox")
                {
                    ListBox ListBo = (ListBox)Control[i];

                    if (ListBo.Items.Count != 0)
                    {
                        for (int j = 0; ListBo.Items.Count > j; j++)
                        {
                            // Handled like ComboBox items: only ListBoxItem entries are changed.
                            if (ListBo.Items[j].GetType().Name == "ListBoxItem")
                            {
                                ListBoxItem ListItemString = (ListBoxItem)ListBo.Items[j];

                                ListItemString.Content = PathTextUI(ListItemString.Content.ToString());

                                if (ListItemString.ToolTip != null)
                                {
                                    ListItemString.ToolTip = PathTextUI(ListItemString.ToolTip.ToString()); ;
                                }
                                else if (ListItemString.Content.ToString() != "")
                                {
                                    ListItemString.ToolTip = ListItemString.Content;
                                }
                            }
                        }
                    }

                }
                else if (E == "Label")
                {
                    Label TextCombo = (Label)Control[i];

                    // A Label with no content is given an empty string and gets no tooltip.
                    if (TextCombo.Content == null)
                    {
                        TextCombo.Content = "";
                    }
                    else
                    {
                        // Any SystemException raised while translating this Label is caught and
                        // ignored. The Label may be left partly changed, and the walk continues
                        // with the next child.
                        try
                        {
                            if (TextCombo.Content.ToString() != "")
                            {
                                TextCombo.Content = PathTextUI(TextCombo.Content.ToString());
                            }

                            if (TextCombo.ToolTip != null)
                            {
                                TextCombo.ToolTip = PathTextUI(TextCombo.ToolTip.ToString());
                            }
                            else if (TextCombo.Content.ToString() != "")
                            {
                                TextCombo.ToolTip = TextCombo.Content;
                            }
                        }
                        catch (SystemException e)
                        {

                        }
                    }

                }
                else if (E == "TextBlock")
                {
                    // Follows the Label rules but works on Text: non-empty text is translated, an
                    // existing tooltip is translated separately, and otherwise the translated text
                    // also becomes the tooltip.
                    TextBlock TextCombo = (TextBlock)Control[i];

                    if (TextCombo.Text.ToString() != "")
                    {
                        TextCombo.Text = PathTextUI(TextCombo.Text);
                    }

                    if (TextCombo.ToolTip != null)
                    {
                        TextCombo.ToolTip = PathTextUI(TextCombo.ToolTip.ToString());
                    }
                    else if (TextCombo.Text != "")
                    {
                        TextCombo.ToolTip = TextCombo.Text;
                    }
                }

                else if (E == "RadioButton")
                {
                    RadioButton TextCombo = (RadioButton)Control[i];

                    // A RadioButton with null Content is left untouched, including its tooltip.
                    if (TextCombo.Content != null)
                    {
                        if (TextCombo.Content.ToString() != "")
                        {
                            TextCombo.Content = PathTextUI(TextCombo.Content.ToString());
                        }

                        if (TextCombo.ToolTip != null)
                        {
                            TextCombo.ToolTip = PathTextUI(TextCombo.ToolTip.ToString());
                        }
                        else if (TextCombo.Content.ToString() != "")
                        {
                            TextCombo.ToolTip = TextCombo.Content;
                        }
                    }
                }
                else if (E == "CheckBox")
                {
                    CheckBox TextCombo = (CheckBox)Control[i];

                    // Null Content is checked at each access, so a CheckBox without content still
                    // has any existing tooltip translated.
                    if (TextCombo.Content != null && TextCombo.Content.ToString() != "")
                    {
                        TextCombo.Content = PathTextUI(TextCombo.Content.ToString());
                    }

                    if (TextCombo.ToolTip != null)
                    {
                        TextCombo.ToolTip = PathTextUI(TextCombo.ToolTip.ToString());
                    }
                    else if (TextCombo.Content != null && TextCombo.Content.ToString() != "")
                    {
                        TextCombo.ToolTip = TextCombo.Content;
                    }
                }
                else if (E == "Button")
                {
                    Button TextCombo = (Button)Control[i];

                    // If Content is null, ToString throws NullReferenceException. This catch
                    // absorbs that and any other SystemException, the button keeps its remaining
                    // text, and the loop goes on.
                    try
                    {
                        if (TextCombo.Content.ToString() != "")
                        {
                            TextCombo.Content = PathTextUI(TextCombo.Content.ToString());
                        }

                        if (TextCombo.ToolTip != null )
                        {
                            TextCombo.ToolTip = PathTextUI(TextCombo.ToolTip.ToString());
                        }
                        else if (TextCombo.Content.ToString() != "")
                        {
                            TextCombo.ToolTip = TextCombo.Content;
                        }
                    }
                    catch (SystemException e)
                    {

                    }

                }
                else if (E == "TextBox")
                {
                    // The box's own text is translated. Any non-empty result then replaces the
                    // tooltip, overwriting one that was already set.
                    TextBox TextCombo = (TextBox)Control[i];

                    if (TextCombo.Text.ToString() != "")
                    {
                        TextCombo.Text = PathTextUI(TextCombo.Text);
                    }
                    if (TextCombo.Text != "")   //ToolTip没有多语言需要处理TextBox的内容好认识一点
                    {
                        TextCombo.ToolTip = TextCombo.Text;
                    }
                }
                else if (E == "Menu") 
                {
                    // Each top-level entry is passed to SetMenuItemText, which handles the nested
                    // submenus.
                    Menu M = (Menu)Control[i];

                    if (M.Items.Count != 0)
                    {
                        for (int j = 0; M.Items.Count > j; j++)
                        {
                            // Entries that are not a MenuItem, such as separators, are skipped.
                            SetMenuItemText(M.Items[j] as MenuItem);
                        }
                    }

                 }
            }
        }




        /// <summary>
        ////Thsi is for SetTextEX
        /// </summary>
        /// <param name="Control"></param>
        /// <param name="Lan"></param>
        public static void SetTextEX(System.Windows.Controls.UIElementCollection Control, int Lan) 
        {

            // Uses the same traversal and per-control rules as SetText, but each string is matched
            // against column Lan instead of column 2 and replaced through PathTextUIEX by column 0
            // of the matching row.
            for (int i = 0; Control.Count > i; i++)
            {
                string E = Control[i].GetType().Name;

                if (E == "Grid")
                {
                    SetTextEX(((Grid)Control[i]).Children, Lan);
                }
                else if (E == "StackPanel")
                {
                    SetTextEX(((StackPanel)Control[i]).Children, Lan);
                }
                else if (E == "ComboBox")
                {
                    ComboBox Combox = (ComboBox)Control[i];

                    if (Combox.Items.Count != 0)
                    {

                        for (int j = 0; Combox.Items.Count > j; j++)
                        {

                            if (Combox.Items[j].GetType().Name == "ComboBoxItem")
                            {
                                ComboBoxItem ComboItemString = (ComboBoxItem) Combox.Items[j];

                                ComboItemString.Content = PathTextUIEX(ComboItemString.Content.ToString(), Lan);

                                if (ComboItemString.ToolTip != null)
                                {
                                    ComboItemString.ToolTip = PathTextUIEX(ComboItemString.ToolTip.ToString(), Lan); ;
                                }
                                else if (ComboItemString.Content.ToString() != "")
                                {
                                    ComboItemString.ToolTip = ComboItemString.Content;
                                }
                            }
                        }
                    }

                 }
                else if (E == "ListBox")
                {
                    ListBox ListBo = (ListBox)Control[i];

                    if (ListBo.Items.Count != 0)
                    {
                        for (int j = 0; ListBo.Items.Count > j; j++)
                        {
                            if (ListBo.Items[j].GetType().Name == "ListBoxItem")
                            {
                                ListBoxItem ListItemString = (ListBoxItem)ListBo.Items[j];

                                ListItemString.Content = PathTextUIEX(ListItemString.Content.ToString(),Lan);

                                if (ListItemString.ToolTip != null)
                                {
                                    ListItemString.ToolTip = PathTextUIEX(ListItemString.ToolTip.ToString(), Lan); ;
                                }
                                else if (ListItemString.Content.ToString() != "")
                                {
                                    ListItemString.ToolTip = ListItemString.Content;
                                }
                            }
                        }
                    }

                }
                else if (E == "Label")
                {
                    Label TextCombo = (Label)Control[i];

                    if (TextCombo.Content == null)
                    {
                        TextCombo.Content = "";
                    }
                    else
                    {
                        // As in SetText, a SystemException raised while translating a Label is
                        // swallowed, and the loop moves on.
                        try
                        {
                            if (TextCombo.Content.ToString() != "")
                            {
                                TextCombo.Content =PathTextUIEX(TextCombo.Content.ToString(), Lan);
                            }

                            if (TextCombo.ToolTip != null)
                            {
                                TextCombo.ToolTip = PathTextUIEX(TextCombo.ToolTip.ToString(), Lan);
                            }
                            else if (TextCombo.Content.ToString() != "")
                            {
                                TextCombo.ToolTip = TextCombo.Content;
                            }
                        }
                        catch (SystemException e)
                        {

                        }
                    }

                }
                else if (E == "TextBlock")
                {
                    TextBlock TextCombo = (TextBlock)Control[i];

                    if (TextCombo.Text.ToString() != "")
                    {
                        TextCombo.Text = PathTextUIEX(TextCombo.Text, Lan);
                    }

                    if (TextCombo.ToolTip != null)
                    {
                        TextCombo.ToolTip = PathTextUIEX(TextCombo.ToolTip.ToString(), Lan);
                    }
                    else if (TextCombo.Text != "")
                    {
                        TextCombo.ToolTip = TextCombo.Text;
                    }
                }

                else if (E == "RadioButton")
                {
                    RadioButton TextCombo = (RadioButton)Control[i];

                    if (TextCombo.Content != null)
                    {
                        if (TextCombo.Content.ToString() != "")
                        {
                            TextCombo.Content = PathTextUIEX(TextCombo.Content.ToString(), Lan);
                        }

                        if (TextCombo.ToolTip != null)
                        {
                            TextCombo.ToolTip = PathTextUIEX(TextCombo.ToolTip.ToString(), Lan);
                        }
                        else if (TextCombo.Content.ToString() != "")
                        {
                            TextCombo.ToolTip = TextCombo.Content;
                        }
                    }
                }
                else if (E == "CheckBox")
                {
                    CheckBox TextCombo = (CheckBox)Control[i];

                    if (TextCombo.Content != null && TextCombo.Content.ToString() != "")
                    {
                        TextCombo.Content = PathTextUIEX(TextCombo.Content.ToString(), Lan);
                    }

                    if (TextCombo.ToolTip != null)
                    {
                        TextCombo.ToolTip = PathTextUIEX(TextCombo.ToolTip.ToString(), Lan);
                    }
                    else if (TextCombo.Content != null && TextCombo.Content.ToString() != "")
                    {
                        TextCombo.ToolTip = TextCombo.Content;
                    }
                }
                else if (E == "Button")
                {
                    Button TextCombo = (Button)Control[i];

                    // A Button with null Content throws on ToString. The exception is caught here,
                    // and the button is left as it was.
                    try
                    {
                        if (TextCombo.Content.ToString() != "")
                        {
                            TextCombo.Content = PathTextUIEX(TextCombo.Content.ToString(), Lan);
                        }

                        if (TextCombo.ToolTip != null)
                        {
                            TextCombo.ToolTip = PathTextUIEX(TextCombo.ToolTip.ToString(), Lan);
                        }
                        else if (TextCombo.Content.ToString() != "")
                        {
                            TextCombo.ToolTip = TextCombo.Content;
                        }
                    }
                    catch (SystemException e)
                    {

                    }

                }
                else if (E == "TextBox")
                {
                    TextBox TextCombo = (TextBox)Control[i];

                    if (TextCombo.Text.ToString() != "")
                    {
                        TextCombo.Text = PathTextUIEX(TextCombo.Text, Lan);
                    }
                    if (TextCombo.Text != "")   //ToolTip没有多语言需要处理TextBox的内容好认识一点
                    {
                        TextCombo.ToolTip = TextCombo.Text;
                    }
                }
                else if (E == "Menu") //菜单特别处理
                {
                    Menu M = (Menu)Control[i];

                    if (M.Items.Count != 0)
                    {
                        for (int j = 0; M.Items.Count > j; j++)
                        {
                            // The as cast turns entries that are not MenuItem into null, and
                            // SetMenuItemTextEX returns immediately for those.
                            SetMenuItemTextEX(M.Items[j] as MenuItem, Lan);
                        }
                    }

                 }
            }
        }


        /// <summary>
        /// Walks the logical tree from any object and hands each Grid it reaches to SetText, which
        /// then takes over the descent. Nothing below that Grid is visited again here. Controls
        /// reached before any Grid are not translated, and objects that are not DependencyObjects,
        /// such as plain string content, are ignored.
        /// </summary>
        public static void SetTextW(object control)
        {
            if (control is DependencyObject)
            {
                if (control is System.Windows.Controls.Grid)
                {
                    SetText(((Grid)control).Children);
                    return;
                }
                else
                {
                    foreach (object o in System.Windows.LogicalTreeHelper.GetChildren(control as DependencyObject))
                    {
                        SetTextW(o);
                    }
                }
            }

        }

       /// <summary>
       /// Translates a single string the same way as control text: a match in column 2 yields
       /// column 0, and otherwise the string comes back as given.
       /// </summary>
       public static string SetText(string Control) 
       {
            return PathTextUI(Control);
       }


        //For Menu
        public static void SetMenuItemText(MenuItem Control)
        {
            // A separator or other non-MenuItem entry comes in as null and has no text.
            if (Control == null) return;
            // Only a non-empty header is looked up. A header that is not a string is matched by
            // its ToString text and replaced with the resulting string.
            if (Control.Header.ToString() != "")
            {
                Control.Header = PathTextUI(Control.Header.ToString());
            }
          
            // Each child item goes through SetMenuItemText, which recurses to any depth. Items
            // that are not MenuItem arrive as null and are dropped by the guard at the top.
            for (int i = 0; Control.Items.Count > i; i++)
            {

                MenuItem Temp = Control.Items[i] as MenuItem;

                SetMenuItemText(Temp); 

                // Each grandchild is passed through again after the recursive call above has
                // already handled it. A header that has already been mapped changes again only if
                // its new text also matches some row's column 2.
                if (Temp != null && Temp.Items.Count > 0)
                {
                    for (int j = 0; j < Temp.Items.Count; j++)
                    {
                        SetMenuItemText(Temp.Items[j] as MenuItem);
                    }
                }


            }
        }


        /// <summary>
        /// Does the same as SetMenuItemText with the column chosen by Lan: headers are matched
        /// against column Lan, replaced by column 0, and the recursion is the same.
        /// </summary>
        public static void SetMenuItemTextEX(MenuItem Control,int Lan)
        {
            if (Control == null) return;
            if (Control.Header.ToString() != "")
            {
                Control.Header = PathTextUIEX(Control.Header.ToString(),Lan);
            }

            for (int i = 0; Control.Items.Count > i; i++)
            {

                MenuItem Temp = Control.Items[i] as MenuItem;

                SetMenuItemTextEX(Temp, Lan);

                // Grandchildren are also passed through a second time here. The repeat lookup
                // changes a header only if its new text also appears in column Lan of some row.
                if (Temp != null && Temp.Items.Count > 0)
                {
                    for (int j = 0; j < Temp.Items.Count; j++)
                    {
                        SetMenuItemTextEX(Temp.Items[j] as MenuItem, Lan);
                    }
                }


            }
        }

    }
}
