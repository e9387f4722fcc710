namespace GoldSmith
{
    public class OpeningStockReport : BaseForm
    {
    }
}
