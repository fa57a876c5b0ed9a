/*
 * Event argument types that carry a data series member, a Type or any object. Each one takes its
 * value in the constructor and exposes it through a read-only property. The two Cancel variants
 * inherit CancelEventArgs, which gives handlers a settable Cancel flag. IDataSeriesMemberList uses
 * DataSeriesMemberEventArgs for its MemberAdded and MemberDeleted events.
 */
using System;
using System.ComponentModel;

namespace LANNOLOR.Solutions.Generic
{
    public class DataSeriesMemberEventArgs : EventArgs
    {
        private IDataSeriesMember _member;

        public DataSeriesMemberEventArgs(IDataSeriesMember member)
        {
            _member = member;
        }

        public IDataSeriesMember DataSeriesMember
        {
            get { return _member; }
        }
    }
		public class CancelTypeEventArgs : CancelEventArgs
		{
				private Type _type;

				public CancelTypeEventArgs(Type type)
				{
						_type = type;
				}

				public Type Type
				{
						get { return _type; }
				}
		}

		public class CancelObjectEventArgs : CancelEventArgs
		{
				private object _object;

				public CancelObjectEventArgs(object obj)
				{
						_object = obj;
				}

				public object Object
				{
						get { return _object; }
				}
		}
}
