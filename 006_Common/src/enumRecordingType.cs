/*
 * Kinds of recording; None, the first member, is the default value.
 */
namespace LanvoTor
{
    public enum enumRecordingType
    {
        None, Cephalo, Panorama, Dent, CT
    };
}
