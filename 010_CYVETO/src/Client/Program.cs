using System;
using System.Windows.Forms;

namespace CYVETO.Client
{
    /// <summary>
    /// The client's start.
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
        }
    }
}
