/*
 * Lets an object apply cell edits and create or delete DataTable rows, with a check available
 * before each row change.
 */
using System.Data;

namespace LANNOLOR.Solutions.Generic
{
    public interface ISelfUpdateable
    {
        bool CanUpdate { get; }
        bool Update(DataTable dt, int row, int column);
        bool CanDeleteRow(int rowIndex);
        bool CanCreateRow(int rowIndex);
        bool CreateRow(DataRow dr, int rowIndex);
        bool DeleteRow(DataTable dt, int row);
    }
}
