namespace GoldSmith
{
    public class SaleProductForm : BaseForm
    {
        public void SetVoucherNo(int voucherNo)
        {
        }
    }
}
