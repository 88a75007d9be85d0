/*
 * Holds one static counter, readCount, shared process-wide and starting at zero.
 */
namespace MiniDtu_Pro.Common
{
    class DebugParam
    {
        public static int readCount = 0;

        public DebugParam()
        {

        }
    }

}
