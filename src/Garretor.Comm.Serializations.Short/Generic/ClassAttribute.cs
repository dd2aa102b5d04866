/*
 * Marks a nested class property; its size comes from the constructor argument and is kept in
 * DataSize.
 */
using Garretor.Comm.Contracts;

namespace Garretor.Comms.Serializations.Generic
{
    public class ClassAttribute : ContractItemInfoAttribute
    {
        public ClassAttribute(int dataSize)
        {
            DataSize = dataSize;
        }
        public override ItemType ItemType => ItemType.Class;

        public override int DataSize { get; protected set; }
    }
}
