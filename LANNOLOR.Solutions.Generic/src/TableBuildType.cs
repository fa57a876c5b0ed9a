/*
 * ColumnWise is 0, so a value is column-wise exactly when the RowWise bit is clear.
 */
using System;

namespace LANNOLOR.Solutions.Generic
{
    [Flags]
    public enum TableBuildType
    {
        ColumnWise = 0x00,
        RowWise = 0x01
    }
}
