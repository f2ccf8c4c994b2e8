/// <summary>
/// Entry column names; their ToString text names table columns, labels and menus.
/// </summary>
public enum AccountField {
  ID,
  AccountID,
  Account,
  Login,
  Password,
  WebSite
}
