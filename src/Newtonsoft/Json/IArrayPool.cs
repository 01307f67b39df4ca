/*
 * Lets readers and writers borrow buffers. Rent supplies an array of at least minimumLength, and
 * Return hands it back to the pool.
 */
namespace Newtonsoft.Json
{
    
    [System.Runtime.InteropServices.ComVisible(false)]
    public interface IArrayPool<T>
    {
        
        T[] Rent(int minimumLength);
        
        void Return(T[] array);
    }
}
