/// <summary>
/// Holds an authenticated user's fields; Roles stays null unless the role lookup finds at least one
/// role.
/// </summary>
public struct UserInfo
{
    public long UserID;
    public string UserName;
    public string FirstName;
    public string LastName;
    public string Email;
    public char Gender;
    public string AgeRange;
    public bool OkToEmail;
    public int LanguageID;
    public string[] Roles;
}
