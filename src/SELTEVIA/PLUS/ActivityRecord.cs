/*
 * Plain data classes with no logic: an ActivityRecord pairs one Active summary of a recording with
 * an array of per-sample Detail entries. The lower-case property names are kept as they stand, and
 * Newtonsoft.Json uses property names as keys by default.
 */
using System.Windows.Forms;

using PrilaVik;

using System.Net.Sockets;
using Newtonsoft.Json;

namespace SELTEVIA.PLUS
{
    public class ActivityRecord
    {
        public Active Active { get; set; }
        /// <summary>
        /// Left null by buildingActivityRecord when no samples were collected.
        /// </summary>
        public Detail[] Detail { get; set; }
    }

    public class Detail
    {
        public string m_id { get; set; }
        public int active { get; set; }
        public float clicks { get; set; }
        public float keyboards { get; set; }
        public float wheels { get; set; }
        public float distance { get; set; }
        /// <summary>
        /// Stored as floats, unlike the integer counts in Active.
        /// </summary>
        public float px { get; set; }
        public float py { get; set; }
        public string insert_date { get; set; }
    }

    public class Active
    {
        public string m_id { get; set; }
        public int type { get; set; }
        public string note { get; set; }
        public int clicks { get; set; }
        public int distance { get; set; }
        public int range { get; set; }
        /// <summary>
        /// Set to 0 when ME is checked and 1 otherwise.
        /// </summary>
        public int publish { get; set; }
        public int delete { get; set; }
        public string update_date { get; set; }
        public string create_date { get; set; }
        public float px { get; set; }
        public float py { get; set; }
        public int click_nitro { get; set; }
        public int move_nitro { get; set; }
        /// <summary>
        /// Holds 1, 2 or 3 depending on which of mouse and keyboard devices had entries.
        /// </summary>
        public int genre { get; set; }
        public int k_clicks { get; set; }
        public int k_click_nitro { get; set; }
        /// <summary>
        /// Either an empty string or a brace-wrapped list of quoted key and count pairs, stored as
        /// text.
        /// </summary>
        public string all_keyboard { get; set; }
    }
}
