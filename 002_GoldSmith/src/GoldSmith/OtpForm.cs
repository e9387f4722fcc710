namespace GoldSmith
{
    public class OtpForm : BaseForm
    {
    }
}
