/*
 * Runs a WebPageParser subclass in headless Chrome on a temporary HTML file whose script appends
 * two rows after half a second. The test passes only if WaitAllThingsLoaded holds LoadPage until
 * the third row exists, so PageResult, read after the driver is disposed, already holds all three
 * rows.
 */
using System;
using System.IO;
using System.Linq;
using Common.PageParsers;
using OpenQA.Selenium;
using OpenQA.Selenium.Chrome;
using Xunit;

namespace Common.Tests.Others
{
    public class WebPageParserTests
    {
        private class MoviesPageParser : WebPageParser
        {
            private readonly string _url;

            public MoviesPageParser(string url)
            {
                _url = url;
            }

            public string[] Movies { get; private set; }

            public override void Parse()
            {
                var options = ChromeOptionsProvider.GetChromeOptions();
                // These flags let Chrome run with no display and skip background network calls,
                // updates and first-run steps.
                options.AddArguments("--headless", "--no-sandbox", "--disable-gpu", "--disable-background-networking", "--disable-component-update", "--disable-sync", "--no-first-run");
                using (var service = ChromeDriverService.CreateDefaultService("/usr/bin", "chromedriver"))
                using (var driver = new ChromeDriver(service, options))
                {
                    LoadPage(driver, _url);
                }
                // PageResult is read after the driver is disposed, so LoadPage must already have
                // kept the page, and the XPath takes the first cell of each row.
                Movies = PageResult.SelectNodes("//table[@id='movies']//tr/td[1]").Select(a => a.InnerText.Trim()).ToArray();
            }

            protected override void WaitAllThingsLoaded(IWebDriver driver)
            {
                // The third row exists only once the script has added its two rows, so waiting for
                // it covers the 500 ms delay.
                WaitAllThingsLoaded(driver, "//table[@id='movies']//tr[3]");
            }
        }

        [Fact]
        public void PageIsLoadedInChromiumOnceItsRowsAreWrittenAndParsed()
        {
            var page = Path.Combine(Path.GetTempPath(), $"evrifen-page-{TestData.Key()}.html");
            // The first row is plain markup with unclosed td tags and the other two come from the
            // delayed script, giving the three names expected in order.
            File.WriteAllText(page, @"<html><body><table id='movies'><tr><td>Le Train de nuit<td>2024</table>
<script>
setTimeout(function () {
  var table = document.getElementById('movies');
  ['Dark Waters', 'The Night Train'].forEach(function (name) { table.insertRow(-1).insertCell(0).textContent = name; });
}, 500);
</script></body></html>");

            var parser = new MoviesPageParser(new Uri(page).AbsoluteUri);
            parser.Parse();

            Assert.Equal(new[] { "Le Train de nuit", "Dark Waters", "The Night Train" }, parser.Movies);
        }
    }
}
