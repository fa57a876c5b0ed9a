/*
 * Delegate shapes for reading a value from a source object and for writing or reading cache
 * objects through a Stream.
 */
namespace LANNOLOR.Solutions.Generic
{
		public delegate object GetHandler(object source);
		public delegate object DssCacheObjectDeserialize(System.IO.Stream stream);
		public delegate void DssCacheObjectSerialize(object obj, System.IO.Stream stream);
}
