namespace PELVELIA.Portal.Entities
{
    /// <summary>
    /// The role names; Role.RoleEnum parses a role's Name into one of these.
    /// </summary>
    public enum Roles
    {
        Anonymous,
        Registered,
        Editors,
        SiteAdministrator,
        Administrator
    }
}
