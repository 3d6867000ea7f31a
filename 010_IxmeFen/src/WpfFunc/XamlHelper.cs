/*
 * Edits XAML and HTML document text by plain string search, without parsing: each method finds
 * marker substrings with IndexOf and splices the text around them. AdjustDocPadding drops a
 * BackupPadding attribute and rewrites the PagePadding value. GetTaxDocParts cuts the area before
 * the Body paragraph out of a document and collects run texts and field names from the Subject
 * area. GetTrimmedHtml cuts body content before the subject paragraph or the first twelve
 * paragraphs. Each method swallows every exception and returns what it had built by then.
 */
using IxmeFen;
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Markup;
using System.Windows.Xps;
using System.Windows.Xps.Packaging;

namespace IxmeFen.WpfFunc
{
  public static class XamlHelper
  {
    public static string AdjustDocPadding(string txtHtml, string docPadding)
    {

      string result = txtHtml;
      try
      {
        string prefix = "BackupPadding=\"";
        int lenPrefix = prefix.Length;
        string suffix = "PagePadding=\"";
        int lenSuffix = suffix.Length;
        int idxOpen = -1;
        int idxClose = -1;
        if (result.IsUsed())
        {
          // 1) uncomment PagePadding ...
          idxOpen = result.IndexOf(prefix);
          if (idxOpen > -1)
          {
            idxClose = result.IndexOf("\" ", idxOpen);
            if (idxClose > -1)
            {
              // Moving back one and forward one removes the leading space and closing quote
              // together with the attribute: 'a BackupPadding="5" PagePadding="2"' becomes 'a
              // PagePadding="2"'.
              idxOpen--;
              idxClose++;
              result = result.Substring(0, idxOpen) + result.Substring(idxClose);
            }
          }

          // 2) adjust padding ...
          idxOpen = result.IndexOf(suffix);
          if (idxOpen > -1)
          {
            idxOpen += lenSuffix;
            idxClose = result.IndexOf("\" ", idxOpen);
            if (idxClose > -1)
            {
              // Only the text between the quotes is replaced, so PagePadding="2" with docPadding
              // "10" becomes PagePadding="10".
              result = result.Substring(0, idxOpen) + docPadding + result.Substring(idxClose);
            }
          }
        }
      }
      catch
      {
        /* Do nothing */
      }

      return result;

    } // AdjustDocPadding
    
    /// <summary>
    /// Parses the given document XAML and returns the xaml body and
    /// the 'visible' XAML parts of the subject area ...
    /// </summary>
    public static (string, string[]) GetTaxDocParts(string docXaml)
    {
      string resBody = null;
      string[] resParts = null;

      try
      {
        string prefix = "<Paragraph></Paragraph>";
        int lenPrefix = prefix.Length;
        string suffix = "<Paragraph";
        int lenSuffix = suffix.Length;
        int idxBody = -1;
        int idxDesignBody = -1;
        int idxHead = -1;
        int idxAbort = -1;
        if (docXaml.IsUsed() && docXaml.IsUsed()) { 

          // remove top space ...
          idxBody = docXaml.IndexOf(suffix);
          if (idxBody > -1)
          {
            idxDesignBody = docXaml.IndexOf("DocDesignFld=\"Body\"");
            if (idxDesignBody > -1)
            {
              idxAbort = idxDesignBody;
              // Finds the first paragraph start after the Body marker; the loop below skips empty
              // paragraph pairs, so the body resumes at its first non-empty paragraph.
              idxDesignBody = docXaml.IndexOf(suffix, idxDesignBody);
              if (idxDesignBody > -1)
              {
                while (docXaml.Substring(idxDesignBody, lenPrefix) == prefix)
                {
                  idxDesignBody += lenPrefix;
                }
                // Text before the first paragraph is joined to that point, so every paragraph in
                // between, the Subject area included, is dropped.
                resBody = docXaml.Substring(0, idxBody) + docXaml.Substring(idxDesignBody);
                idxHead = docXaml.IndexOf("DocDesignFld=\"Subject\"");
                if (idxHead > -1)
                {
                  idxHead = docXaml.IndexOf(suffix, idxHead);
                  if (idxHead > -1)
                  {
                    while (docXaml.Substring(idxHead, lenPrefix) == prefix)
                    {
                      idxHead += lenPrefix;
                    }
                    // The Subject text ends at the Body marker; if Subject follows Body the length
                    // is negative, Substring throws, and the catch returns resBody with resParts
                    // null.
                    var txtHead = docXaml.Substring(idxHead, idxAbort - idxHead);
                    if (txtHead.IsUsed())
                    {
                       // The markers split runs into §-separated pieces: <Run
                       // FontSize="12">Hi</Run> yields the piece Run FontSize="12">Hi, and the
                       // text after its last > gives Hi.
                       var txtParts = txtHead.Replace("<Run", "§Run")
                                              .Replace("Text=", "§Txt")
                                              .Replace("DocDesignFld", "§Fld")
                                              .Replace("</Run", "§")
                                              .Replace("/>", "");
                      IList<string> docParts = new List<string>();
                      string[] arrParts = txtParts.Split(@"§", StringSplitOptions.RemoveEmptyEntries);
                      int i = -1;
                      foreach (var part in arrParts)
                      {
                        if (part.StartsWith("Run"))
                        {
                          i = part.LastIndexOf(">") + 1;
                          if (i > 0 && i < part.Length)
                          {
                            docParts.Add(part.Substring(i));
                          }
                        }
                        // A run tagged DocDesignFld="Name" yields the piece Fld="Name">..., which
                        // adds ¦Name; the run's own text sits in that piece and is not collected.
                        if (part.StartsWith("Fld=\""))
                        {
                          i = part.IndexOf("\"", 6);
                          if (i > -1)
                          {
                            docParts.Add("¦" + part.Substring(5, i - 5));
                          }
                        }
                      }
                      resParts = ((List<string>)docParts).ToArray();
                    }
                  }
                }
              }
            }
          }
        }
      }
      catch 
      { 
        /* Do nothing */
      }

      return (resBody, resParts);
    }

    public static string GetTrimmedHtml(string txtHtml, string docTitle)
    {
      string result = null;
      try
      {
        int idxBody = -1;
        int idxSubj = -1;
        int idxPara = -1;
        if (txtHtml.IsUsed())
        {
          // full info available (#6 content text), skip header parts ...
          if (docTitle.IsUsed())
          {
            idxBody = txtHtml.IndexOf("<BODY>");
            if (idxBody > -1)
            {
              idxBody += 6;
              idxSubj = txtHtml.IndexOf(docTitle);
              if (idxSubj > -1)
              {
                // The cut starts at the first <P> after the title; if none follows, idxSubj is -1
                // again and the fallback below runs.
                idxSubj = txtHtml.IndexOf("<P>", idxSubj);
                if (idxSubj > -1)
                {
                  result = txtHtml.Substring(0, idxBody) + txtHtml.Substring(idxSubj);
                }
              }
            }
          }

          // partial info only, ignore first 12 paragraphs ...
          if (idxSubj == -1)
          {
            idxBody = txtHtml.IndexOf("<BODY>");
            if (idxBody > -1)
            {
              idxBody += 6;
              idxSubj = idxBody;
              // Each found <P moves the start three characters past it, so output resumes just
              // after the twelfth <P>. Fewer stop at the last one found, and with none the whole
              // text is kept.
              for (int i = 0; i < 12; i++)
              {
                idxPara = txtHtml.IndexOf("<P", idxSubj);
                if (idxPara <= -1) break;
                else idxSubj = idxPara + 3;
              }
              result = txtHtml.Substring(0, idxBody) + txtHtml.Substring(idxSubj);
            }
          }
        }
      }
      catch
      {
        /* Do nothing */
      }

      return result;
    } // GetTrimmedHtml

  } // XamlHelper

} // end ns
