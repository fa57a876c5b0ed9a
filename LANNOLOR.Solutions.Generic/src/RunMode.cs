/*
 * Two enums: one for whether a database is present, one for a Ready, Running or Closing state.
 */
namespace LANNOLOR.Solutions.Generic
{
    public enum RunMode
    {
        HasNoDatabase,
        HasStandardDatabase
    };

    public enum StateType
    {
        Ready, Running,
        Closing
    };
}
