/*
 * Wide contract for import and export. It bundles the lagerverk path, export and import objects,
 * active data, file manager, uploader, zip password and FTP directory, and the image, GPS, safety
 * check, session, svz, order, tour and tour loading databases. It also holds maintenance calls to
 * compact, load variables, get a restore file name, delete the database and refresh device info.
 */
using DortaRia.Core.DB.Export;
using DortaRia.Core.FVDB;
using DortaRia.Core.FVDB.SVZ;
using DortaRia.Core.FVDB.Tour;
using DortaRia.Core.TimeTable;
using DortaRia.Mobile.Ppcc.Core.PPCC_Manage;

namespace DortaRia.Core.DB;

/// <summary>
/// Version handling, GPS km lookup and the versions PPCC manager come in through IVersionDB.
/// </summary>
public interface IImportExportDB : IVersionDB
{
    string dbLagerverkPath { get; }
    new SVZ svz { get; }
    DBExport exportDB { get; }
    DBImport dbImport { get; }
    ActiveData activeData { get; }
    FileManager FileManager { get; }
    TimeDB timeDB { get; }
    IFileUploader FileUploader { get; }
    string ZipPassword { get; }
    string FtpDir { get; }

    IImageDbInitializer ImageDb { get; }
    GPSDB gpsDB { get; }
    SafetyCheckDb SafetyCheck { get; }
    SessionDb Session { get; }
    SvzDb SvzDb { get; }
    OrderDb Order { get; }
    TourDb Tour { get; }
    TourLoadingDb TourLoading { get; }
    bool compactDB(bool fahrverkaufDB);
    bool CheckVerkaufIDStart();
    void LoadVariables();
    string getRestoreDBFahrverkFileName();
    void deleteDB();
    void RefreshDeviceInfo();
}
