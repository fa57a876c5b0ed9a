namespace LANNOLOR.Solutions.Generic
{
		/// <summary>
		/// Read-only view of a user's name, role, role id and admin flag.
		/// </summary>
		public interface IDSSUser
		{
				bool IsAdmin { get; }
				string Role { get; }
				object RoleId { get; }
				string Name { get; }
		}
}
