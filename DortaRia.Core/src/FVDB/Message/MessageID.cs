using DortaRia.Core.FVDB.Localize;
using DortaRia.Core.FVDB.Message.Channel;
using DortaRia.Core.FVDB.SQL;
using DortaRia.Core.FVDB.Tour;
using DortaRia.Core.FVDB.Trip;
using DortaRia.Core.FVDB.TripOptimize;
using DortaRia.Core.Forms;
using DortaRia.Core.FormManager;

namespace DortaRia.Core.FVDB.Message
{
    /// <summary>
    /// Message numbers are fixed identifiers; the trailing comments carry each number because
    /// entries after an explicit value count up from it, so inserting an entry in the middle shifts
    /// every later number.
    /// </summary>
    public enum MessageID
    {   BelegNrAus = 1, //1
        BelegNrErr, //2    Abrechnung schlägt fehl.    
        BelegNrKnapp,	//3 Achtung die Abrechnung muss heuter für das HDW gesendet werden.    
        BelegNrNull,	//4 Achtung die Abrechnung muss heuter für das HDW gesendet werden.    
        belegOK,	//5 Möchten Sie den neuen Beleg anlegen?    
        BelegtypWaehlen,	//6 Bitte wählen sie einen Belegtyp aus.    
        JumpOverArtikel,	//7 Der nächste Artikel wurde übersprungen.    
        JumpOverBestellung,	//8 Die nächste Bestellung ist noch nicht verfügbar.    
        deleteArtikel,	//9 Den letzten Artikel wirklich löschen?    
        deleteText,	//10 Alle Texteingaben des Beleges löschen?    
        connectSendeCreadle,	//11 Bitte verbinden Sie eine Sendecradle.    
        connectPrintCreadle,	//12 Bitte verbinden Sie eine Druckcradle.    
        TourClose,	//13 Möchten sie die Tour abschließen?    
        tourClosed,	//14 Die Tour wurde geschlossen.    
        TourEndBreak,	//15 Tour beenden oder nur Unterbrechen?    
        transfer,	//16 Möchten sie jetzt die Daten übertragen?    
        printBeleg,	//17 Beleg wird ausgedruckt.    
        printBelegStorno,	//18 Stornobeleg wird ausgedruckt.    
        printerConnect,	//19 Bitte verbinden sie den Drucker.    
        printerinit,	//20 Belegdruck wird initialisiert.    
        printerInitErr,	//21 Beim Druckerinitialisieren ist ein Fehler aufgetretten.    
        printErr,	//22 Beim Ausdrucken ist ein Fehler aufgetretten, wollen Sie den Druck wiederholen?    
        printStorno,	//23 Der Stornobeleg wird ausgedruckt.    
        printStornoErr,	//24 Beim Ausdrucken ist ein Fehler aufgetretten.    
        noValidVersionOnServ,	//25 Es wurde keine gültige Programmversion gefunden.    
        noDataOnServer,//26 Keine Daten auf Server vorhanden.    
        noDataTransfer,	//27 Es sind keine Daten vorhanden.    
        keinLeerArtikel,	//28 Kein Artikel für Leergut ausgewählt.    
        keineLadung,	//29 Es wurde keine Ladung zum Artikel gefunden.    
        NewDeviceAuthor,//30 Der Lkw ist neu an das System angebunden und muss authorisiert werden.    
        NewDeviceLoadData,	//31 Es ist kein Kunde der heutigen Tour für den PDA vorhanden. Laden Sie zunächst die Daten von Server.    
        saveErr,	//32 Beim Schreiben der Daten ist ein Fehler aufgetretten.    
        valueBetween,	//33 Bitte geben sie eine Zahl ein, die zwischen dem Maximum und dem Minimum liegt.    
        noRabatt,	//34 Der Mindestbestand ist bei diesem Kunden kein Rabatt möglich.    
        noLiveUpdate,	//35 Aufgrund einer rücksetzung der Zeitzone konnte das LiveUpdate nicht erfolgen.    
        NoDoubleArticle,	//36 Ein Artikel darf nur einmalbenutzt werden.    
        nichtEntladen,	//37 Es muss erst der Mindestbestand entladen werden.    
        nextBestellung,	//38 Die nächste Bestellung ist noch nicht freigegeben.    
        Mindestbestand,	//39 Das Mindestbestand ist geöffnet.    
        LoadUserSettings,	//40 Die Benutzereinstellung wird geladen.    
        fahrerSettingReset,	//41 Die Fahrereinstellung wird zürückgesetzt.    
        DeviceID,	//42 Bitte geben sie die Geräte-ID ein.    
        CloseLager,	//43 'Das Lager hat noch geöffnet. Warten Sie', beziehungsweise drücken Sie f12!    
        /// <summary>
        /// Set explicitly to 45 so that 44 stays unused; without it CloseApp would become 44 and
        /// every later message would shift by one.
        /// </summary>
        CloseApp = 45,	//45 Möchten sie die Anwendung beenden?    
        changeCustomer,	//46 Möchten sie den Kundern tauschen?    
        BestellungEnd,	//47 Sie haben die letzte Position Ihrer Tour ereicht. Bitte wählen sie \"Tour Beenden\"!    
        DBCompressErr,	//48 Bei der Komprimierung der DB ist ein Fehler aufgetretten!    
        DateTimeSyncErr,	//49 Bei der Zeitsynchronität ist ein Fehler aufgetretten!    
        KammerLeer,//50 Diese Tankkammer ist leer, soll Sie aufgefüllt werden?    
        NoBestellTourClose,	//51 Es sind keine Kunden mehr vorhanden, Sie können die Tour beenden!    
        SafetyCheckErr,	//52 Beim Senden des SicherheitsCheck ist ein Fehler aufgetreten.    
        TourRestart,	//53 Tour wird neustartet.    
        printAbrechnung,	//54 Abrechnung wird ausgedruckt.    
        reloadDriver,	//55 Fahrer- und Kundendaten werden neugeladen.    
        gebietLoadErr,	//56 Fehler beim Laden der Gebiete.    
        CustomerBAR,	//57 Zahlungsart BAR erzwingen?    
        keinSelectArtikel,	//58 Sie haben kein Produkt ausgewählt.    
        ManBestellStart,	//59 Damit zahlreiche Vorteile im Verwaltungsbereich wirksam werden können, muss ein Geschäftsvorgang eingetragen oder auch aufgerufen sein. Am besten nehmen sie gleich Ihren ersten Geschäftsvorgang auf.    
        TourBestellNr,	//60 Die Tour wird mit veränderte Bestellung neu aufgebaut.    
        connectNoRas,	//61 RAS: Es wurde keine DFÜ-Verbindung gefunden.    
        connectNoRasFTP,	//62 FTP: Bitte schließen sie eine DFÜ-Verbindung an.    
        custcheckCustOK,	//63 Möchten sie die Bestellung abwickeln?    
        changeLoadLoc,	//64 Ladestelle gewechselt!    
        bestellungAbbruch,	//65 Möchten sie den Vorgang abbrechen?    
        showPause,	//66 Möchten sie eine Pause beginnen?    
        formularVerwerfe,	//67 Möchten sie das Formular verwerfen?    
        QuickEditVerkauf,	//68 Möchten sie die Tankmengen übernehmen?    
        QuickEditBestellung,	//69 Möchten sie die Bestellung übernehmen?    
        QuickEditBeEntladen,	//70 Möchten sie die Be- oder Entladung starten?    
        QuickEditMindbest,	//71 Möchten sie die Füllmengen übernehmen?    
        EntladeFahrzeug,	//72 Das Fahrzeug wurde entladen.    
        EntladeLeergut,	//73 Das Leergut wurde entladen.    
        DatenGeaendert,	//74 Daten geändert? Möchten sie die Daten speichern?    
        /// <summary>
        /// Explicit 76 leaves 75 unused and keeps the following entries at 77 onward.
        /// </summary>
        tourPartClosed = 76,	//76 Die Teilbeladung wurde geschlossen.    
        NoBestellTourPartClose,//77 Es sind keine Kunden mehr vorhanden, Sie können die Teilbeladung schließen!    
        changeCustomerData,	//78 Möchten sie den neuen Kundern tauschen?    
        valueKomma,	//79 Bitte geben sie einem Wert mit bis zu 5 Nachkommastellen ein.    
        valueStellen,	//80 Bitte geben sie einem Wert mit bis zu 6 Stellen ein.    
        printTourLieferschein,	//81 Die Tourpapiere werden ausgedruckt.    
        tourCloseRemove,	//82 Der gelädene Artikel ist bereits geschlossen worden. Geändert? Möchten sie den Artikel übernehmen und die Tour schließen?    
        tankuebergabeNewData,	//83 Tankübergabe finished because quantity update was received!    
        storeSaleOnly,	//84 Das Gerät getrennt und wurde nur für die Abrechnungsübertragung gestartet! Bitte laden sie erst dann die Tour, wenn ohne Probleme die Verlaufdaten an den Server übergaben worden ist!    
        /// <summary>
        /// Explicit 89 skips 85 to 88; removing it would renumber this and all later messages down
        /// to 85.
        /// </summary>
        acceptPeilung = 89,	//89 Bitte wählen sie den Status für diesen Vorgang.    
        CloseBeladung,	//90 Die Be/Entladung wurde geschlossen.    
        Tourmenue,	//91 Bitte übermitteln Sie vor erreichen des Touragenten die Tour in das Menu 1x durchführen.    
        tourMSsend,	//92 Möchten Sie die gesammte Tour an die Messsysteme übertragen?    
        tourMSsendSingle,	//93 Möchten Sie den gewählten Vorgang an ein Messsystem übertragen?    
        BeladeCheck,	//94 Abbruch, Belademenge, Permissive!    
        CustomerVor,	//95 Möchten sie den Vorgang abbrechen?    
        SafetyCheckError,	//96 Ungültiger Sicherheitscheck.    
        InventurFinished,	//97 Inventur ist geschlossen.    
        CloseInventur,	//98 Möchten Sie die Inventur abschließen?    
        PPCCError,	//99 PPCC ist geschlossen, warte bis PPCC bzw. TransAT Dienst wieder gestartet ist    
        PrintSinglePage,	//100 Möchten Sie die gewählte Seite des Beleges ausdrucken?    
        MengeError,	//101 Die eingegebene MEnge ist größer als die vorhandene Restmenge. Bitte ändern Sie die Mengenangabe.    
        InventurDruck,	//102 Inventurdruck wird ausgedruckt.    
        tourMSEmpfang,	//103 Die Abgaben der Messsysteme wurden am Gerät empfangen.    
        BeladungStart,	//104 Beladung start    
        BeladungEnde,	//105 Beladung ende    
        EntladungStart,	//106 Entladung start    
        printTransfer,	//107 Übergabebelege werden ausgedruckt.    
        FotoErsetzen,	//108 Möchten Sie das Foto ersetzen?    
        BestellungNochmalDrucken,	//109 Möchten Sie die Bestellung erneut ausgeben?    
        /// <summary>
        /// Explicit 111 skips 110, and the next explicit value skips 112; new messages belong at
        /// the end to keep existing numbers stable.
        /// </summary>
        Vorkommissionierung = 111,	//111 Vorkommissionierung les path.    
        VorladungUebernehmen = 113,	//113 Möchten Sie diesen Vorgang als Vorladungsvorgang einpflegen?    
        /// <summary>
        /// Counts on from 113, so this is 114 and the last entry is 118.
        /// </summary>
        MoreEmptiesThanSale,  //114 Möchten Sie mehr leere Flaschen abgeben als gekauft?
        MoreSaleThanEmpties,    //115 Möchten Sie mehr gekaufte Produkte als abgegebene Leergut-Produkte?
        PrintTourStart, //116 Möchten Sie die Tourstart-Belege ausdrucken?
        TourMSresend, //117 Die Messsystemdaten zu diesem Vorgang wurden sich schon einmal aufgewandert. Möchten Sie die Daten erneut senden?
        CashSaleRequiresPrint //118 Sie verkaufen hier bar. Bitte drucken Sie deshalb den Beleg aus, bevor Sie den Vorgang verlassen.
    }
}
