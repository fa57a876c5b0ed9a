/*
 * Ordered, enumerable collection of data series members. It supports positional indexing,
 * CreateNew, Add, Delete, and SetMembers, which takes a whole list at once. Adding and deleting
 * each have a cancellable event and a completion event that carries DataSeriesMemberEventArgs.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace LANNOLOR.Solutions.Generic
{
    public interface IDataSeriesMemberList : IEnumerable<IDataSeriesMember>
    {
				#region Events

				event EventHandler<DataSeriesMemberEventArgs> MemberAdded;
				event EventHandler<CancelDataSeriesMemberEventArgs> MemberAdding;
				event EventHandler<DataSeriesMemberEventArgs> MemberDeleted;
				event EventHandler<CancelDataSeriesMemberEventArgs> MemberDeleting;

				#endregion Events

				#region Properties

				int Count { get; }

        IDataSeriesMember this[int index] { get; }

				#endregion Properties

				#region Methods

				IDataSeriesMember CreateNew();
				void Add(IDataSeriesMember member);
				void Delete(int members);

				void SetMembers(IList<IDataSeriesMember> members);
				#endregion Methods
    }
}
