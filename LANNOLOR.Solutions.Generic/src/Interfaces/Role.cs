namespace LANNOLOR.Solutions.Generic.Interfaces
{

    /// <summary>
    /// Defines the available roles.
    /// </summary>
    public enum Role
    {

        /// <summary>The admin role</summary>
        Admin = 0,

        /// <summary>The normal user role</summary>
        Normal = 1

    }

}
