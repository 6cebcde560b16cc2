/*
 * Turns a page source string into an HtmlAgilityPack HtmlNode for parsing.
 */
using HtmlAgilityPack;

namespace Common.PageParsers
{
    public interface IPageResultProvider
    {
        HtmlNode GetPage(string pagesource);
    }
}
