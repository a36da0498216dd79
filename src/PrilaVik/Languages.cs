/*
 * Picks a translation file from the system default language and fills parallel string lists with
 * its lines. selectingLanguage splits the language ID into primary and sub-language parts and
 * chooses a file name, with English as the fallback. loadTranslationFile then reads the file
 * section by section in a fixed order, each section a fixed number of lines. Every line adds one
 * text to a page list and one font value to the matching _Font list, so both lists share indexes.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Windows.Controls;
using System.IO;


namespace PrilaVik
{
    //  Language ids
    //
    class Languages
    {
        /// <summary>
        /// Primary language values as found in the low 10 bits of a Windows LANGID.
        /// </summary>
        public const int kLang_Chinese = 0x04;
        public const int kLang_English = 0x09;
        public const int kLang_Czech = 0x05;
        public const int kLang_French = 0x0c;
        public const int kLang_German = 0x07;
        public const int kLang_Italian = 0x10;
        public const int kLang_Japanese = 0x11;
        public const int kLang_Korean = 0x12;
        public const int kLang_Polish = 0x15;
        public const int kLang_Portuguese = 0x16;
        public const int kLang_Russian = 0x19;
        public const int kLang_Spanish = 0x0a;
        public const int kLang_Thai = 0x1e;
        public const int kLang_Turkish = 0x1f;
        /// <summary>
        /// 0x7C04 has primary part 0x04 and sub-language part 0x1F; the switch below tests neither
        /// this value nor the simplified constant, which equals kLang_Chinese.
        /// </summary>
        public const int kLang_Chinese_Traditional = 0x7C04;
        public const int kLang_Chinese_Simplified = 0x04;


        //  Sub-language ids
        //
        public const int kSubLang_Chinese_Traditional = 0x01;
        /// <summary>
        /// Compared with the upper bits of the system ID to choose between the two Chinese files.
        /// </summary>
        public const int kSubLang_Chinese_Simplified = 0x02;



        /// <summary>
        /// File names looked up in the Languages folder under the working directory.
        /// </summary>
        public const string kText_Chinese_Traditional = "TraditionalChinese.txt";
        public const string kText_Chinese_Simplified = "SimpleChinese.txt";
        public const string kText_English = "English.txt";
        public const string kText_Czech = "Czech.txt";
        public const string kText_French = "French.txt";
        public const string kText_German = "German.txt";
        public const string kText_Italian = "Italian.txt";
        public const string kText_Japanese = "Japanese.txt";
        public const string kText_Korean = "Korean.txt";
        public const string kText_Polish = "Polish.txt";
        public const string kText_Portuguese = "Portuguese.txt";
        public const string kText_Russian = "Russian.txt";
        public const string kText_Spanish = "Spanish.txt";
        public const string kText_Thai = "Thai.txt";
        public const string kText_Turkish = "Turkish.txt";






        // ===============

        [DllImport("kernel32.dll")]
        public static extern int GetSystemDefaultLangID();

        // ===============

        private int m_LanguageID = GetSystemDefaultLangID();
        /// <summary>
        /// Working directory at construction time, not necessarily the executable's folder.
        /// </summary>
        private string m_LanguageFilePath = Environment.CurrentDirectory + "\\Languages\\";
        private string m_LanguageText;

        /// <summary>
        /// Filled in the order below from consecutive lines. Lists are only appended to, so a
        /// second load adds entries after the first set.
        /// </summary>
        public ArrayList m_MainPage = new ArrayList();
        public ArrayList m_MainPage_Font = new ArrayList();

        public ArrayList m_PageRegister = new ArrayList();
        public ArrayList m_PageRegister_Font = new ArrayList();

        public ArrayList m_PageStart = new ArrayList();
        public ArrayList m_PageStart_Font = new ArrayList();

        public ArrayList m_PageActivity = new ArrayList();
        public ArrayList m_PageActivity_Font = new ArrayList();

        public ArrayList m_PageFriend = new ArrayList();
        public ArrayList m_PageFriend_Font = new ArrayList();

        public ArrayList m_PageSetting = new ArrayList();
        public ArrayList m_PageSetting_Font = new ArrayList();

        public ArrayList m_PageLogout = new ArrayList();
        public ArrayList m_PageLogout_Font = new ArrayList();

        public ArrayList m_PopupPage = new ArrayList();
        public ArrayList m_PopupPage_Font = new ArrayList();

        public ArrayList m_Messages = new ArrayList();
        public ArrayList m_Messages_Font = new ArrayList();
        // ===============

        private int makeLangID(int primLangID, int subLangID) { return (subLangID << 10) | primLangID; }
        /// <summary>
        /// Low 10 bits hold the primary language and the rest the sub-language: for 0x0804, &amp;
        /// 0x3FF gives 0x04 and &gt;&gt; 10 gives 2.
        /// </summary>
        private int primaryLangID(int langID) { return langID & 0x3ff; }
        private int subLangID(int langID) { return langID >> 10; }

        // ===============
        public bool selectingLanguage()
        {
            // Chinese uses the sub-language, 1 for traditional and 2 for simplified, falling back
            // to English; any language without its own case also gets English.
            switch (primaryLangID(m_LanguageID))
            {
                case kLang_Chinese:
                    if (subLangID(m_LanguageID) == kSubLang_Chinese_Traditional)
                    {
                        m_LanguageText = kText_Chinese_Traditional;
                    }
                    else if (subLangID(m_LanguageID) == kSubLang_Chinese_Simplified)
                    {
                        m_LanguageText = kText_Chinese_Simplified;
                    }
                    else
                    {
                        m_LanguageText = kText_English;
                    }
                    break;
                case kLang_English:
                    m_LanguageText = kText_English;
                    break;
                case kLang_Czech:
                    m_LanguageText = kText_Czech;
                    break;
                case kLang_French:
                    m_LanguageText = kText_French;
                    break;
                case kLang_German:
                    m_LanguageText = kText_German;
                    break;
                case kLang_Italian:
                    m_LanguageText = kText_Italian;
                    break;
                case kLang_Japanese:
                    m_LanguageText = kText_Japanese;
                    break;
                case kLang_Korean:
                    m_LanguageText = kText_Korean;
                    break;
                case kLang_Polish:
                    m_LanguageText = kText_Polish;
                    break;
                case kLang_Portuguese:
                    m_LanguageText = kText_Portuguese;
                    break;
                case kLang_Russian:
                    m_LanguageText = kText_Russian;
                    break;
                case kLang_Spanish:
                    m_LanguageText = kText_Spanish;
                    break;
                case kLang_Thai:
                    m_LanguageText = kText_Thai;
                    break;
                case kLang_Turkish:
                    m_LanguageText = kText_Turkish;
                    break;
                default:
                    m_LanguageText = kText_English;
                    break;
            }
            // The result only reports whether the chosen file loaded fully; no other language is
            // tried on failure.
            return loadTranslationFile(m_LanguageText);
        }

        /// <summary>
        /// 读取语言文件
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        private bool loadTranslationFile(string fileName)
        {
            // Concatenating a null name is allowed, and the null check right after returns false.
            string strFileName = m_LanguageFilePath + fileName;
            if (fileName == null) return false;
            if (!File.Exists(strFileName)) return false;

            bool haveFile = false;
            // Sections hold 5, 3, 5, 30, 4, 14, 6, 13 and 15 lines, 95 in all; && stops at the
            // first section that runs out of lines, leaving later lists empty and earlier ones
            // filled.
            using (var CurrentFile = new StreamReader(strFileName))
            {
                haveFile = parsingToken(CurrentFile, 5, m_MainPage, m_MainPage_Font);
                haveFile = haveFile && parsingToken(CurrentFile, 3, m_PageRegister, m_PageRegister_Font);
                haveFile = haveFile && parsingToken(CurrentFile, 5, m_PageStart, m_PageStart_Font);
                haveFile = haveFile && parsingToken(CurrentFile, 30, m_PageActivity, m_PageActivity_Font);
                haveFile = haveFile && parsingToken(CurrentFile, 4, m_PageFriend, m_PageFriend_Font);
                haveFile = haveFile && parsingToken(CurrentFile, 14, m_PageSetting, m_PageSetting_Font);
                haveFile = haveFile && parsingToken(CurrentFile, 6, m_PageLogout, m_PageLogout_Font);
                haveFile = haveFile && parsingToken(CurrentFile, 13, m_PopupPage, m_PopupPage_Font);
                haveFile = haveFile && parsingToken(CurrentFile, 15, m_Messages, m_Messages_Font);
            }
            return haveFile;
        }

        /// <summary>
        /// 解析语言文本
        /// </summary>
        /// <remarks></remarks>
        private bool parsingToken(StreamReader file, int n, ArrayList word, ArrayList wordFont)
        {
            // Returns false as soon as the file ends, after adding entries for the lines already
            // read.
            for (int t = 0; t < n; t++)
            {
                string line = file.ReadLine();
                if (line != null)
                {
                    // ch is the index just past the first comma, or 0 when there is none, because
                    // IndexOf returns -1.
                    int ch = line.IndexOf(",") + ",".Length;
                    if (ch > 0)
                    {
                        // Only the first comma splits, so 12,Hello, world gives font 12 and text
                        // Hello, world.
                        word.Add(line.Substring(ch));
                        // A line starting with a comma has an empty font part, stored as 0.
                        if (ch == 1)
                        {
                            wordFont.Add("0");
                        }
                        else
                        {
                            wordFont.Add(line.Substring(0, ch - 1));
                        }
                    }
                    else
                    {
                        // Without a comma the whole line is the text and the font is 0.
                        word.Add(line);
                        wordFont.Add("0");
                    }
                }
                else
                {
                    return false;
                }
            }
            return true;
        }
    }
}
