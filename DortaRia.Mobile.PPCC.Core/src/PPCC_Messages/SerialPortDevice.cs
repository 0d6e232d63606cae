/*
 * Names the device kinds on a serial port with explicit values 0 to 22, with Unknown as the
 * default. The numbers differ from other device enums, for example Bartec is 3 here but 1 in
 * MeasurementSystemDevice.
 */
namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages
{
    public enum SerialPortDevice
    {
        Unknown = 0,
        Printer = 1,
        GPS = 2,
        Bartec = 3,
        Sening = 4,
        Modem = 5,
        SquarellBox = 6,
        Flowcom = 7,
        Liquip = 8,
        Tecalemit = 9,
        XMaster = 10,
        DataTap = 11,
        Lcr2 = 12,
        SimpleRegister = 13,
        GardnerDenverDataPlus2 = 14,
        GardnerDenverLc98 = 15,
        LcrMultiplexer = 16,
        YCableWithBroadcast = 17,
        BaseEngineeringRfidScanner = 18,
        Tcs3000 = 19,
        YCable = 20,
        MidComECount = 21,
        DebugFileSystem = 22
    }
}
