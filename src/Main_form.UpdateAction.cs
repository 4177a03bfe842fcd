using System.Windows.Forms;
using System.Management;

namespace Diagnostic_downloader
{
    public partial class Main_form : Form
    {
        /// <summary>
        /// Enums for Start check updates from other source
        /// </summary>
        private enum UpdateAction
        {
            /// <summary>
            /// Check updates normal mode
            /// </summary>
            CheckUpdates = 0,

            /// <summary>
            /// Update configuration file regardless of version
            /// </summary>
            UpdateConfiguration = 1,

            /// <summary>
            /// Update program's code regardless of version
            /// </summary>
            UpdateCode = 2,

            /// <summary>
            /// Dont update anything, Check files and start app
            /// </summary>
            None = 3,
        }
    }
}
