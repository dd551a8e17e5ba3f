/*
 * Internal enumeration of hardware and operating system areas, from operating system to base
 * board, with explicit values 0 through 8.
 */
namespace nsvalviZo.nsFramework.nsCore.nsLicensing
{
    internal enum TContextType
    {
        OperatingSystem = 0,

        BIOS          = 1,

        ComputerSystemProduct = 2,

        Processor       = 3,

        OnBoardDevice   = 4,

        PhysicalMedia   = 5,

        PhysicalMemory  = 6,

        NetworkAdapter  = 7,

        BaseBoard       = 8
    }
}
