/*
 * Contract for objects that convert themselves to and from a byte array.
 */
namespace SharpLib
{
    public interface IMarshalBuffer
    {
        byte[] ToBuffer();
        void FromBuffer(byte[] buffer);
    }
}
