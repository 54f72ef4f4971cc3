/*
 * Keeps at most one wait window open. Showing a new one first closes any earlier window held in
 * objWaitForm, and closing clears that field, so a second close does nothing.
 */
using System.Windows;

namespace Loding
{
    /// <summary>A small "please wait" window shown while a look-up runs.</summary>
    public static class WaitClass
    {
        public static Window objWaitForm;

        public static void showPleaseWait(int kind)
        {
            closePleaseWait();
            objWaitForm = new Window { Content = "Please wait...", Width = 220, Height = 90, Topmost = true, WindowStyle = WindowStyle.ToolWindow, WindowStartupLocation = WindowStartupLocation.CenterScreen, ShowInTaskbar = false };
            objWaitForm.Show();
        }

        public static void closePleaseWait()
        {
            if (objWaitForm != null) objWaitForm.Close();
            objWaitForm = null;
        }
    }
}
