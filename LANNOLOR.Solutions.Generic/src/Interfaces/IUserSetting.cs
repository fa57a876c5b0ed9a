/*
 * Cloneable setting entry keyed by category and key, with a read-only user.
 */
using System;

namespace LANNOLOR.Solutions.Generic.Interfaces
{
    public interface IUserSetting : IDTO, ICloneable
    {
        object Id { get; set; }
        string User { get; }
        string Category { get; set; }
        string Key { get; set; }
        string Value { get; set; }
    }
}
