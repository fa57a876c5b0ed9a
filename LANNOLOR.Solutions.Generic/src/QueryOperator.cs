/*
 * Comparison operators a query element can use, from Lte through Like.
 */
namespace LANNOLOR.Solutions.Generic
{
    public enum QueryOperator
    {
        Lte, Lt, Eq, Gt, Gte, Neq, Between, In, Like
    }
}
