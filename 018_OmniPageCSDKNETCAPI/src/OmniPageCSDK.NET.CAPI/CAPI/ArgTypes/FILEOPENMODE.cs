/*
 * Image file open modes: read (0), read-write (1) and read-write with create (2); every other name
 * aliases one of these.
 */
namespace Galtarix.OmniPageCSDK.ArgTypes
{
    public enum FILEOPENMODE
    {
        IMGF_READ = 0,
        IMGF_RDWR = 1,
        IMGF_RW_CREATE = 2,
        FILE_READONLY = IMGF_READ,
        FOM_READ = IMGF_READ,
        FOM_READFILTERED = IMGF_READ,
        IFL_READ_ONLY = IMGF_READ,
        FILE_OVERWRITE = IMGF_RW_CREATE
    }
}
