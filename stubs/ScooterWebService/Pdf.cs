// Stand-in for the company's web service: a one-page PDF of plain text lines (the invoice file).
using System.Globalization;
using System.Linq;
using System.Text;

namespace ScooterWebService
{
    public static class Pdf
    {
        public static byte[] Document(params string[] lines)
        {
            var text = new StringBuilder("BT /F1 14 Tf 72 770 Td 22 TL\n");
            foreach (var line in lines)
                text.Append('(').Append(Ascii(line).Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)")).Append(") Tj T*\n");
            text.Append("ET");
            string[] objects =
            {
                "<< /Type /Catalog /Pages 2 0 R >>",
                "<< /Type /Pages /Kids [3 0 R] /Count 1 >>",
                "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] /Resources << /Font << /F1 4 0 R >> >> /Contents 5 0 R >>",
                "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica >>",
                $"<< /Length {text.Length} >>\nstream\n{text}\nendstream"
            };
            var pdf = new StringBuilder("%PDF-1.4\n");
            var offsets = objects.Select((o, i) =>
            {
                int at = pdf.Length;
                pdf.Append($"{i + 1} 0 obj\n{o}\nendobj\n");
                return at;
            }).ToList();
            int xref = pdf.Length;
            pdf.Append($"xref\n0 {objects.Length + 1}\n0000000000 65535 f \n");
            offsets.ForEach(at => pdf.Append($"{at:D10} 00000 n \n"));
            pdf.Append($"trailer\n<< /Size {objects.Length + 1} /Root 1 0 R >>\nstartxref\n{xref}\n%%EOF\n");
            return Encoding.ASCII.GetBytes(pdf.ToString());
        }

        // Helvetica's standard encoding has no Polish letters: write them without their marks
        static string Ascii(string s) => new string(s.Replace('ł', 'l').Replace('Ł', 'L').Normalize(NormalizationForm.FormD)
            .Where(c => CharUnicodeInfo.GetUnicodeCategory(c) != UnicodeCategory.NonSpacingMark)
            .Select(c => c < 128 ? c : '?').ToArray());
    }
}
