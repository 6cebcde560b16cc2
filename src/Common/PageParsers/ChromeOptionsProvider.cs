/*
 * Builds a new ChromeOptions on each call with Chrome's popup blocker turned off through a
 * command-line argument, and hands that options object straight to the caller.
 */
using System;
using OpenQA.Selenium.Chrome;
using OpenQA.Selenium.Remote;

namespace Common.PageParsers
{
    public static class ChromeOptionsProvider
    {
        public static ChromeOptions GetChromeOptions()
        {
            Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            var options = new ChromeOptions();

            DesiredCapabilities capabilities = new DesiredCapabilities();

            options.AddArgument("--disable-popup-blocking");

            capabilities.SetCapability(ChromeOptions.Capability, options);
           
            return options;
        }
    }
}
