namespace Common.Datas.CollectionFactories._Series
{
    public class SeriesClassification
    {
    }
}
