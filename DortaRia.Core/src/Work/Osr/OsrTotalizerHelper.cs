/*
 * Collects helpers for register totalizers within a work context. RequestTotalizers asks the
 * registers for their current totalizers with a timeout. It then checks that every requested
 * register id answered, and offers a switch to manual mode if any did not.
 * StoreUnaccountedTotalizer records an unbooked withdrawal as a single measurement detail and
 * saves it through the context's delivery data saver. The remaining methods seed the sale-start
 * totalizer manager from the last order's end totalizers and merge totalizer lists keyed by
 * register id and article number.
 */
using DortaRia.Core.Dialogs;
using DortaRia.Core.FVDB.Messdaten;
using DortaRia.Core.Forms;
using DortaRia.Core.ServiceCalls;
using DortaRia.Core.Utils;
using DortaRia.Core.Auftraege;
using DortaRia.Core.Messsystem;
using DortaRia.Core.TripOptimize;
using DortaRia.Common.TripOptimize;
using DortaRia.Core.ViewContracts.Dialogs;
using DortaRia.DeviceService.ScriptClasses;
using DortaRia.Common.DB.Enums;
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages.MeasuringSystem;
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages.TripOptimize;
using Dortaria.TextMessage;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DortaRia.Core.Work.Osr;

public class OsrTotalizerHelper
{
    public static bool RequestTotalizers(IWorkContext context, List<int> registerIds, Action switchToManualModeAction,
        out List<Totalizer>? totalizers, bool isEndDelivery = false)
    {
        // When registers are not in use, the method reports success with an empty list, so callers
        // need no separate branch for that mode.
        if (!context.Osr.UseRegisters)
        {
            totalizers = new List<Totalizer>();
            return true;
        }

        // Requests at the end of a delivery wait 45000 instead of 30000 before giving up.
        var timeout = isEndDelivery ? 45000 : 30000;
        var isCanceled = false;
        totalizers = WaitingForRegisterData.RequestTotalizersAndWaitUntilFinished(context, GetTotalizersType.Current,
                () => { isCanceled = true; }, timeout)
            ?.RequestedTotalizers;

        // A cancelled wait returns false and skips the missing-register prompt, and totalizers
        // keeps whatever the request produced, possibly null.
        if (isCanceled)
            return false;

        var tot = totalizers;
        // Success needs each requested id to match at least one returned MSysID, and an empty id
        // list always succeeds. Example: ids [1, 2] with only register 1 answering gives false.
        var success = registerIds.All(r => tot?.Any(t => t.MSysID == r) == true);

        if (!success)
        {
            // Only a No answer leads to manual mode, and only when an action was supplied. Yes
            // still returns false.
            if (FVMsgBox.ShowMsg(TextMsgNg.Register_NoConnectionTotalizer_Message,
                    TextMsgNg.Register_ConnectionTimeout_Title, MessageBoxButtons.YesNo,
                    MessageBoxDefaultButton.Button1) == DialogResult.No && switchToManualModeAction != null)
            {
                switchToManualModeAction();
            }
        }

        return success;
    }

    /// <summary>
    /// Diese Funktion schreibt ein Ereignis in die Datenbank, bei welchem Entnahmen aus kalibrierten Zählern nicht erfasst wurden.
    /// Es werden außerdem keine Temperatur- und Dichtewerte erfasst, somit auch keine beruhigte Menge ins System übertragen.
    /// </summary>
    public static List<Messdaten> StoreUnaccountedTotalizer(IWorkContext context,
        Totalizer previousTotalizer, Totalizer currentTotalizer, decimal quantity)
    {
        var startDate = previousTotalizer.RegisterReplyDate;
        var endDate = currentTotalizer.RegisterReplyDate;

        var dbMsData = new Dictionary<string, DbMsData>();

        // The dictionary starts empty, so the store receives exactly one entry, keyed by the
        // register id as text, holding this single detail.
        context.DeliveryDataSaver.GetOrCreateDbMsData(dbMsData, previousTotalizer.MSysID.ToString(), string.Empty,
                null, previousTotalizer.MSysID)
            .Daten.Add(new MessdatenDetails
            {
                ArtID = previousTotalizer.ArtikelID,
                ArtNr = previousTotalizer.Artnr,
                Menge = quantity,
                MengenEinheit = null,
                MsDetailTyp = MessdatendetailsTyp.UngebuchteZaehlerEntnahme,
                Preis = null,
                AvgTemp = null,
                Volumen15Grad = null,
                Dichte15Grad = null,
                StartDate = startDate,
                EndDate = endDate,
                ArtIDVon = null,
                ArtNrVon = null
            });
        return context.DeliveryDataSaver.StoreInDB(ref dbMsData);
    }

    public static void CreateTotalizerManagerForSaleStartIfNeeded(IWorkContext context)
    {
        if (context.TempVerkauf.TotalizerManagerForSaleStart == null)
        {
            if (context.Osr?.EndTotalizersOfLastOsrOrder != null)
            {
                context.TempVerkauf.CreateTotalizerManagerForSaleStart(true);

                // Creating the manager may leave it null, so the end totalizers are only applied
                // when a manager actually exists.
                if (context.TempVerkauf.TotalizerManagerForSaleStart != null)
                {
                    var registers = context.Osr.EndTotalizersOfLastOsrOrder.Copy();
                    context.TempVerkauf.TotalizerManagerForSaleStart.SetPredefinedTotalizers(registers, true);
                }
            }
        }
    }
    
    /// <summary>
    /// Replaces existing totalizers (with same registerId and msArtnr) or adds new totalizers to the list. 
    /// </summary>
    public static void ReplaceOrAddTotalizers(List<Totalizer> totalizers, List<Totalizer> newTotalizers)
    {
        foreach (var nt in newTotalizers)
        {
            // If newTotalizers itself holds two entries with the same key, the first is added and
            // the second then overwrites it.
            var index = GetIndexOfTotalizer(totalizers, nt.MSysID, nt.Artnr);

            if (index < 0)
                totalizers.Add(nt);
            else
                totalizers[index] = nt;
        }
    }
    
    public static int GetIndexOfTotalizer(List<Totalizer>? totalizers, int registerId, string msArtnr)
    {
        if (totalizers == null)
            return -1;
        
        // A match needs both the register id and the article number string to be equal. A null
        // list is treated as "not found".
        return totalizers.FirstIndexOf(t => t.MSysID == registerId && t.Artnr == msArtnr);
    }
}
