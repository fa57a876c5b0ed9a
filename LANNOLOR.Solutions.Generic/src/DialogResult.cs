/*
 * Values 0 to 7 mirror Windows Forms DialogResult; Execute is an extra value at 1000.
 */
namespace LANNOLOR.Solutions.Generic
{
		public enum DialogResult
		{
				None = 0,
				OK = 1,
				Cancel = 2,
				Abort = 3,
				Retry = 4,
				Ignore = 5,
				Yes = 6,
				No = 7,
				Execute = 1000
		}
}
