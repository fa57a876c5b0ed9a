/*
 * User account data with identity, contact details and an admin flag. Users are comparable to each
 * other and support password setting, validation, reset and binding to an application.
 */
using System;

namespace LANNOLOR.Solutions.Generic.Interfaces
{
    public interface IUser : IDTO, IComparable<IUser>
    {
        object Id { get; set; }
        string UserName { get; set; }
        /// <summary>
        /// Write-only; callers check a password through ValidatePassword instead.
        /// </summary>
        string Password { set; }
        string Email { get; set; }
        string FullName { get; set; }
        bool IsAdmin { get; }
        int UserType { get; set; }
        string TrustedAccount { get; set; }
        void SetPassword(string newPassword, string existingPassword);
        bool ValidatePassword(string inputPassword);
        void Reset();
        void SetApplication(IApplication app);
    }
}
