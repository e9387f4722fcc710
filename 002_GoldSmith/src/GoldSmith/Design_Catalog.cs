namespace GoldSmith
{
    public class Design_Catalog : BaseForm
    {
    }
}
