internal sealed class DefaultGridColumn : GridColumnBase
{
    public DefaultGridColumn(AccountField valueEnum)
        : base(valueEnum)
    {
    }
}
