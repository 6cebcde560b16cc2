/*
 * Adapts an NLog logger to the two-method IProviderLogger interface, forwarding info and error
 * messages unchanged.
 */
using NLog;

namespace Evrifen.Teamcity.Loggers
{
    public interface IProviderLogger
    {
        void Info(string message);

        void Error(string message);
    }

    public class TeamcityLogger : IProviderLogger
    {
        private readonly ILogger _logger;

        /// <summary>
        /// The logger is stored without a null check, so a null logger fails only when the first
        /// message is written.
        /// </summary>
        public TeamcityLogger(ILogger logger)
        {
            _logger = logger;
        }

        public void Info(string message)
        {
            _logger.Info(message);
        }

        public void Error(string message)
        {
            _logger.Error(message);
        }
    }
}
