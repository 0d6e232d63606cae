namespace DortaRia.Core.FVDB.ActiveData
{
    public enum ActiveDataID
    {
        workingdate,        // Arbeitsdatum als int, z.B. 20140611
        kassastand,         // letzte aus Kasse angebene Betrag
        kassabew,           // Kasseninhalt mu§ bewertet werden. (bool - Kassastand wurde verndert)
        tourID,             // aktive TourID
        bestellID,          // aktives Gebiet
        fahrerID,           // aktiver Fahrer für den sich die App gemeldet hat
        tourAufbauPosVerk,  // aktuelle Position für den Abschnitt der Route, für den verkauft wird
        tourAufbauPosBel,   // aktuelle Position für den Abschnitt der Route, für den beladen wird
        activeVerkaufID,    // aktiver Verkauf. Nur wenn kein Vorgang angelegt ist bzw. die Bearbeitung abgeschlossen ist, dann gültig, in allen anderen Fällen ist "verkaufInbearb" als aktiver Verkauf zu verwenden..
        kammernAnz,         // Anzahl der Tankkammern für den aktiven LKW
        aufbauID,           // aktiver Aufbau (Tourplan)
        aufbauPartPos,      // aktuelles Touraufbau-Teil, wenn bei der TA-Position zwei oder mehr Gebiete angegeben sind
        dbVersion,          // GPS Version der letzten Tabellenuplods
        inventurID,         // aktiver Inventurvorgang   
        driverCultureInfo,  // Benutzersprache im Fahrzeug
        customerCultureInfo,  // Benutzersprache des ausgewählten Kunden
        /// <summary>
        /// Members before this run 0 to 15; 16 to 49 are unused, so a new sequential member does
        /// not collide with 50.
        /// </summary>
        lastLoginCheck = 50     // timestamp when the last check for driver / vehicle login has been done (in minutes; after every check removes the last 2 digits)
    }
}
