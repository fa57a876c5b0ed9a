/*
 * Cloneable key/value setting entity that redeclares Id from IEntity and IDTO.
 */
using System;

namespace LANNOLOR.Solutions.Generic
{
    public interface IGlobalSetting : IEntity, IDTO, ICloneable
    {
				object Id { get; set; }
    		string Key { get; set; }
    		string Value { get; set; }
    }
}
