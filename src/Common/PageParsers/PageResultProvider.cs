/*
 * Parses raw page HTML into an HtmlAgilityPack tree, after first closing any table rows that are
 * missing an explicit </tr>.
 */
using System;
using System.Text.RegularExpressions;
using Evrifen.Service.Utilities;
using HtmlAgilityPack;

namespace Common.PageParsers
{
    public class PageResultProvider : IPageResultProvider
    {
        public HtmlNode GetPage(string pagesource)
        {
            var doc = new HtmlDocument();

            // Appends </tr> to each row that runs into the next <tr, </tbody> or </table>
            // unclosed, so "<tr><td>a<tr>" becomes "<tr><td>a</tr><tr>".
            string htmlRegex = Regex.Replace(pagesource, @"<tr[^>]*>(?:(?!</?tr>|</tbody>|</table>).)*?(?=<tr[^>]*>|</tbody>|</table>)", "$&</tr>", RegexOptions.Singleline | RegexOptions.IgnoreCase);

            doc.LoadHtml(htmlRegex);

            return doc.DocumentNode;
        }
    }
}
