/*
 * One query condition made of a name, a QueryOperator and an untyped value.
 */
namespace LANNOLOR.Solutions.Generic
{
    public interface IQueryElement
    {
        string Name { get; set; }
        QueryOperator Operator { get; set; }
        object Value { get; set; }
    }
}
