/*
 * Lets a tool receive the host application through a settable property.
 */
namespace LANNOLOR.Solutions.Generic
{
    public interface IApplicationTool
    {
        IApplication Application { set; get; }
    }
}
