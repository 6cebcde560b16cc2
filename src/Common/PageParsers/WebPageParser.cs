/*
 * Base for Selenium-driven page parsers. Subclasses implement Parse and say what marks a page as
 * loaded. LoadPage navigates, waits, then parses the page source into an HtmlAgilityPack node tree
 * stored in PageResult, which subclasses query.
 */
using System;
using Common.Containers;
using Common.SharedObject;
using Evrifen.Teamcity.Loggers;
using HtmlAgilityPack;
using NLog;
using OpenQA.Selenium;
using OpenQA.Selenium.Support.UI;
using Unity;

namespace Common.PageParsers
{
    public abstract class WebPageParser
    {
        protected HtmlNode PageResult;
        protected ContributionMoviesProvider Provider;
        /// <summary>
        /// Static, so one logger is shared by every parser instance.
        /// </summary>
        protected static readonly IProviderLogger Logger = new TeamcityLogger(LogManager.GetCurrentClassLogger());

        protected WebPageParser()
        {
        }

        public abstract void Parse();

        protected abstract void WaitAllThingsLoaded(IWebDriver driver);


        /// <summary>
        /// The source is read only after the subclass wait. Skipping the wait would capture a page
        /// whose dynamic content has not yet loaded.
        /// </summary>
        protected virtual void LoadPage(IWebDriver driver, string url)
        {
            driver.Url = url;

            WaitAllThingsLoaded(driver);

            this.SetPageResult(driver);
        }

        protected void SetPageResult(IWebDriver driver)
        {
            IPageResultProvider provider = UnityContainerCommon.GetContainer().Resolve<IPageResultProvider>();
            PageResult = provider.GetPage(driver.PageSource);
        }

        /// <summary>
        /// Helper for WaitAllThingsLoaded overrides: it waits up to 20 seconds for an element
        /// matching the given XPath.
        /// </summary>
        protected void WaitAllThingsLoaded(IWebDriver driver, string xpath)
        {
            var by = By.XPath(xpath);

            try
            {
                new WebDriverWait(driver, TimeSpan.FromSeconds(20)).Until(ExpectedConditions.ElementExists(by));
            }
            catch (Exception ex)
            {
                WebPageParser.Logger.Error(ex.Message);
            }
        }
    }
}
