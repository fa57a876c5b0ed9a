/*
 * Branch exposing its application and a settable, untyped remote host object.
 */
namespace LANNOLOR.Solutions.Generic
{
		public interface IHostTreeExplorerBranch
		{
				IApplication Application { get; }
				object RemoteHost { get; set; }
		}
}
