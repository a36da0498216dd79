using System;
using Newtonsoft.Json;
using System.Windows;
using System.Windows.Shapes;
using Newtonsoft.Json.Linq;
using System.Windows.Controls;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Markup;
using System.Windows.Threading;

namespace PrilaVik
{
    public partial class MainWindow : Window, INotifyPropertyChanged
    {
        /// <summary>
        /// Sets every caption on the activity page from the loaded translation tables. Each control
        /// gets its text from one entry and its font size from the entry at the same index in the
        /// matching _Font table. Many controls read the same entry, so editing one entry in the
        /// translation changes every control that reads it.
        /// </summary>
        private void translatingPageActivity()
        {
            // The page table must hold exactly 30 entries (indices 0 to 29). With any other count
            // nothing on the page is touched, and every control keeps the caption and size it
            // already had. The _Font table's count is not checked, so it needs at least as many
            // entries as the page table.
            if (languageManager.m_PageActivity.Count == 30)
            {
                // This is one scratch value reused for every font entry below. Each assignment
                // overwrites it before the test, so a stale size never carries over to the next
                // control.
                int num = 0;
                // Each step sets the text first, then the size. If a later parse throws, the
                // controls handled earlier keep their new text and the rest keep their old
                // captions.
                TabACT.Content = languageManager.m_PageActivity[0].ToString();
                // The font entry is a whole number held as text, for example "14", which gives
                // 14.0 points. An empty or non-numeric entry such as "14.5" makes Convert.ToInt32
                // throw, and that stops the rest of the page.
                num = Convert.ToInt32(languageManager.m_PageActivity_Font[0].ToString());
                // Zero or a negative value means "no size given for this language". The control
                // then keeps its current FontSize, and WPF would reject a non-positive size
                // anyway.
                if (num > 0)
                    TabACT.FontSize = num;
                // The genre groups (ACT, RTS, ARPG, SLG, FPS, AVG, RPG, SPG, OTHERS) each read
                // entries 1, 1, 2 and 3 for MCLICK, KCLICK, MOUSE and KEYBOARD. A caption change
                // here therefore shows in all nine groups.
                ACT_MCLICK.Content = languageManager.m_PageActivity[1].ToString();
                num = Convert.ToInt32(languageManager.m_PageActivity_Font[1].ToString());
                if (num > 0)
                    ACT_MCLICK.FontSize = num;
                ACT_KCLICK.Content = languageManager.m_PageActivity[1].ToString();
                num = Convert.ToInt32(languageManager.m_PageActivity_Font[1].ToString());
                if (num > 0)
                    ACT_KCLICK.FontSize = num;
                ACT_MOUSE.Content = languageManager.m_PageActivity[2].ToString();
                num = Convert.ToInt32(languageManager.m_PageActivity_Font[2].ToString());
                if (num > 0)
                    ACT_MOUSE.FontSize = num;
                ACT_KEYBOARD.Content = languageManager.m_PageActivity[3].ToString();
                num = Convert.ToInt32(languageManager.m_PageActivity_Font[3].ToString());
                if (num > 0)
                    ACT_KEYBOARD.FontSize = num;
                RTS_MCLICK.Content = languageManager.m_PageActivity[1].ToString();
                num = Convert.ToInt32(languageManager.m_PageActivity_Font[1].ToString());
                if (num > 0)
                    RTS_MCLICK.FontSize = num;
                RTS_KCLICK.Content = languageManager.m_PageActivity[1].ToString();
                num = Convert.ToInt32(languageManager.m_PageActivity_Font[1].ToString());
                if (num > 0)
                    RTS_KCLICK.FontSize = num;
                RTS_MOUSE.Content = languageManager.m_PageActivity[2].ToString();
                num = Convert.ToInt32(languageManager.m_PageActivity_Font[2].ToString());
                if (num > 0)
                    RTS_MOUSE.FontSize = num;
                RTS_KEYBOARD.Content = languageManager.m_PageActivity[3].ToString();
                num = Convert.ToInt32(languageManager.m_PageActivity_Font[3].ToString());
                if (num > 0)
                    RTS_KEYBOARD.FontSize = num;
                ARPG_MCLICK.Content = languageManager.m_PageActivity[1].ToString();
                num = Convert.ToInt32(languageManager.m_PageActivity_Font[1].ToString());
                if (num > 0)
                    ARPG_MCLICK.FontSize = num;
                ARPG_KCLICK.Content = languageManager.m_PageActivity[1].ToString();
                num = Convert.ToInt32(languageManager.m_PageActivity_Font[1].ToString());
                if (num > 0)
                    ARPG_KCLICK.FontSize = num;
                ARPG_MOUSE.Content = languageManager.m_PageActivity[2].ToString();
                num = Convert.ToInt32(languageManager.m_PageActivity_Font[2].ToString());
                if (num > 0)
                    ARPG_MOUSE.FontSize = num;
                ARPG_KEYBOARD.Content = languageManager.m_PageActivity[3].ToString();
                num = Convert.ToInt32(languageManager.m_PageActivity_Font[3].ToString());
                if (num > 0)
                    ARPG_KEYBOARD.FontSize = num;
                SLG_MCLICK.Content = languageManager.m_PageActivity[1].ToString();
                num = Convert.ToInt32(languageManager.m_PageActivity_Font[1].ToString());
                if (num > 0)
                    SLG_MCLICK.FontSize = num;
                SLG_KCLICK.Content = languageManager.m_PageActivity[1].ToString();
                num = Convert.ToInt32(languageManager.m_PageActivity_Font[1].ToString());
                if (num > 0)
                    SLG_KCLICK.FontSize = num;
                SLG_MOUSE.Content = languageManager.m_PageActivity[2].ToString();
                num = Convert.ToInt32(languageManager.m_PageActivity_Font[2].ToString());
                if (num > 0)
                    SLG_MOUSE.FontSize = num;
                SLG_KEYBOARD.Content = languageManager.m_PageActivity[3].ToString();
                num = Convert.ToInt32(languageManager.m_PageActivity_Font[3].ToString());
                if (num > 0)
                    SLG_KEYBOARD.FontSize = num;
                FPS_MCLICK.Content = languageManager.m_PageActivity[1].ToString();
                num = Convert.ToInt32(languageManager.m_PageActivity_Font[1].ToString());
                if (num > 0)
                    FPS_MCLICK.FontSize = num;
                FPS_KCLICK.Content = languageManager.m_PageActivity[1].ToString();
                num = Convert.ToInt32(languageManager.m_PageActivity_Font[1].ToString());
                if (num > 0)
                    FPS_KCLICK.FontSize = num;
                FPS_MOUSE.Content = languageManager.m_PageActivity[2].ToString();
                num = Convert.ToInt32(languageManager.m_PageActivity_Font[2].ToString());
                if (num > 0)
                    FPS_MOUSE.FontSize = num;
                FPS_KEYBOARD.Content = languageManager.m_PageActivity[3].ToString();
                num = Convert.ToInt32(languageManager.m_PageActivity_Font[3].ToString());
                if (num > 0)
                    FPS_KEYBOARD.FontSize = num;
                AVG_MCLICK.Content = languageManager.m_PageActivity[1].ToString();
                num = Convert.ToInt32(languageManager.m_PageActivity_Font[1].ToString());
                if (num > 0)
                    AVG_MCLICK.FontSize = num;
                AVG_KCLICK.Content = languageManager.m_PageActivity[1].ToString();
                num = Convert.ToInt32(languageManager.m_PageActivity_Font[1].ToString());
                if (num > 0)
                    AVG_KCLICK.FontSize = num;
                AVG_MOUSE.Content = languageManager.m_PageActivity[2].ToString();
                num = Convert.ToInt32(languageManager.m_PageActivity_Font[2].ToString());
                if (num > 0)
                    AVG_MOUSE.FontSize = num;
                AVG_KEYBOARD.Content = languageManager.m_PageActivity[3].ToString();
                num = Convert.ToInt32(languageManager.m_PageActivity_Font[3].ToString());
                if (num > 0)
                    AVG_KEYBOARD.FontSize = num;
                RPG_MCLICK.Content = languageManager.m_PageActivity[1].ToString();
                num = Convert.ToInt32(languageManager.m_PageActivity_Font[1].ToString());
                if (num > 0)
                    RPG_MCLICK.FontSize = num;
                RPG_KCLICK.Content = languageManager.m_PageActivity[1].ToString();
                num = Convert.ToInt32(languageManager.m_PageActivity_Font[1].ToString());
                if (num > 0)
                    RPG_KCLICK.FontSize = num;
                RPG_MOUSE.Content = languageManager.m_PageActivity[2].ToString();
                num = Convert.ToInt32(languageManager.m_PageActivity_Font[2].ToString());
                if (num > 0)
                    RPG_MOUSE.FontSize = num;
                RPG_KEYBOARD.Content = languageManager.m_PageActivity[3].ToString();
                num = Convert.ToInt32(languageManager.m_PageActivity_Font[3].ToString());
                if (num > 0)
                    RPG_KEYBOARD.FontSize = num;
                SPG_MCLICK.Content = languageManager.m_PageActivity[1].ToString();
                num = Convert.ToInt32(languageManager.m_PageActivity_Font[1].ToString());
                if (num > 0)
                    SPG_MCLICK.FontSize = num;
                SPG_KCLICK.Content = languageManager.m_PageActivity[1].ToString();
                num = Convert.ToInt32(languageManager.m_PageActivity_Font[1].ToString());
                if (num > 0)
                    SPG_KCLICK.FontSize = num;
                SPG_MOUSE.Content = languageManager.m_PageActivity[2].ToString();
                num = Convert.ToInt32(languageManager.m_PageActivity_Font[2].ToString());
                if (num > 0)
                    SPG_MOUSE.FontSize = num;
                SPG_KEYBOARD.Content = languageManager.m_PageActivity[3].ToString();
                num = Convert.ToInt32(languageManager.m_PageActivity_Font[3].ToString());
                if (num > 0)
                    SPG_KEYBOARD.FontSize = num;
                OTHERS_MCLICK.Content = languageManager.m_PageActivity[1].ToString();
                num = Convert.ToInt32(languageManager.m_PageActivity_Font[1].ToString());
                if (num > 0)
                    OTHERS_MCLICK.FontSize = num;
                OTHERS_KCLICK.Content = languageManager.m_PageActivity[1].ToString();
                num = Convert.ToInt32(languageManager.m_PageActivity_Font[1].ToString());
                if (num > 0)
                    OTHERS_KCLICK.FontSize = num;
                OTHERS_MOUSE.Content = languageManager.m_PageActivity[2].ToString();
                num = Convert.ToInt32(languageManager.m_PageActivity_Font[2].ToString());
                if (num > 0)
                    OTHERS_MOUSE.FontSize = num;
                OTHERS_KEYBOARD.Content = languageManager.m_PageActivity[3].ToString();
                num = Convert.ToInt32(languageManager.m_PageActivity_Font[3].ToString());
                if (num > 0)
                    OTHERS_KEYBOARD.FontSize = num;
                // All three per-minute captions share entry 4.
                Min_Click.Content = languageManager.m_PageActivity[4].ToString();
                num = Convert.ToInt32(languageManager.m_PageActivity_Font[4].ToString());
                if (num > 0)
                    Min_Click.FontSize = num;
                Min_Move.Content = languageManager.m_PageActivity[4].ToString();
                num = Convert.ToInt32(languageManager.m_PageActivity_Font[4].ToString());
                if (num > 0)
                    Min_Move.FontSize = num;
                Min_KClick.Content = languageManager.m_PageActivity[4].ToString();
                num = Convert.ToInt32(languageManager.m_PageActivity_Font[4].ToString());
                if (num > 0)
                    Min_KClick.FontSize = num;
                // The MOUSE_AREA and KEYBOARD_AREA controls read entries 5 and 6 here and again
                // further down. The same applies to MOUSE1 and KEYBOARD1, so all the copies always
                // show the same text.
                MOUSE_AREA.Content = languageManager.m_PageActivity[5].ToString();
                num = Convert.ToInt32(languageManager.m_PageActivity_Font[5].ToString());
                if (num > 0)
                    MOUSE_AREA.FontSize = num;
                KEYBOARD_AREA.Content = languageManager.m_PageActivity[6].ToString();
                num = Convert.ToInt32(languageManager.m_PageActivity_Font[6].ToString());
                if (num > 0)
                    KEYBOARD_AREA.FontSize = num;
                ClickChar.Content = languageManager.m_PageActivity[7].ToString();
                num = Convert.ToInt32(languageManager.m_PageActivity_Font[7].ToString());
                if (num > 0)
                    ClickChar.FontSize = num;
                MoveChar.Content = languageManager.m_PageActivity[8].ToString();
                num = Convert.ToInt32(languageManager.m_PageActivity_Font[8].ToString());
                if (num > 0)
                    MoveChar.FontSize = num;
                KClickChar.Content = languageManager.m_PageActivity[9].ToString();
                num = Convert.ToInt32(languageManager.m_PageActivity_Font[9].ToString());
                if (num > 0)
                    KClickChar.FontSize = num;
                // TIME through TIME3 share entry 10, and CURRENT through CURRENT3 share entry 11.
                TIME.Content = languageManager.m_PageActivity[10].ToString();
                num = Convert.ToInt32(languageManager.m_PageActivity_Font[10].ToString());
                if (num > 0)
                    TIME.FontSize = num;
                TIME1.Content = languageManager.m_PageActivity[10].ToString();
                num = Convert.ToInt32(languageManager.m_PageActivity_Font[10].ToString());
                if (num > 0)
                    TIME1.FontSize = num;
                TIME2.Content = languageManager.m_PageActivity[10].ToString();
                num = Convert.ToInt32(languageManager.m_PageActivity_Font[10].ToString());
                if (num > 0)
                    TIME2.FontSize = num;
                TIME3.Content = languageManager.m_PageActivity[10].ToString();
                num = Convert.ToInt32(languageManager.m_PageActivity_Font[10].ToString());
                if (num > 0)
                    TIME3.FontSize = num;
                CURRENT.Content = languageManager.m_PageActivity[11].ToString();
                num = Convert.ToInt32(languageManager.m_PageActivity_Font[11].ToString());
                if (num > 0)
                    CURRENT.FontSize = num;
                CURRENT1.Content = languageManager.m_PageActivity[11].ToString();
                num = Convert.ToInt32(languageManager.m_PageActivity_Font[11].ToString());
                if (num > 0)
                    CURRENT1.FontSize = num;
                CURRENT2.Content = languageManager.m_PageActivity[11].ToString();
                num = Convert.ToInt32(languageManager.m_PageActivity_Font[11].ToString());
                if (num > 0)
                    CURRENT2.FontSize = num;
                CURRENT3.Content = languageManager.m_PageActivity[11].ToString();
                num = Convert.ToInt32(languageManager.m_PageActivity_Font[11].ToString());
                if (num > 0)
                    CURRENT3.FontSize = num;
                // Both the mouse totals here and the keyboard totals further down read entry 12.
                // The same sharing holds for entries 13, 14 and 15 in the per-minute, maximum and
                // NITRO groups.
                TOTAL_MCLICKS.Content = languageManager.m_PageActivity[12].ToString();
                num = Convert.ToInt32(languageManager.m_PageActivity_Font[12].ToString());
                if (num > 0)
                    TOTAL_MCLICKS.FontSize = num;
                TOTAL_MCLICKS1.Content = languageManager.m_PageActivity[12].ToString();
                num = Convert.ToInt32(languageManager.m_PageActivity_Font[12].ToString());
                if (num > 0)
                    TOTAL_MCLICKS1.FontSize = num;
                TOTAL_MCLICKS3.Content = languageManager.m_PageActivity[12].ToString();
                num = Convert.ToInt32(languageManager.m_PageActivity_Font[12].ToString());
                if (num > 0)
                    TOTAL_MCLICKS3.FontSize = num;
                CLICK_MIN.Content = languageManager.m_PageActivity[13].ToString();
                num = Convert.ToInt32(languageManager.m_PageActivity_Font[13].ToString());
                if (num > 0)
                    CLICK_MIN.FontSize = num;
                CLICK_MIN2.Content = languageManager.m_PageActivity[13].ToString();
                num = Convert.ToInt32(languageManager.m_PageActivity_Font[13].ToString());
                if (num > 0)
                    CLICK_MIN2.FontSize = num;
                CLICK_MIN3.Content = languageManager.m_PageActivity[13].ToString();
                num = Convert.ToInt32(languageManager.m_PageActivity_Font[13].ToString());
                if (num > 0)
                    CLICK_MIN3.FontSize = num;
                MAX_APM.Content = languageManager.m_PageActivity[14].ToString();
                num = Convert.ToInt32(languageManager.m_PageActivity_Font[14].ToString());
                if (num > 0)
                    MAX_APM.FontSize = num;
                MAX_APM1.Content = languageManager.m_PageActivity[14].ToString();
                num = Convert.ToInt32(languageManager.m_PageActivity_Font[14].ToString());
                if (num > 0)
                    MAX_APM1.FontSize = num;
                MAX_APM3.Content = languageManager.m_PageActivity[14].ToString();
                num = Convert.ToInt32(languageManager.m_PageActivity_Font[14].ToString());
                if (num > 0)
                    MAX_APM3.FontSize = num;
                CLICK_NITRO.Content = languageManager.m_PageActivity[15].ToString();
                num = Convert.ToInt32(languageManager.m_PageActivity_Font[15].ToString());
                if (num > 0)
                    CLICK_NITRO.FontSize = num;
                CLICK_NITRO1.Content = languageManager.m_PageActivity[15].ToString();
                num = Convert.ToInt32(languageManager.m_PageActivity_Font[15].ToString());
                if (num > 0)
                    CLICK_NITRO1.FontSize = num;
                CLICK_NITRO2.Content = languageManager.m_PageActivity[15].ToString();
                num = Convert.ToInt32(languageManager.m_PageActivity_Font[15].ToString());
                if (num > 0)
                    CLICK_NITRO2.FontSize = num;
                CLICK_NITRO3.Content = languageManager.m_PageActivity[15].ToString();
                num = Convert.ToInt32(languageManager.m_PageActivity_Font[15].ToString());
                if (num > 0)
                    CLICK_NITRO3.FontSize = num;
                CLICK_NITRO4.Content = languageManager.m_PageActivity[15].ToString();
                num = Convert.ToInt32(languageManager.m_PageActivity_Font[15].ToString());
                if (num > 0)
                    CLICK_NITRO4.FontSize = num;
                // CLICK_NITRO5 is the only control that reads entry 29, the last index the
                // 30-entry check allows. Raising its index past 29 would throw
                // ArgumentOutOfRangeException even when the check passes.
                CLICK_NITRO5.Content = languageManager.m_PageActivity[29].ToString();
                num = Convert.ToInt32(languageManager.m_PageActivity_Font[29].ToString());
                if (num > 0)
                    CLICK_NITRO5.FontSize = num;
                TOTAL_DISTANCE.Content = languageManager.m_PageActivity[16].ToString();
                num = Convert.ToInt32(languageManager.m_PageActivity_Font[16].ToString());
                if (num > 0)
                    TOTAL_DISTANCE.FontSize = num;
                TOTAL_DISTANCE2.Content = languageManager.m_PageActivity[16].ToString();
                num = Convert.ToInt32(languageManager.m_PageActivity_Font[16].ToString());
                if (num > 0)
                    TOTAL_DISTANCE2.FontSize = num;
                TOTAL_DISTANCE3.Content = languageManager.m_PageActivity[16].ToString();
                num = Convert.ToInt32(languageManager.m_PageActivity_Font[16].ToString());
                if (num > 0)
                    TOTAL_DISTANCE3.FontSize = num;
                DISTANCE_MIN.Content = languageManager.m_PageActivity[17].ToString();
                num = Convert.ToInt32(languageManager.m_PageActivity_Font[17].ToString());
                if (num > 0)
                    DISTANCE_MIN.FontSize = num;
                DISTANCE_MIN2.Content = languageManager.m_PageActivity[17].ToString();
                num = Convert.ToInt32(languageManager.m_PageActivity_Font[17].ToString());
                if (num > 0)
                    DISTANCE_MIN2.FontSize = num;
                DISTANCE_MIN3.Content = languageManager.m_PageActivity[17].ToString();
                num = Convert.ToInt32(languageManager.m_PageActivity_Font[17].ToString());
                if (num > 0)
                    DISTANCE_MIN3.FontSize = num;
                LIFT_OFF_COUNT.Content = languageManager.m_PageActivity[18].ToString();
                num = Convert.ToInt32(languageManager.m_PageActivity_Font[18].ToString());
                if (num > 0)
                    LIFT_OFF_COUNT.FontSize = num;
                LIFT_OFF_COUNT2.Content = languageManager.m_PageActivity[18].ToString();
                num = Convert.ToInt32(languageManager.m_PageActivity_Font[18].ToString());
                if (num > 0)
                    LIFT_OFF_COUNT2.FontSize = num;
                LIFT_OFF_COUNT3.Content = languageManager.m_PageActivity[18].ToString();
                num = Convert.ToInt32(languageManager.m_PageActivity_Font[18].ToString());
                if (num > 0)
                    LIFT_OFF_COUNT3.FontSize = num;
                MOVE_NITRO.Content = languageManager.m_PageActivity[19].ToString();
                num = Convert.ToInt32(languageManager.m_PageActivity_Font[19].ToString());
                if (num > 0)
                    MOVE_NITRO.FontSize = num;
                MOVE_NITRO2.Content = languageManager.m_PageActivity[19].ToString();
                num = Convert.ToInt32(languageManager.m_PageActivity_Font[19].ToString());
                if (num > 0)
                    MOVE_NITRO2.FontSize = num;
                MOVE_NITRO3.Content = languageManager.m_PageActivity[19].ToString();
                num = Convert.ToInt32(languageManager.m_PageActivity_Font[19].ToString());
                if (num > 0)
                    MOVE_NITRO3.FontSize = num;
                MOVE_NITRO4.Content = languageManager.m_PageActivity[19].ToString();
                num = Convert.ToInt32(languageManager.m_PageActivity_Font[19].ToString());
                if (num > 0)
                    MOVE_NITRO4.FontSize = num;
                TOTAL_KCLICKS.Content = languageManager.m_PageActivity[12].ToString();
                num = Convert.ToInt32(languageManager.m_PageActivity_Font[12].ToString());
                if (num > 0)
                    TOTAL_KCLICKS.FontSize = num;
                TOTAL_KCLICKS1.Content = languageManager.m_PageActivity[12].ToString();
                num = Convert.ToInt32(languageManager.m_PageActivity_Font[12].ToString());
                if (num > 0)
                    TOTAL_KCLICKS1.FontSize = num;
                KCLICK_MIN.Content = languageManager.m_PageActivity[13].ToString();
                num = Convert.ToInt32(languageManager.m_PageActivity_Font[13].ToString());
                if (num > 0)
                    KCLICK_MIN.FontSize = num;
                KCLICK_MIN1.Content = languageManager.m_PageActivity[13].ToString();
                num = Convert.ToInt32(languageManager.m_PageActivity_Font[13].ToString());
                if (num > 0)
                    KCLICK_MIN1.FontSize = num;
                KCLICK_MIN2.Content = languageManager.m_PageActivity[13].ToString();
                num = Convert.ToInt32(languageManager.m_PageActivity_Font[13].ToString());
                if (num > 0)
                    KCLICK_MIN2.FontSize = num;
                MAX_APM_K.Content = languageManager.m_PageActivity[14].ToString();
                num = Convert.ToInt32(languageManager.m_PageActivity_Font[14].ToString());
                if (num > 0)
                    MAX_APM_K.FontSize = num;
                MAX_APM_K1.Content = languageManager.m_PageActivity[14].ToString();
                num = Convert.ToInt32(languageManager.m_PageActivity_Font[14].ToString());
                if (num > 0)
                    MAX_APM_K1.FontSize = num;
                KCLICK_NITRO.Content = languageManager.m_PageActivity[15].ToString();
                num = Convert.ToInt32(languageManager.m_PageActivity_Font[15].ToString());
                if (num > 0)
                    KCLICK_NITRO.FontSize = num;
                KCLICK_NITRO1.Content = languageManager.m_PageActivity[15].ToString();
                num = Convert.ToInt32(languageManager.m_PageActivity_Font[15].ToString());
                if (num > 0)
                    KCLICK_NITRO1.FontSize = num;
                MOUSE_AREA1.Content = languageManager.m_PageActivity[5].ToString();
                num = Convert.ToInt32(languageManager.m_PageActivity_Font[5].ToString());
                if (num > 0)
                    MOUSE_AREA1.FontSize = num;
                KEYBOARD_AREA1.Content = languageManager.m_PageActivity[6].ToString();
                num = Convert.ToInt32(languageManager.m_PageActivity_Font[6].ToString());
                if (num > 0)
                    KEYBOARD_AREA1.FontSize = num;
                MOUSE1.Content = languageManager.m_PageActivity[5].ToString();
                num = Convert.ToInt32(languageManager.m_PageActivity_Font[5].ToString());
                if (num > 0)
                    MOUSE1.FontSize = num;
                KEYBOARD1.Content = languageManager.m_PageActivity[6].ToString();
                num = Convert.ToInt32(languageManager.m_PageActivity_Font[6].ToString());
                if (num > 0)
                    KEYBOARD1.FontSize = num;
                // Entries 21 to 25 each feed one control, except entry 23, which feeds all three
                // TOP_HOT_KEYS captions.
                Splits.Content = languageManager.m_PageActivity[21].ToString();
                num = Convert.ToInt32(languageManager.m_PageActivity_Font[21].ToString());
                if (num > 0)
                    Splits.FontSize = num;
                Charts.Content = languageManager.m_PageActivity[22].ToString();
                num = Convert.ToInt32(languageManager.m_PageActivity_Font[22].ToString());
                if (num > 0)
                    Charts.FontSize = num;
                TOP_HOT_KEYS.Content = languageManager.m_PageActivity[23].ToString();
                num = Convert.ToInt32(languageManager.m_PageActivity_Font[23].ToString());
                if (num > 0)
                    TOP_HOT_KEYS.FontSize = num;
                TOP_HOT_KEYS1.Content = languageManager.m_PageActivity[23].ToString();
                num = Convert.ToInt32(languageManager.m_PageActivity_Font[23].ToString());
                if (num > 0)
                    TOP_HOT_KEYS1.FontSize = num;
                TOP_HOT_KEYS2.Content = languageManager.m_PageActivity[23].ToString();
                num = Convert.ToInt32(languageManager.m_PageActivity_Font[23].ToString());
                if (num > 0)
                    TOP_HOT_KEYS2.FontSize = num;
                BtnDeleteEntry.Content = languageManager.m_PageActivity[24].ToString();
                num = Convert.ToInt32(languageManager.m_PageActivity_Font[24].ToString());
                if (num > 0)
                    BtnDeleteEntry.FontSize = num;
                BtnReShare.Content = languageManager.m_PageActivity[25].ToString();
                num = Convert.ToInt32(languageManager.m_PageActivity_Font[25].ToString());
                if (num > 0)
                    BtnReShare.FontSize = num;
                MOUSE_AREA2.Content = languageManager.m_PageActivity[5].ToString();
                num = Convert.ToInt32(languageManager.m_PageActivity_Font[5].ToString());
                if (num > 0)
                    MOUSE_AREA2.FontSize = num;
                KEYBOARD_AREA2.Content = languageManager.m_PageActivity[6].ToString();
                num = Convert.ToInt32(languageManager.m_PageActivity_Font[6].ToString());
                if (num > 0)
                    KEYBOARD_AREA2.FontSize = num;
                // From here on the captions come from m_Messages and m_PopupPage, and the Count
                // check above does not cover them. m_Messages needs at least 15 entries, with
                // index 14 the highest read. m_PopupPage needs at least 12 entries, with index 11
                // the highest read. A shorter table throws partway through, after the activity
                // captions above are already set.
                NOTE_ACTIVITY.Text = languageManager.m_Messages[14].ToString();
                num = Convert.ToInt32(languageManager.m_Messages_Font[14].ToString());
                if (num > 0)
                    NOTE_ACTIVITY.FontSize = num;
                NOTE_STAT.Text = languageManager.m_Messages[14].ToString();
                num = Convert.ToInt32(languageManager.m_Messages_Font[14].ToString());
                if (num > 0)
                    NOTE_STAT.FontSize = num;
                MESSAGE.Text = languageManager.m_Messages[14].ToString();
                num = Convert.ToInt32(languageManager.m_Messages_Font[14].ToString());
                if (num > 0)
                    MESSAGE.FontSize = num;
                // The delete and save buttons read popup entries 4 and 1. The STOP and PAUSE
                // buttons read popup entries 10 and 11, shared between the keyboard and mouse
                // versions.
                BtnDeleteCurrent.Content = languageManager.m_PopupPage[4].ToString();
                num = Convert.ToInt32(languageManager.m_PopupPage_Font[4].ToString());
                if (num > 0)
                    BtnDeleteCurrent.FontSize = num;
                BtnSaveCurrent.Content = languageManager.m_PopupPage[1].ToString();
                num = Convert.ToInt32(languageManager.m_PopupPage_Font[1].ToString());
                if (num > 0)
                    BtnSaveCurrent.FontSize = num;
                KeyboardSTOP.Content = languageManager.m_PopupPage[10].ToString();
                num = Convert.ToInt32(languageManager.m_PopupPage_Font[10].ToString());
                if (num > 0)
                    KeyboardSTOP.FontSize = num;
                MouseSTOP.Content = languageManager.m_PopupPage[10].ToString();
                num = Convert.ToInt32(languageManager.m_PopupPage_Font[10].ToString());
                if (num > 0)
                    MouseSTOP.FontSize = num;
                KeyboardPAUSE.Content = languageManager.m_PopupPage[11].ToString();
                num = Convert.ToInt32(languageManager.m_PopupPage_Font[11].ToString());
                if (num > 0)
                    KeyboardPAUSE.FontSize = num;
                MousePAUSE.Content = languageManager.m_PopupPage[11].ToString();
                num = Convert.ToInt32(languageManager.m_PopupPage_Font[11].ToString());
                if (num > 0)
                    MousePAUSE.FontSize = num;
                // MIN2 and MIN3 both read message 0.
                MIN2.Content = languageManager.m_Messages[0].ToString();
                num = Convert.ToInt32(languageManager.m_Messages_Font[0].ToString());
                if (num > 0)
                    MIN2.FontSize = num;
                MIN3.Content = languageManager.m_Messages[0].ToString();
                num = Convert.ToInt32(languageManager.m_Messages_Font[0].ToString());
                // Because this is the last step, the early return only skips MIN3's size. Any step
                // added after this point would also be skipped whenever message 0 has no positive
                // size, so turn this back into an "if (num > 0)" guard before appending anything.
                if (num <= 0)
                    return;
                MIN3.FontSize = num;
            }
        }

        /// <summary>
        /// Sets the friends page tab and buttons from m_PageFriend and its parallel _Font table,
        /// using the same text-then-size steps as the activity page.
        /// </summary>
        private void translatingPageFriend()
        {
            // The friends table must hold exactly 4 entries. With any other count the tab and
            // buttons keep their current captions. The _Font table needs at least 4 entries,
            // because index 3 is read below.
            if (languageManager.m_PageFriend.Count != 4)
                return;
            // This is one scratch value, overwritten by each font entry before it is tested.
            int num = 0;
            TabFR.Content = languageManager.m_PageFriend[0].ToString();
            // A font entry that is not a whole number makes Convert.ToInt32 throw. In that case
            // the controls after it keep their old captions.
            num = Convert.ToInt32(languageManager.m_PageFriend_Font[0].ToString());
            // Zero or a negative value keeps the control's current FontSize.
            if (num > 0)
                TabFR.FontSize = num;
            BtnDeleteFriend.Content = languageManager.m_PageFriend[1].ToString();
            num = Convert.ToInt32(languageManager.m_PageFriend_Font[1].ToString());
            if (num > 0)
                BtnDeleteFriend.FontSize = num;
            // BtnSend reads entry 3, the highest index the 4-entry check allows.
            BtnSend.Content = languageManager.m_PageFriend[3].ToString();
            num = Convert.ToInt32(languageManager.m_PageFriend_Font[3].ToString());
            // This return only skips BtnSend's size because nothing follows it. A step added after
            // this point would be skipped whenever entry 3 has no positive size.
            if (num <= 0)
                return;
            BtnSend.FontSize = num;
        }
    }
}
