/*
 * Shared client helpers: message boxes that all carry the Caption title, a Yes/No confirmation
 * whose answer the caller tests, a whole-file read, and the business process list that startup
 * fills and the main window binds.
 */
using System.Collections.ObjectModel;
using System.IO;
using System.Windows;
using Common.SmartePDSService;

namespace Common
{
    public static class commonStatic
    {
        public const string Caption = "Weights and Measures";

        /// <summary>The business processes the user may open; loaded by the start.</summary>
        public static ObservableCollection<dbmlBusinessProcess> dbmlBusinessProcessList { get; set; } = new ObservableCollection<dbmlBusinessProcess>();

        public static void MessageBoxInformation(string message)
        {
            MessageBox.Show(message, Caption, MessageBoxButton.OK, MessageBoxImage.Information);
        }

        public static void MessageBoxError(string message)
        {
            MessageBox.Show(message, Caption, MessageBoxButton.OK, MessageBoxImage.Error);
        }

        public static MessageBoxResult MessageBoxConfirmation(string message)
        {
            return MessageBox.Show(message, Caption, MessageBoxButton.YesNo, MessageBoxImage.Question);
        }

        public static byte[] ReadBytes(string path)
        {
            // Reads the whole file into memory at once; a missing or unreadable file throws to the
            // caller.
            return File.ReadAllBytes(path);
        }
    }
}
