namespace DortaRia.Common.DB.Enums
{
    /// <summary>
    /// Numbers match ExtDeviceInfoTyp wherever both name the same value.
    /// </summary>
    public enum ExtDeviceValueTyp
    {
        //vom Server
        HerstellerCode = 1,
        DeviceTypCode = 2,
        HWVersion = 3,
        HWConfig = 4,
        SWVersion = 5,
        SWConfig = 6,
        Datenquelle = 7,
        Seriennr = 8,
        KfzArt = 9,
        KfzKennnr = 10,

        //vom Ppc
        PpcPower = 51 << 0,
        PpcBatteryCharging = 52,
        PpcCradled = 53,
        /// <summary>
        /// 76 follows the ExtDeviceInfoTyp number, not the 51 to 53 sequence.
        /// </summary>
        PpcExternalBoxConnected = 76,

        // vom Mobil von der Motorsteuerung
        MotorVehicleId = 101,
        MotorSWVersion = 102,

        //vom Mobil , die sind vom Server die wuerden auch per GPS kommen aber fuer uns hat dies keinen Sinn
        CanDriver1ID = 115,
        CanDriver2ID = 116,

        //vom Mobil
        IoPinB5_Zuendung = 151,

        IoPinB7_Blaulicht = 152,

        IoPinB1 = 161, //dr Rückwärtsgang digital
        IoPinB2 = 162,
        IoPinB3 = 163, //EBS parking brake released ?
        IoPinB4 = 164, //EBS parking brake ok ?
        IoPinB6 = 166, //foot brake pressed

        IoPinB8 = 168, //Geschwindigkeit auf 25, 5 oder 15% gesenkt!?

        IoPinD1 = 171, //Öffentlicher IO ?
        IoPinD2 = 172, //Öffentlicher IO ?
        IoPinD3 = 173,
        IoPinD4 = 174, //EBS parking brake released ?
        IoPinD5 = 175,
        IoPinD6 = 176,
        IoPinD7 = 177,
        IoPinD8 = 178,

        IoPinE1 = 181,
        IoPinE2 = 182,
        IoPinE3 = 183,
        IoPinE4 = 184,
        IoPinE5 = 185,
        IoPinE6 = 186,
        IoPinE7 = 187,
        IoPinE8 = 188,

        IoPinF1 = 191,
        IoPinF2 = 192,
        IoPinF3 = 193,
        IoPinF4 = 194,
        IoPinF5 = 195,
        IoPinF6 = 196,
        IoPinF7 = 197,
        IoPinF8 = 198,

        Fahrerwechsel = 201,
        KmStandFahrer = 202,

        RegionAlarm = 220,
        RegionAlarmTrigger = 221, // the trigger that started the region alarm
    }
}
