using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;

namespace IxmeFen.Document
{
    /// <summary>
    /// Helpers for the documents kept with a return (SysDocData): the kind of a file by its first
    /// bytes, a PDF split into one-page PDFs (the annexes of an eTax submission) and the parts of
    /// the ZH service's answer that are filed with the return.
    /// </summary>
    public static class SysDocHelper
    {
        /// <summary>The first four bytes as text ("%PDF" for a PDF); null when there are fewer.</summary>
        public static string GetFilePrefix(byte[] rawBytes)
        {
            return rawBytes?.Length >= 4 ? Encoding.ASCII.GetString(rawBytes, 0, 4) : null;
        }

        /// <summary>The page count of a PDF; 0 when there is no PDF.</summary>
        public static int GetPageCount(byte[] docBytes) => OpenPdf(docBytes)?.PageCount ?? 0;

        /// <summary>One PDF per page of the document; none when there is no PDF.</summary>
        public static List<byte[]> SplittPdfPages(byte[] docBytes)
        {
            PdfDocument srcDoc = OpenPdf(docBytes);
            var pages = new List<byte[]>();
            for (int pageIdx = 0; pageIdx < (srcDoc?.PageCount ?? 0); pageIdx++)
                pages.Add(GetPages(srcDoc, pageIdx, 1));
            return pages;
        }

        /// <summary>
        /// The parts of the submission's answer that are filed: [1] the receipt (the first page of
        /// the returned declaration), [2] the document list (its other pages, only when annexes
        /// went with it), [3] the forms (da1Pdf); [0] holds the page count of each part (a part
        /// without pages is null).
        /// </summary>
        public static List<byte[]> GetZHTaxResults(byte[] taxReceipt, byte[] taxResult, int docCount)
        {
            PdfDocument steDoc = OpenPdf(taxReceipt);
            PdfDocument da1Doc = OpenPdf(taxResult);
            int receiptPages = Math.Min(steDoc?.PageCount ?? 0, 1);
            int listPages = docCount > 0 ? (steDoc?.PageCount ?? 0) - receiptPages : 0;
            int formPages = da1Doc?.PageCount ?? 0;

            return new List<byte[]>
            {
                new[] { (byte)receiptPages, (byte)Math.Min(listPages, byte.MaxValue), (byte)Math.Min(formPages, byte.MaxValue) },
                receiptPages > 0 ? GetPages(steDoc, 0, receiptPages) : null,
                listPages > 0 ? GetPages(steDoc, receiptPages, listPages) : null,
                formPages > 0 ? taxResult : null,
            };
        }

        private static PdfDocument OpenPdf(byte[] docBytes)
        {
            if (GetFilePrefix(docBytes) != "%PDF")
                return null;
            using var stream = new MemoryStream(docBytes);
            return PdfReader.Open(stream, PdfDocumentOpenMode.Import);
        }

        private static byte[] GetPages(PdfDocument srcDoc, int firstPage, int pageCount)
        {
            using var target = new PdfDocument();
            for (int pageIdx = firstPage; pageIdx < firstPage + pageCount; pageIdx++)
                target.AddPage(srcDoc.Pages[pageIdx]);
            using var stream = new MemoryStream();
            target.Save(stream, false);
            return stream.ToArray();
        }
    }
}
