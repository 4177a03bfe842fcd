using System;
using System.Threading;
using System.Windows.Forms;

namespace Diagnostic_downloader {
  /// <summary>
  /// Holds a named mutex for the whole run so only one instance starts. Only instances that use the
  /// same mutex name are detected.
  /// </summary>
  static class Program {
    /// <summary>
    /// Spuštění aplikace
    /// </summary>
    [STAThread]
    static void Main() {
      //Výsledek Mutexu
      bool mutex_result = false;

      //Vytvoří mutex
      using (Mutex mutex = new Mutex(true, "CALDANIA_STAHOVAC_Version_1_01", out mutex_result)) {
        //Pokud aplikace je uz spuštěna
        if (!mutex_result) {
          //Ukaž oznámení
          MessageBox.Show("Application is already running", "Stahovač diagnostických dat VZ", MessageBoxButtons.OK, MessageBoxIcon.Information);

          //Konec dalšího spuštění
          return;
        } else {
          //Inicializace služby
          Application.EnableVisualStyles();
          // Must run before any window is created, or it throws.
          Application.SetCompatibleTextRenderingDefault(false);
          // Blocks until the main form closes, which keeps the mutex owned for that time.
          Application.Run(new Main_form());
        }
      }
    }
  }
}
