/*
 * Metric choice for critic summaries, Average or Max, passed to the critic item summary builder.
 */
namespace Common.Core.Critics.Builders
{
	public enum MetricType
	{
		Average,
		Max
	}
}
