extern alias PritaTix;
using System.IO;
using Xunit;
using Language = PritaTix::MainPage.Language;
using Functions = PritaTix::MainPage.Functions;

namespace Tests
{
    public class LanguageTests
    {
        /// <summary>
        /// LoadLanguageFile reads Languages\Language.txt beside the running program, which under
        /// the test runner is the runner's own folder.
        /// </summary>
        internal static void LoadTable()
        {
            string Folder = Path.Combine(System.Windows.Forms.Application.StartupPath, "Languages");
            Directory.CreateDirectory(Folder);
            File.Copy(Path.Combine(Path.GetDirectoryName(typeof(LanguageTests).Assembly.Location), "Languages", "Language.txt"), Path.Combine(Folder, "Language.txt"), true);
            Language.LoadLanguageFile();
        }

        [Fact]
        public void TableGivesKeyLabelsAndTrayTextsInTheSelectedLanguage()
        {
            LoadTable();
            Language.LanguageSelect(1033, false);
            Assert.Equal("Exit", Language.LanguageArray[9][0]);
            Assert.Equal(new[] { "A", "04" }, Functions.ReturnKeyboardHScanCode(0x41, 0, 0, 0x100));
            Assert.Equal(new[] { "Left Shift", "E1" }, Functions.ReturnKeyboardHScanCode(16, 0x2A, 0, 0x100));

            Language.LanguageSelect(1028, false);
            Assert.Equal("結束", Language.LanguageArray[9][0]);
            Assert.Equal("結束", Language.PathTextUIEX("Exit", 2));
            Language.LanguageSelect(1033, false);
        }

        [Fact]
        public void GermanLayoutSwapsYAndZ()
        {
            LoadTable();
            Language.LanguageSelect(1031, false);
            Assert.Equal("Z", Functions.ReturnKeyboardHScanCode(0x59, 0, 0, 0x100)[0]);
            Language.LanguageSelect(1033, false);
            Assert.Equal("Y", Functions.ReturnKeyboardHScanCode(0x59, 0, 0, 0x100)[0]);
        }

        [Fact]
        public void LocaleCodeWithoutOwnColumnMapsToEnglish()
        {
            LoadTable();
            Language.LanguageSelect(1043, false);
            Assert.Equal(2, Language.LanguageColumn());
            Assert.Equal("Exit", Language.LanguageArray[9][0]);
            Language.LanguageSelect(2055, false);
            Assert.Equal(7, Language.LanguageColumn());
            Language.LanguageSelect(1033, false);
        }

        /// <summary>
        /// The tray's OSD item offers the switch to the other state, at start and after a click.
        /// </summary>
        [Fact]
        public void OsdItemOffersTheOtherState()
        {
            LoadTable();
            Language.LanguageSelect(1033, false);
            Assert.Equal("OSD Off", Language.OSDMenuText(true));
            Assert.Equal("OSD On", Language.OSDMenuText(false));
        }

        /// <summary>
        /// The language the settings dialog saves is the one read back at the next start.
        /// </summary>
        [Fact]
        public void SavedLanguageComesBackAtStart()
        {
            Language.LanguageSelect(1041, true);
            Language.Lan = 1033;
            Language.LanguageReturn();
            Assert.Equal(1041, Language.Lan);
            Language.LanguageSelect(1033, true);
        }
    }
}
