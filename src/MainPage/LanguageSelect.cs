using System;
using System.Reflection;
using System.Windows.Controls;

namespace MainPage
{
    partial class Language
    {
        /// <summary>
        /// The locale code of the language in use; LanguageColumn turns it into a table column.
        /// </summary>
        internal static int Lan = 1033;
        internal static string BonusName = "";
        internal static string FontName = "";

        /// <summary>
        /// Key label pairs: the label in the language in use and the key's HID usage in hex. Rows
        /// of the table whose column 1 names one of these fields fill it; the usage is the two
        /// digits after the "B" of that name, so B04 is usage 04 and BE01 is usage E0.
        /// </summary>
        internal static string[] B04 = new string[2], B05 = new string[2], B06 = new string[2], B07 = new string[2], B08 = new string[2], B09 = new string[2], B0A = new string[2], B0B = new string[2], B0C = new string[2], B0D = new string[2];
        internal static string[] B0E = new string[2], B0F = new string[2], B10 = new string[2], B11 = new string[2], B12 = new string[2], B13 = new string[2], B14 = new string[2], B15 = new string[2], B16 = new string[2], B17 = new string[2];
        internal static string[] B18 = new string[2], B19 = new string[2], B1A = new string[2], B1B = new string[2], B1C = new string[2], B1D = new string[2], B1E = new string[2], B1F = new string[2], B20 = new string[2], B21 = new string[2];
        internal static string[] B22 = new string[2], B23 = new string[2], B24 = new string[2], B25 = new string[2], B26 = new string[2], B27 = new string[2], B28 = new string[2], B29 = new string[2], B2A = new string[2], B2B = new string[2];
        internal static string[] B2C = new string[2], B2D = new string[2], B2E = new string[2], B2F = new string[2], B30 = new string[2], B31 = new string[2], B33 = new string[2], B34 = new string[2], B35 = new string[2], B36 = new string[2];
        internal static string[] B37 = new string[2], B38 = new string[2], B39 = new string[2], B3A = new string[2], B3B = new string[2], B3C = new string[2], B3D = new string[2], B3E = new string[2], B3F = new string[2], B40 = new string[2];
        internal static string[] B41 = new string[2], B42 = new string[2], B43 = new string[2], B44 = new string[2], B45 = new string[2], B46 = new string[2], B461 = new string[2], B47 = new string[2], B48 = new string[2], B49 = new string[2];
        internal static string[] B4A = new string[2], B4B = new string[2], B4C = new string[2], B4D = new string[2], B4E = new string[2], B4F = new string[2], B50 = new string[2], B51 = new string[2], B52 = new string[2], B53 = new string[2];
        internal static string[] B54 = new string[2], B55 = new string[2], B56 = new string[2], B57 = new string[2], B59 = new string[2], B5A = new string[2], B5B = new string[2], B5C = new string[2], B5D = new string[2], B5E = new string[2];
        internal static string[] B5F = new string[2], B60 = new string[2], B61 = new string[2], B62 = new string[2], B63 = new string[2], B64 = new string[2], B65 = new string[2], B66 = new string[2], B67 = new string[2], B68 = new string[2];
        internal static string[] B69 = new string[2], B6A = new string[2], B6B = new string[2], B6C = new string[2], B6D = new string[2], B6E = new string[2], B6F = new string[2], B70 = new string[2], B71 = new string[2], B72 = new string[2];
        internal static string[] B73 = new string[2], BE0 = new string[2], BE01 = new string[2], BE1 = new string[2], BE11 = new string[2], BE2 = new string[2], BE21 = new string[2], BE3 = new string[2], BE31 = new string[2], BE4 = new string[2];
        internal static string[] BE41 = new string[2], BE5 = new string[2], BE51 = new string[2], BE6 = new string[2], BE61 = new string[2], BE71 = new string[2];

        internal static int NowLanguage
        {
            get { return Lan; }
        }

        /// <summary>
        /// Makes New the language in use: column 0 of every row gets that language's text, or the
        /// English one where the language has none, and the fields named in column 1 are filled.
        /// Save also stores New as the Language value that LanguageReturn reads.
        /// </summary>
        internal static void LanguageSelect(int New, bool Save)
        {
            Lan = New;
            if (Save)
            {
                Microsoft.Win32.Registry.CurrentUser.CreateSubKey("Software\\PelbeRex\\Command Center").SetValue("Language", Lan.ToString());
            }
            int Column = LanguageColumn();
            for (int i = 0; LanguageArray.Length > i; i++)
            {
                string[] Row = LanguageArray[i];
                Row[0] = (Row.Length > Column && Row[Column] != "") ? Row[Column] : Row[2];
                FieldInfo Field = Row[1] == "" ? null : typeof(Language).GetField(Row[1], BindingFlags.Static | BindingFlags.NonPublic);
                if (Field != null && Field.FieldType == typeof(string[]))
                {
                    Field.SetValue(null, new string[] { Row[0], Row[1].Substring(1, 2) });
                }
                else if (Field != null && Field.FieldType == typeof(string))
                {
                    Field.SetValue(null, Row[0]);
                }
            }
        }

        /// <summary>
        /// Switches to language New and translates the controls, whose texts are in language Old.
        /// </summary>
        internal static void SetLanguage(UIElementCollection Control, int Old, int New)
        {
            Lan = Old;
            int OldColumn = LanguageColumn();
            LanguageSelect(New, false);
            SetTextEX(Control, OldColumn);
        }
    }
}
