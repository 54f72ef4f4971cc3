// Stands in for DevExpress 13.1's DevExpress.XtraReports.UI: XtraReport and XRLabel as a plain renderer that exports the report's labels and data as lines of a PDF.
using System.Collections;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Text;
using PdfSharp.Drawing;
using PdfSharp.Pdf;

namespace DevExpress.XtraReports.UI
{
    public class XRLabel
    {
        public string Text { get; set; }
    }

    public class XtraReport
    {
        public object DataSource { get; set; }

        // The report's name, its labels and the fields of its data, a line each; no layout is drawn.
        public override string ToString()
        {
            var text = new StringBuilder(GetType().Name).AppendLine();
            foreach (var field in GetType().GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance))
                if (field.GetValue(this) is XRLabel label) text.AppendLine(field.Name + ": " + label.Text);
            Write(text, DataSource, 0);
            return text.ToString();
        }

        // The PDF holds the lines of ToString.
        public void ExportToPdf(string path)
        {
            using (var document = new PdfDocument())
            {
                var font = new XFont("Arial", 10);
                XGraphics page = null;
                double y = 0;
                foreach (var line in ToString().Split('\n'))
                {
                    if (page == null || y > 800) { if (page != null) page.Dispose(); page = XGraphics.FromPdfPage(document.AddPage()); y = 40; }
                    page.DrawString(line.TrimEnd('\r'), font, XBrushes.Black, 40, y);
                    y += 14;
                }
                page.Dispose();
                document.Save(path);
            }
        }

        static void Write(StringBuilder text, object data, int depth)
        {
            if (data == null || depth > 2) return;
            if (data is IEnumerable rows && !(data is string)) { foreach (var row in rows) Write(text, row, depth + 1); return; }
            text.AppendLine();
            foreach (PropertyDescriptor p in TypeDescriptor.GetProperties(data))
            {
                var value = p.GetValue(data);
                if (value is IEnumerable && !(value is string)) Write(text, value, depth + 1);
                else text.AppendLine(p.Name + ": " + value);
            }
        }
    }
}
