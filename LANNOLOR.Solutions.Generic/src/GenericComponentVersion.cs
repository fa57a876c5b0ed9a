/*
 * Reports the component's fixed major and minor version numbers as static constants.
 */
namespace LANNOLOR.Solutions.Generic
{
    public class GenericComponentVersion 
    {
        public static long MajorVersion
        {
            get { return 2014; }
        }

        public static long MinorVersion
        {
            get { return 0; }
        }
    }
}
