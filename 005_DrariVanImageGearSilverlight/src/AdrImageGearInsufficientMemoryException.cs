/*
 * Declares an exception subclass that passes errCount and errMsg unchanged to imageGearException's
 * constructor.
 */
namespace LanvoTor
{
    public class AdrImageGearInsufficientMemoryException : imageGearException
    {
        public AdrImageGearInsufficientMemoryException(int errCount, string errMsg)
            : base(errCount, errMsg) { }
    }
}
