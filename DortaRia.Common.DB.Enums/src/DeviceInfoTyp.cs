namespace DortaRia.Common.DB.Enums
{
    /// <summary>
    /// Codes are grouped in tens by source: memory from 11, battery 21, SD card 31, files 41,
    /// software 51, accessories 61.
    /// </summary>
    public enum DeviceInfoTyp
    {
        IPAdress = 0,
        DeviceSerial = 1,
        Devicetyp = 2,
        Seriennr = 3,
        PPCName = 4,
        HardwareName = 5,

        /// <summary>
        /// nur bei POCKETFACTORY: unterscheiden zwischen P990 und 9900
        /// </summary>
        HardwareName2 = 6,

        /// <summary>
        /// Sonderfall HW von Pocketfactory
        /// max9900, HORN 9900, HORN P990, XP9900
        /// </summary>
        PpcModel = 7,

        //MEM
        MemAvailablePhysical = 11,
        MemAvailableVirtual = 12,
        MemAvailablePageFile = 13,
        MemoryLoad = 14,
        MemTotalPageFile = 15,
        MemTotalPhysical = 16,
        MemTotalVirtual = 17,
        /// <summary>
        /// Per the existing note, some device families send no value for this code.
        /// </summary>
        MemSystemProgram = 18,  //<- wird nach GB umgeschrieben, auf Tcp PPC wird nix empfangen, auf HORN xls1..3 wird nix empfangen  POCKETFACTORY WIRD NIX EMPFANGEN?
        MemSystemStorage = 19,  //<- wird nach GB umgeschrieben, auf Tcp PPC wird nix empfangen, auf HORN xls1..3 wird nix empfangen  POCKETFACTORY WIRD NIX EMPFANGEN?

        // BATTERY StatusinfoProCDATA.txt
        ACLineStatus = 21,
        BackupBatteryFlag = 22,
        BackupBatteryLifePercent = 23,
        BackupBatteryFullLifeTime = 24,
        BackupBatteryLifeTime = 25,
        BatteryLifeTime = 26,
        BatteryFlag = 27,
        BatteryLifePercent = 28,
        BatteryFullLifeTime = 29,

        // SD CARD von Tcp
        SDCardID = 31,
        SDFreeBytesAvailable = 32,
        SDTotalBytes = 33,
        SDTotalFreeBytes = 34,
        SDDriveName = 35,

        // DATEI
        LagerverkaufDBFileSize = 41,
        ImageDBFileSize = 42,

        // SW
        FvVersion = 51,
        Firmenbranding = 52,
        PpccVersion = 53,

        // Zubehör
        GPSMobileVorhanden = 61, // <- wird nach GB umgeschrieben, auf Tcp PPC wird nix empfangen,              POCKETFACTORY WIRD NIX EMPFANGEN?  
        GPSMobileVersion = 62, // <- wird nach GB umgeschrieben, auf Tcp PPC wird nix empfangen,              POCKETFACTORY WIRD NIX EMPFANGEN?  

        /// <summary>
        /// Per the note, this value is hardly ever used.
        /// </summary>
        ComSwitchVorhanden = 71, // <- wird nach GB umgeschrieben, auf Tcp PPC wird nix empfangen, auf HORN xls1..3 wird nix empfangen EIGENTLICH NIE VERWENDET      
        ComSwitchSeriennr = 72,

        // WAVECOM - TCP DATEN SPEZIFISCH
        WavecomSoftwareVersion = 81,

        // WAVECOM
        WavecomHardwareVersion = 82,
        WavecomHardwareProduction = 83,
        WavecomHardwareSerial = 84,
        WavecomIMEI = 85,
        WavecomFirmwareVersion = 86,

        /// <summary>
        /// Munex codes from 87 follow on directly from the Wavecom block.
        /// </summary>
        MunexSimCard = 87,
        MunexSimImsi = 88,
        AtmelVersion = 89,

        /// <summary>
        /// MUNEX - SystemDateien Großspeicher
        /// </summary>
        MunexSDManufacturer = 91,
        MunexSDApplication = 92,
        MunexSDName = 93,
        MunexSDRevision = 94,
        MunexSDSerial = 95,
        MunexSDProduction = 96,
        MunexSDSize = 97,

        // SIM-CARD EXTRA INFOS
        SimCcid = 101,
        SimIsmi = 102,
        SimManufacturer = 103,
        SimModel = 104,
        SimRevision = 105,
        SimImsi = 106,
        SimImei = 107,
        DeviceApn = 108,

        /// <summary>
        /// MUNEX - SystemDateien Unbekannt1 = interner sehr kleiner Speicher
        /// </summary>
        StorageInternalFreeBytesAvailable = 111,
        StorageInternalTotalBytes = 112,
        StorageInternalTotalFreeBytes = 113,
        StorageInternalDriveName = 114,

        /// <summary>
        /// MUNEX - SystemDateien Unbekannt2 = 9900 Spezifisch
        /// </summary>
        StorageMainFreeBytesAvailable = 121,
        StorageMainTotalBytes = 122,
        StorageMainTotalFreeBytes = 123,
        StorageMainDriveName = 124,

        // EXTRA
        NaviAlkCopilotLicense = 131,

        //Tcp Info Dateien
        PpcHardwareIdentity = 141,
        PpcSoftwareBuildNumber = 142,
        PpcSoftwareBuildNumber2 = 143,
        PpcBootCode = 144,
        PpcOsCode = 145,
        PpcAddOnCab = 146,
        PpcWwan = 147,
        PpcSspbVersion = 148,
    }
}
