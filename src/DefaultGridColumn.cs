/// <summary>
/// Column that keeps every GridColumnBase default: visible, width 100, toggleable.
/// </summary>
internal sealed class DefaultGridColumn : GridColumnBase
{
    public DefaultGridColumn(AccountField field)
        : base(field)
    {
    }
}
