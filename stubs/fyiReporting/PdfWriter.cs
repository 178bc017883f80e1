// Stands in for the fyiReporting reporting library that ReportForm uses; it renders reports
// plainly, as lines of text.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace fyiReporting.RDL
{
    /// <summary>
    /// Writes text pages as a PDF in Helvetica, with no images and no package.
    /// </summary>
    internal static class PdfWriter
    {
        /// <summary>
        /// Writes one PDF page per text page, sized width by height points.
        /// </summary>
        internal static void Write(string file, IList<string[]> pages, float width, float height)
        {
            // Object 1 is the catalog, 2 the page tree, 3 the font, then each page is followed by
            // its content stream.
            List<string> objects = new List<string>();
            objects.Add("<< /Type /Catalog /Pages 2 0 R >>");
            objects.Add("<< /Type /Pages /Kids [" + string.Join(" ", pages.Select((page, i) => (4 + 2 * i) + " 0 R")) + "] /Count " + pages.Count + " >>");
            objects.Add("<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding /WinAnsiEncoding >>");
            for (int i = 0; i < pages.Count; i++)
            {
                objects.Add(string.Format(CultureInfo.InvariantCulture,
                    "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 {0} {1}] /Resources << /Font << /F1 3 0 R >> >> /Contents {2} 0 R >>",
                    width, height, 5 + 2 * i));

                StringBuilder content = new StringBuilder();
                content.AppendFormat(CultureInfo.InvariantCulture, "BT /F1 10 Tf {0} TL {1} {2} Td\n",
                    Report.LineHeight, Report.Margin, height - Report.Margin - 10);
                foreach (string line in pages[i])
                {
                    content.Append('(').Append(line.Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)")).Append(") Tj T*\n");
                }
                content.Append("ET");
                objects.Add("<< /Length " + content.Length + " >>\nstream\n" + content + "\nendstream");
            }

            // Latin-1 writes one byte per character, so string lengths are the byte offsets the
            // cross-reference table needs. Other characters become "?".
            StringBuilder pdf = new StringBuilder("%PDF-1.4\n");
            List<int> offsets = new List<int>();
            for (int i = 0; i < objects.Count; i++)
            {
                offsets.Add(pdf.Length);
                pdf.Append(i + 1).Append(" 0 obj\n").Append(objects[i]).Append("\nendobj\n");
            }
            int xref = pdf.Length;
            pdf.Append("xref\n0 ").Append(objects.Count + 1).Append("\n0000000000 65535 f \n");
            foreach (int offset in offsets)
            {
                pdf.Append(offset.ToString("D10")).Append(" 00000 n \n");
            }
            pdf.Append("trailer\n<< /Size ").Append(objects.Count + 1).Append(" /Root 1 0 R >>\nstartxref\n").Append(xref).Append("\n%%EOF\n");
            File.WriteAllBytes(file, Encoding.GetEncoding("ISO-8859-1").GetBytes(pdf.ToString()));
        }
    }
}
