/*
 * Four positions: Hit, Lower, Higher and Undefined; Hit is the default value zero.
 */
namespace LANNOLOR.Solutions.Generic
{
    public enum IndexPosition
    {
        Hit,
        Lower,
        Higher,
        Undefined
    }
}
