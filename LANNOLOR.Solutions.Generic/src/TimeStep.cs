/*
 * Time step held as separate public counts per unit; the default value has every field zero.
 */
namespace LANNOLOR.Solutions.Generic
{
    public struct TimeStep
    {
        public int Seconds;
        public int Minutes;
        public int Hours;
        public int Days;
        public int Weeks;
        public int Months;
        public int Years;
    }
}
