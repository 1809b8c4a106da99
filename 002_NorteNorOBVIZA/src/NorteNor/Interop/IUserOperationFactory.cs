/*
 * Creates an IUserOperation, given another operation passed in as its parent.
 */
namespace NorteNor.Interop
{
    public interface IUserOperationFactory
    {
        IUserOperation Create(IUserOperation parent);
    }
}
