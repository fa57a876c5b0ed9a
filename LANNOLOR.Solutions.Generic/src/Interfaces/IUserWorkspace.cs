/*
 * Links a user to a workspace together with the role held there.
 */
namespace LANNOLOR.Solutions.Generic.Interfaces
{
    public interface IUserWorkspace : IDTO
    {
        object Id { get; set; }
        IUser User { get; set; }
        IWorkspace Workspace { get; set; }
        IWorkspaceRole Role { get; set; }
    }
}
