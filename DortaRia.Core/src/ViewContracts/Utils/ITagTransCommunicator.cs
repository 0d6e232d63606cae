/*
 * Starts and stops a TagTrans link over a named Bluetooth device, passing ArticleItemLoadInfo
 * values to the articleAdd callback.
 */
using System;
using DortaRia.Core.Work;
using DortaRia.Core.Work.Articles;

namespace DortaRia.Core.ViewContracts.Utils
{
    public interface ITagTransCommunicator
    {
        void Start(Action<ArticleItemLoadInfo> articleAdd, String bluetoothDeviceName, Int32 tagTransInspectionDateWarningMonths);
        void Stop();
        ProductBookingType ProductBookingType { get; set; }
    }
}
